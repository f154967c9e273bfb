/*
 * Builds the visual for one row of the well recap sheet: a grid of seventeen fixed-width columns,
 * where each cell binds to one property of the row's data context. Plain text values use ordinary
 * labels. Measured and money values use UnitLabel cells, which are given a quantity name or a
 * money flag. CreateContent ties the two cell factories to the ColumnWidths table, matching each
 * cell to a width by its column index.
 */
namespace App.Client.Maui.Views;

using App.Client.Maui.Controls;
using App.Client.Maui.Services;

using Microsoft.Maui;
using Microsoft.Maui.Controls;

/// <summary>
/// Recap sheet — full log-style report for a well.
/// </summary>
public partial class RecapPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Row template of the recap sheet: one report per row, one value per column.
    /// </summary>
    private sealed class RecapRowTemplate
    {
        private const double CellFontSize = 11;

        /// <summary>
        /// Widths are in device-independent units and are indexed by column, so entry n sizes the
        /// cell created with column n. They total 1300. With 16 gaps of 4 and 4 units of horizontal
        /// padding, each row is 1372 wide.
        /// </summary>
        private static readonly double[] ColumnWidths =
        {
            40, 84, 100, 72, 72, 60, 56, 56, 56, 48, 80, 80, 68, 64, 64, 120, 180,
        };

        /// <summary>
        /// Returns a new grid and new labels on every call, so no controls are shared between rows.
        /// </summary>
        internal object CreateContent()
        {
            var grid = new Grid
            {
                Padding = new Thickness(4, 3),
                ColumnSpacing = 4,
            };

            var columns = new ColumnDefinitionCollection();
            foreach (double width in ColumnWidths)
            {
                // Absolute widths keep every row's columns aligned with the other rows, whatever
                // text each cell holds.
                columns.Add(new ColumnDefinition(new GridLength(width, GridUnitType.Absolute)));
            }
            grid.ColumnDefinitions = columns;

            // Binding paths are relative to the row's data context. The column indices here must
            // stay in step with the ColumnWidths order.
            grid.Children.Add(CreateTextCell(0, "ReportNumber", "MudTextPrimary"));
            grid.Children.Add(CreateTextCell(1, "ReportDate", "MudTextPrimary"));
            grid.Children.Add(CreateTextCell(2, "Interval", "MudTextPrimary", wrap: true));
            grid.Children.Add(CreateUnitCell(3, "MdFt", quantity: "Length"));
            grid.Children.Add(CreateUnitCell(4, "TvdFt", quantity: "Length"));
            grid.Children.Add(CreateUnitCell(5, "MudWeight", quantity: "Mud weight"));
            grid.Children.Add(CreateUnitCell(6, "Pv", quantity: "Viscosity"));
            grid.Children.Add(CreateUnitCell(7, "Yp", quantity: "Yield point"));
            grid.Children.Add(CreateTextCell(8, "ApiFiltrate", "MudCalcText", alignEnd: true));
            grid.Children.Add(CreateTextCell(9, "Ph", "MudCalcText", alignEnd: true));
            grid.Children.Add(CreateUnitCell(10, "DailyCost", isMoney: true));
            grid.Children.Add(CreateUnitCell(11, "CumulativeCost", isMoney: true));
            grid.Children.Add(CreateUnitCell(12, "DepthDrilled", quantity: "Length"));
            grid.Children.Add(CreateUnitCell(13, "AdditionBbl", quantity: "Fluid volume"));
            grid.Children.Add(CreateUnitCell(14, "LossBbl", quantity: "Fluid volume"));
            grid.Children.Add(CreateTextCell(15, "Activity", "MudTextPrimary", wrap: true));
            grid.Children.Add(CreateTextCell(16, "RecapRemarks", "MudTextPrimary", wrap: true));

            return grid;
        }

        private static Label CreateTextCell(int column, string path, string colorKey, bool wrap = false, bool alignEnd = false)
        {
            var label = new Label
            {
                FontSize = CellFontSize,
            };
            // Column 0 is already a Grid child's default, so the setter is skipped for it.
            if (column != 0)
            {
                Grid.SetColumn(label, column);
            }
            label.SetBinding(Label.TextProperty, new Binding(path));
            // A dynamic resource lets the text color follow later changes to the resource.
            label.SetDynamicResource(Label.TextColorProperty, colorKey);
            if (wrap)
            {
                label.LineBreakMode = LineBreakMode.WordWrap;
            }
            if (alignEnd)
            {
                label.HorizontalTextAlignment = TextAlignment.End;
            }
            return label;
        }

        private static UnitLabel CreateUnitCell(int column, string path, string? quantity = null, bool isMoney = false)
        {
            var unitLabel = new UnitLabel
            {
                FontSize = CellFontSize,
                HorizontalTextAlignment = TextAlignment.End,
            };
            Grid.SetColumn(unitLabel, column);
            // Binds BaseText rather than Text, so UnitLabel receives the raw value along with the
            // Quantity and IsMoney set below.
            unitLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding(path));
            unitLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
            if (quantity is not null)
            {
                unitLabel.Quantity = quantity;
            }
            if (isMoney)
            {
                unitLabel.IsMoney = true;
            }
            return unitLabel;
        }
    }
}
