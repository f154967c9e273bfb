/*
 * Builds, in code, the row layouts for two output tables: segment rows with a description and four
 * unit-aware numeric cells, and pump-path rows with a path name and two plain numeric cells. Each
 * row is a Grid whose star-sized first column takes the leftover width, while fixed-width columns
 * keep the right-aligned numbers lined up from row to row. Cells bind by property name against the
 * row's BindingContext. Text colors are set as dynamic resources, so they follow later changes to
 * those resource keys.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    private static Grid CreateSegmentRow()
    {
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(56),
                new ColumnDefinition(56),
                new ColumnDefinition(56),
                new ColumnDefinition(64)
            },
            Padding = new Thickness(4, 2),
            ColumnSpacing = 2
        };

        // Tail truncation keeps long descriptions inside the star column instead of pushing into
        // the fixed numeric columns.
        var description = new Label
        {
            FontSize = 11,
            LineBreakMode = LineBreakMode.TailTruncation
        };
        description.SetBinding(Label.TextProperty, "Description");
        description.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        // Added with no column index, so it lands in column 0.
        grid.Add(description);

        // Column indexes 1–4 match the four fixed-width definitions above.
        grid.Add(CreateUnitCell("StartFt", "Length"), 1);
        grid.Add(CreateUnitCell("EndFt", "Length"), 2);
        grid.Add(CreateUnitCell("VolumeBbl", "Fluid volume"), 3);
        grid.Add(CreateUnitCell("VolumeBblPerFt", "Pipe capacity (volume/length)"), 4);

        return grid;
    }

    /// <summary>
    /// Binds BaseText rather than Text and passes a Quantity string, unlike CreateValueCell, which
    /// binds Text directly.
    /// </summary>
    private static UnitLabel CreateUnitCell(string path, string quantity)
    {
        var label = new UnitLabel
        {
            FontSize = 11,
            HorizontalTextAlignment = TextAlignment.End,
            Quantity = quantity
        };
        label.SetBinding(UnitLabel.BaseTextProperty, path);
        label.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        return label;
    }

    private static Grid CreatePumpPathRow()
    {
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(64),
                new ColumnDefinition(64)
            },
            Padding = new Thickness(4, 2)
        };

        var path = new Label
        {
            FontSize = 11
        };
        path.SetBinding(Label.TextProperty, "Path");
        path.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        grid.Add(path);

        // These cells bind Text directly, so they get no Quantity handling.
        grid.Add(CreateValueCell("Minutes"), 1);
        grid.Add(CreateValueCell("Strokes"), 2);

        return grid;
    }

    private static Label CreateValueCell(string path)
    {
        var label = new Label
        {
            FontSize = 11,
            HorizontalTextAlignment = TextAlignment.End
        };
        label.SetBinding(Label.TextProperty, path);
        label.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        return label;
    }
}
