/*
 * Builds the visual content of one recap-table row as a MAUI Grid with absolute column widths,
 * where each label is bound to a path on the row's binding context. Four local helpers (for text,
 * numbers, quantities and money) all pass through AddCell, which shares the grid being built.
 * Quantity and money cells use UnitLabel and bind its BaseTextProperty instead of Label.Text.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using Resources;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    private sealed partial class BindingCache
    {
        /// <summary>
        /// Builds one row of the recap table: seventeen fixed-width columns of
        /// plain text, unit-aware quantities and money values bound to the row.
        /// </summary>
        internal object CreateContent()
        {
            var grid = new Grid
            {
                Padding = new Thickness(4, 3),
                ColumnSpacing = 4,
            };

            // The array position is the column index, so the columns passed below (0–16) must stay
            // within these seventeen entries. The widths sum to 1300, and with 16 gaps of 4 and
            // horizontal padding of 4 on each side, a row is 1372 units wide.
            foreach (var width in new double[] { 40, 84, 100, 72, 72, 60, 56, 56, 56, 48, 80, 80, 68, 64, 64, 120, 180 })
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(width, GridUnitType.Absolute)));
            }

            // Each helper routes through here, so every cell gets a column, a one-way binding on
            // the given property, font size 11, and a text color resource before it is added to
            // the grid.
            void AddCell(Label label, int column, BindableProperty property, string path, string colorKey)
            {
                Grid.SetColumn(label, column);
                label.SetBinding(property, new Binding(path));
                label.FontSize = 11;
                // A dynamic resource makes the color follow later changes to the resource
                // dictionary without rebuilding the row.
                label.SetDynamicResource(Label.TextColorProperty, colorKey);
                grid.Children.Add(label);
            }

            void AddText(int column, string path, bool truncate = false)
            {
                var label = new Label();
                if (truncate)
                {
                    label.LineBreakMode = LineBreakMode.TailTruncation;
                }

                AddCell(label, column, Label.TextProperty, path, StringTable.FJ());
            }

            void AddNumber(int column, string path)
            {
                var label = new Label { HorizontalTextAlignment = TextAlignment.End };
                AddCell(label, column, Label.TextProperty, path, StringTable.FO());
            }

            void AddQuantity(int column, string path, string quantity)
            {
                var label = new UnitLabel { HorizontalTextAlignment = TextAlignment.End };
                // The quantity is set once as a fixed value, not bound, so it is the same for
                // every row in this column.
                label.SetValue(UnitLabel.QuantityProperty, quantity);
                AddCell(label, column, UnitLabel.BaseTextProperty, path, StringTable.FO());
            }

            void AddMoney(int column, string path)
            {
                var label = new UnitLabel { HorizontalTextAlignment = TextAlignment.End };
                label.SetValue(UnitLabel.IsMoneyProperty, true);
                AddCell(label, column, UnitLabel.BaseTextProperty, path, StringTable.FO());
            }

            // Each column index from 0 to 16 is used exactly once, so no cell overlaps another.
            AddText(0, StringTable.BFr());
            AddText(1, StringTable.ed());
            AddText(2, StringTable.bS(), truncate: true);
            AddQuantity(3, StringTable.BFS(), StringTable.bA());
            AddQuantity(4, StringTable.BFs(), StringTable.bA());
            AddQuantity(5, StringTable.bl(), StringTable.tW());
            AddQuantity(6, StringTable.BFT(), StringTable.aUP());
            AddQuantity(7, StringTable.BFt(), StringTable.WR());
            AddNumber(8, StringTable.BFU());
            AddNumber(9, StringTable.BFu());
            AddMoney(10, StringTable.Lx());
            AddMoney(11, StringTable.BFV());
            AddQuantity(12, StringTable.ek(), StringTable.bA());
            AddQuantity(13, StringTable.EA(), StringTable.lW());
            AddQuantity(14, StringTable.Ea(), StringTable.lW());
            AddText(15, StringTable.ee(), truncate: true);
            AddText(16, StringTable.cp(), truncate: true);

            return grid;
        }
    }
}
