/*
 * Builds in code one row of a property table: a five-column grid with a caption label and four
 * sample entries, each bound to the item the row inherits as its binding context (Label, Quantity,
 * Key, S0 to S3). Row height and read-only state come from this view's own BindingContext, so
 * every row shares them. Styles are looked up through FindStaticResource, and a trigger switches
 * calculated items to read-only with calculated colours.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace App.Client.Maui.Views.Tabs;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePath("Views/Tabs/MudTabView.xaml")]
public partial class MudTabView : global::Microsoft.Maui.Controls.ContentView
{
    // Row of the property table: caption with unit, then one entry per sample.
    private Grid CreateDataRow()
    {
        // Star widths 4+2+2+2+2 total 12, so the caption takes 4/12, a third of the width, and
        // each sample takes 2/12.
        var row = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star))
            },
            ColumnSpacing = 4
        };
        row.SetValue(VisualElement.StyleProperty, FindStaticResource("MudTabDataRow"));
        // The binding source is this view, not the row's item, so every row follows the one
        // RowHeight value.
        row.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
        row.Padding = new Thickness(8, 0);
        row.HorizontalOptions = LayoutOptions.Fill;

        // No column is set, so the caption stays in column 0 by default.
        var caption = new UnitLabel();
        caption.SetBinding(UnitLabel.BaseTextProperty, new Binding("Label"));
        caption.FontSize = 10;
        caption.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
        caption.SetDynamicResource(VisualElement.BackgroundColorProperty, "MudBgElevated");
        caption.Padding = new Thickness(6, 4);
        caption.LineBreakMode = LineBreakMode.WordWrap;
        caption.MaxLines = 2;
        caption.VerticalOptions = LayoutOptions.Center;
        caption.SetBinding(UnitLabel.QuantityProperty, new Binding("Quantity"));
        caption.SetValue(UnitLabel.IsCaptionProperty, true);
        row.Children.Add(caption);

        // Column n shows sample path S(n-1); the {0} in the format is filled with the item's Key,
        // so a Key of X gives the AutomationId TabMudProperty_X_Sample1.
        row.Children.Add(CreateSampleEntry(1, "S0", "TabMudProperty_{0}_Sample1"));
        row.Children.Add(CreateSampleEntry(2, "S1", "TabMudProperty_{0}_Sample2"));
        row.Children.Add(CreateSampleEntry(3, "S2", "TabMudProperty_{0}_Sample3"));
        row.Children.Add(CreateSampleEntry(4, "S3", "TabMudProperty_{0}_Sample4"));

        return row;
    }

    private UnitEntry CreateSampleEntry(int column, string valuePath, string automationIdFormat)
    {
        var entry = new UnitEntry();
        Grid.SetColumn(entry, column);
        entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(valuePath));
        entry.FontSize = 11;
        entry.SetValue(VisualElement.StyleProperty, FindStaticResource("MudTabEntry"));
        entry.SetBinding(VisualElement.HeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
        entry.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
        // While IsCalculated matches, the trigger below sets read-only to true, so a calculated
        // cell stays locked even when the view is editable.
        entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
        entry.SetBinding(Element.AutomationIdProperty, new Binding("Key", stringFormat: automationIdFormat));
        entry.SetBinding(SemanticProperties.DescriptionProperty, new Binding("Label"));
        entry.SetBinding(UnitEntry.QuantityProperty, new Binding("Quantity"));

        // Calculated values cannot be edited and use the calculated colours.
        var calculatedTrigger = new DataTrigger(typeof(Entry))
        {
            Binding = new Binding("IsCalculated"),
            Value = "True"
        };
        calculatedTrigger.Setters.Add(new Setter { Property = InputView.IsReadOnlyProperty, Value = true });
        calculatedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("MudCalcBg") });
        calculatedTrigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource("MudCalcText") });
        entry.Triggers.Add(calculatedTrigger);

        return entry;
    }

    private object FindStaticResource(string key)
    {
        // The view's own resources are checked first, then the application's.
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        // When neither dictionary has the key, null is returned and the caller sets the style to
        // null instead of failing.
        return null;
    }
}
