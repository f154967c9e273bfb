/*
 * Builds row templates for the recap page's lists. Each factory creates a new Grid whose children
 * bind by name to properties of the row's data item. Colors are set as dynamic resources, so a
 * theme change restyles rows that already exist. Money and volume cells use UnitLabel: the raw
 * value goes to BaseText, and IsMoney or Quantity tells it how to treat that value. Both volume
 * factories delegate to one shared builder, so they produce identical rows.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    // Row template: highlighted label with a money amount.
    private static object CreateHighlightedCostRow()
    {
        // The Star column takes whatever width the fixed 100-unit amount column leaves. That keeps
        // amounts lined up at the right edge across rows.
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(100))
            },
            Padding = new Thickness(6, 4)
        };
        // The highlight background comes from a resource key rather than a fixed color, so it
        // follows the active theme.
        grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "MudBgHighlight");

        var label = new Label { FontSize = 12 };
        label.SetBinding(Label.TextProperty, new Binding("Label"));
        grid.Children.Add(label);

        // The amount is bound to BaseText, not Text, and IsMoney marks it as a money value for
        // UnitLabel.
        var amount = new UnitLabel
        {
            FontSize = 12,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetColumn(amount, 1);
        amount.SetBinding(UnitLabel.BaseTextProperty, new Binding("Amount"));
        amount.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        amount.SetValue(UnitLabel.IsMoneyProperty, true);
        grid.Children.Add(amount);

        return grid;
    }

    // Row template: product usage with category, name, unit, quantity and cost.
    private static object CreateUsageRow()
    {
        // The fixed widths add up to 80+48+72+80 = 280. On a 400-wide row, the horizontal padding
        // of 4 per side leaves 392, so the name column gets 112.
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(80)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(48)),
                new ColumnDefinition(new GridLength(72)),
                new ColumnDefinition(new GridLength(80))
            },
            Padding = new Thickness(4, 3)
        };

        // No column is set, so the category stays in column 0 by default.
        var category = new Label { FontSize = 11 };
        category.SetBinding(Label.TextProperty, new Binding("Category"));
        category.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        grid.Children.Add(category);

        var name = new Label { FontSize = 11 };
        Grid.SetColumn(name, 1);
        name.SetBinding(Label.TextProperty, new Binding("Name"));
        name.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        grid.Children.Add(name);

        var unit = new Label { FontSize = 11 };
        Grid.SetColumn(unit, 2);
        unit.SetBinding(Label.TextProperty, new Binding("Unit"));
        unit.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");
        grid.Children.Add(unit);

        // The quantity is a plain Label bound straight to Text, so no unit handling is applied,
        // unlike the cost cell.
        var totalUsed = new Label
        {
            FontSize = 11,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetColumn(totalUsed, 3);
        totalUsed.SetBinding(Label.TextProperty, new Binding("TotalUsed"));
        totalUsed.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        grid.Children.Add(totalUsed);

        var totalCost = new UnitLabel
        {
            FontSize = 11,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetColumn(totalCost, 4);
        totalCost.SetBinding(UnitLabel.BaseTextProperty, new Binding("TotalCost"));
        totalCost.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        totalCost.SetValue(UnitLabel.IsMoneyProperty, true);
        grid.Children.Add(totalCost);

        return grid;
    }

    // Row template: volume label with a fluid volume in barrels.
    private static object CreateFirstVolumeRow()
    {
        // Each call builds a fresh grid, so rows never share controls.
        return CreateVolumeRow();
    }

    // Row template: volume label with a fluid volume in barrels.
    private static object CreateSecondVolumeRow()
    {
        // This yields the same layout and bindings as the first volume row.
        return CreateVolumeRow();
    }

    private static Grid CreateVolumeRow()
    {
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(72))
            },
            Padding = new Thickness(4, 3)
        };

        var label = new Label { FontSize = 11 };
        label.SetBinding(Label.TextProperty, new Binding("Label"));
        grid.Children.Add(label);

        // The volume is bound through BaseText, like the money cells. Instead of IsMoney, its kind
        // is given by the Quantity property.
        var volume = new UnitLabel
        {
            FontSize = 11,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetColumn(volume, 1);
        volume.SetBinding(UnitLabel.BaseTextProperty, new Binding("Bbl"));
        volume.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        // The Quantity string names which physical quantity UnitLabel should treat the bound value
        // as.
        volume.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
        grid.Children.Add(volume);

        return grid;
    }
}
