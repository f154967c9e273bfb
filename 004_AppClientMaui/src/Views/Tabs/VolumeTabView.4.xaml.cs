/*
 * Builds one form row in code as a two-column grid, with a wrapping label on the left and an entry
 * on the right. Styles, binding paths and resource keys all come from the string table. Text
 * bindings use the inherited binding context, while the read-only state and the recalculation
 * command bind to ContextView.
 */
using System.Collections.Generic;
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Converters;

namespace App.Client.Maui.Views.Tabs;

public partial class VolumeTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildRow2()
        {
            // Checks view resources first, then application resources, and throws if neither has
            // the key, so a missing style fails while the row is built.
            object FindResource(string key)
            {
                if (ContextView.Resources.TryGetValue(key, out var value))
                    return value;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                throw new KeyNotFoundException($"Static resource not found: {key}");
            }

            // With widths in a 10:1 ratio, a 228-wide grid loses 4 to right padding and 4 to
            // spacing, which leaves 220: 200 for the label and 20 for the entry.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(10, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star))
                },
                ColumnSpacing = 4
            };
            grid.SetValue(VisualElement.StyleProperty, FindResource(global::Resources.StringTable.fO()));
            grid.Padding = new Thickness(0, 0, 4, 0);
            grid.HorizontalOptions = LayoutOptions.Fill;

            var label = new UnitLabel();
            label.SetBinding(UnitLabel.BaseTextProperty, new Binding(global::Resources.StringTable.aV()));
            label.FontSize = 10;
            label.VerticalOptions = LayoutOptions.Center;
            // A dynamic resource lets the color follow later resource changes, unlike the style,
            // which is resolved once.
            label.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.Fp());
            label.LineBreakMode = LineBreakMode.WordWrap;
            grid.Children.Add(label);

            var entry = new UnitEntry();
            Grid.SetColumn(entry, 1);
            entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(global::Resources.StringTable.Z(), BindingMode.TwoWay)
            {
                UpdateSourceEventName = global::Resources.StringTable.Biu()
            });
            // The `as` cast leaves Keyboard null if the conversion yields another type.
            entry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(global::Resources.StringTable.Kc()) as Keyboard;
            entry.SetValue(VisualElement.StyleProperty, FindResource(global::Resources.StringTable.fI()));
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(global::Resources.StringTable.nS(), source: ContextView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(global::Resources.StringTable.Or(), source: ContextView));
            // Quantity is a fixed value, not a binding.
            entry.SetValue(UnitEntry.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(entry);

            return grid;
        }
    }
}
