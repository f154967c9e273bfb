/*
 * Builds in code the row template for the nozzle list of the well tab: a grid with a narrow
 * row-number label and a diameter entry. Item bindings give each row its RowNumber and Value,
 * while the read-only state binds to the view's own BindingContext, so every row follows the tab's
 * setting. Styles come from a lookup that walks up the parent chain before trying application
 * resources.
 */
using System.Windows.Input;

using App.Client.Maui.Controls;
using App.Client.Maui.Helpers;
using App.Client.Maui.Localization;
using App.Client.Maui.Models;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Views.Tabs;

[XamlFilePath("Views/Tabs/WellTabView.xaml")]
[XamlCompilation(XamlCompilationOptions.Skip)]
public partial class WellTabView : ContentView
{
    // Row template of the nozzle list: row number and nozzle diameter entry.
    private Grid CreateNozzleRow()
    {
        // A fixed 36-unit column holds the number, and the star column gives the entry all
        // remaining width.
        var row = new Grid
        {
            Style = LookupStaticResource("MudGridDataRow") as Style,
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(36, GridUnitType.Absolute)),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 8,
            HorizontalOptions = LayoutOptions.Fill
        };

        var numberLabel = new Label
        {
            FontSize = 10,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center
        };
        numberLabel.SetBinding(Label.TextProperty, new Binding("RowNumber"));
        numberLabel.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");
        row.Children.Add(numberLabel);

        var valueEntry = new UnitEntry();
        valueEntry.SetValue(UnitEntry.DisplayDecimalPlacesProperty, 2);
        Grid.SetColumn(valueEntry, 1);
        valueEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("Value"));
        valueEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
        valueEntry.SetValue(VisualElement.StyleProperty, LookupStaticResource("MudSheetEntry"));
        // The row's BindingContext is the list item, so the binding uses this view as source to
        // reach the page-level IsReadOnly value.
        valueEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
        // For example, RowNumber 3 yields the automation id "TabWellNozzleValue3".
        valueEntry.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellNozzleValue{0}"));
        // The markup extension is invoked directly to get a localized binding, with no service
        // provider.
        var description = ((IMarkupExtension<BindingBase>)new LocExtension { Key = "Col_Value" }).ProvideValue(null!);
        valueEntry.SetBinding(SemanticProperties.DescriptionProperty, description);
        valueEntry.SetValue(UnitEntry.QuantityProperty, "Nozzle diameter");
        row.Children.Add(valueEntry);

        return row;
    }

    /// <summary>
    /// The nearest resource on the parent chain wins over the application dictionary, and null
    /// means the key was found nowhere.
    /// </summary>
    private object? LookupStaticResource(string key)
    {
        Element? element = this;
        while (element != null)
        {
            if (element is VisualElement visual && visual.Resources.TryGetValue(key, out var value))
                return value;
            element = element.Parent;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            return appValue;

        return null;
    }
}
