/*
 * Static factories build the data templates for the output workspace's row lists: a four-sample
 * comparison, a summary row, a fluid-volume row and a material cost row. Each template lays its
 * row out in a Grid, binds labels to named properties of the row item and takes its text colours
 * from dynamic theme resources. Values go through CreateCalcLabel, which binds a right-aligned
 * UnitLabel to a property path and sets its grid column in one step.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DaltaBex.Core.Models;
using DaltaBex.Core.Calculation;
using DaltaBex.Core.Sensor;
using DaltaBex.Data;
using VeldaNex.Data;
using QRCoder;
using App.Client.Maui.Controls;
using App.Infrastructure.Localization;
using static App.Core.Utils.AppLogger;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    /// <summary>
    /// Shared by every label in these templates, so all row kinds keep one text size.
    /// </summary>
    private const double RowFontSize = 11d;

    // One measure compared across four samples.
    private static DataTemplate CreateSampleComparisonTemplate() => new DataTemplate(() =>
    {
        // One star column for the metric name and four fixed 52-unit columns, one per sample.
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute))
            },
            Padding = new Thickness(4d, 2d)
        };

        var metric = new UnitLabel { FontSize = RowFontSize };
        metric.SetBinding(UnitLabel.BaseTextProperty, "Metric");
        metric.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        // Added with no column, so the metric name stays in column 0.
        grid.Add(metric);

        // The loop index serves as both column and path: sample 3 goes to column 3 and binds to
        // "Sample3".
        for (int sample = 1; sample <= 4; sample++)
        {
            var value = CreateCalcLabel(sample, "Sample" + sample);
            // Quantity is bound to the same Metric property as the name, so the value cells read
            // that row's metric.
            value.SetBinding(UnitLabel.QuantityProperty, "Metric");
            grid.Add(value);
        }

        return grid;
    });

    // Label and value, the value formatted by the quantity named in the label.
    private static DataTemplate CreateSummaryRowTemplate() => new DataTemplate(() =>
    {
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            Padding = new Thickness(6d, 3d)
        };

        var label = new UnitLabel { FontSize = RowFontSize };
        label.SetBinding(UnitLabel.BaseTextProperty, "Label");
        label.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
        grid.Add(label);

        // Column 1 is the second star column, so label and value share the width equally.
        var value = CreateCalcLabel(1, "Value");
        // Bound per row, so each summary row can carry a different quantity.
        value.SetBinding(UnitLabel.QuantityProperty, "Label");
        grid.Add(value);

        return grid;
    });

    // Label and value shown as a fluid volume.
    private static DataTemplate CreateFluidVolumeTemplate() => new DataTemplate(() =>
    {
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            Padding = new Thickness(6d, 4d),
            Margin = new Thickness(2d)
        };

        var label = new UnitLabel { FontSize = RowFontSize };
        label.SetBinding(UnitLabel.BaseTextProperty, "Label");
        label.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
        grid.Add(label);

        var value = CreateCalcLabel(1, "Value");
        // Set once rather than bound, so every row in this list uses the same quantity.
        value.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
        grid.Add(value);

        return grid;
    });

    // Material with unit, usage, price and cost.
    private static DataTemplate CreateMaterialCostTemplate() => new DataTemplate(() =>
    {
        // The name takes whatever width remains after 256 units of fixed columns.
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(56d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(64d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(64d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(72d, GridUnitType.Absolute))
            },
            Padding = new Thickness(4d, 2d)
        };

        // Long names are cut at the end rather than wrapped, so each row keeps a single line.
        var name = new Label { FontSize = RowFontSize, LineBreakMode = LineBreakMode.TailTruncation };
        name.SetBinding(Label.TextProperty, "Name");
        name.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        grid.Add(name);

        var unit = new Label { FontSize = RowFontSize };
        unit.SetBinding(Label.TextProperty, "Unit");
        unit.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
        grid.Add(unit, 1);

        // A plain Label, not a UnitLabel, so usage is shown as bound, yet it matches the calc
        // cells in alignment and colour.
        var usage = new Label { FontSize = RowFontSize, HorizontalTextAlignment = TextAlignment.End };
        usage.SetBinding(Label.TextProperty, "Usage");
        usage.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        grid.Add(usage, 2);

        var price = CreateCalcLabel(3, "Price");
        // Price and cost get IsMoney set, while usage does not.
        price.SetValue(UnitLabel.IsMoneyProperty, true);
        grid.Add(price);

        var cost = CreateCalcLabel(4, "Cost");
        cost.SetValue(UnitLabel.IsMoneyProperty, true);
        grid.Add(cost);

        return grid;
    });

    /// <summary>
    /// Sets the column on the label itself, so callers add it with the one-argument grid.Add and
    /// pass no column.
    /// </summary>
    private static UnitLabel CreateCalcLabel(int column, string path)
    {
        var label = new UnitLabel
        {
            FontSize = RowFontSize,
            HorizontalTextAlignment = TextAlignment.End
        };
        label.SetBinding(UnitLabel.BaseTextProperty, path);
        label.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        Grid.SetColumn(label, column);
        return label;
    }
}
