/*
 * Builds one row in code: a three-column grid holding a bound caption, a picker and a unit label.
 * Styles, the text color and the converter come from FindResource, which searches the owning
 * view's resources before the application's and throws when neither has the key. Each of those
 * keys must therefore exist in one of the two dictionaries. Row values bind to the inherited
 * binding context, while the picker's item list and enabled state bind to BindingSourceView.
 */
using System.Collections.Generic;
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Resources;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        // Row template: caption, option picker and unit label in a 4* / 2* / * grid.
        internal object BuildContent2()
        {
            var grid = new Grid
            {
                Style = (Style)FindResource(StringTable.Mf()),
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Star),
                },
            };

            var caption = new Label();
            caption.SetBinding(Label.TextProperty, new Binding(StringTable.aV()));
            caption.FontSize = 11;
            // SetDynamicResource keeps the color linked to the resource key, so it updates if that
            // resource is replaced later.
            caption.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            caption.VerticalTextAlignment = TextAlignment.Center;
            caption.Padding = new Thickness(6, 0);
            // No column is set, so the caption sits in the default column 0, the 4* column.
            grid.Children.Add(caption);

            var picker = new Picker();
            Grid.SetColumn(picker, 1);
            picker.SetBinding(Picker.ItemsSourceProperty, new Binding(StringTable.Bic(), source: BindingSourceView));
            // With no source given, the selection reads from and writes back to the row's own
            // binding context.
            picker.SetBinding(Picker.SelectedItemProperty, new Binding(StringTable.av(), BindingMode.TwoWay));
            picker.Style = (Style)FindResource(StringTable.fL());
            picker.FontSize = 11;
            picker.SetBinding(
                VisualElement.IsEnabledProperty,
                new Binding(
                    StringTable.nS(),
                    converter: (IValueConverter)FindResource(StringTable.Gt()),
                    source: BindingSourceView));
            grid.Children.Add(picker);

            var unitLabel = new UnitLabel();
            Grid.SetColumn(unitLabel, 2);
            unitLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aW()));
            unitLabel.SetValue(VisualElement.StyleProperty, FindResource(StringTable.MH()));
            unitLabel.SetValue(UnitLabel.QuantityProperty, StringTable.lW());
            grid.Children.Add(unitLabel);

            return grid;
        }

        private object FindResource(string key)
        {
            // Owner's resources are searched first, so a key defined there wins over the
            // application-wide one.
            if (Owner.Resources.TryGetValue(key, out var value))
                return value;
            // The pattern match skips the application lookup when Application.Current is null.
            if (Application.Current is { } app && app.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException(key);
        }
    }
}
