/*
 * Builds one row of a pump matrix in code. The row is a five-column grid with a caption label in
 * the first column and four unit entries beside it. Each entry is bound to its own quantity,
 * calc-flag and row-key values. Binding paths and resource keys come from StringTable. Styles are
 * resolved by FindResource, which searches the builder's layout elements and then the application.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Resources;

namespace App.Client.Maui.Views.Tabs
{
    public partial class PumpTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            /// <summary>
            /// The first column has 2 stars and the others 3 each, 14 stars in total. A
            /// 140-unit-wide row (before padding and spacing) therefore gives the caption 20 units
            /// and each entry 30.
            /// </summary>
            internal object BuildLayout()
            {
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3, GridUnitType.Star))
                    },
                    ColumnSpacing = 1,
                    Padding = new Thickness(4, 1),
                    HorizontalOptions = LayoutOptions.Fill
                };

                // The caption never gets Grid.SetColumn, so it stays in column 0.
                var caption = new UnitLabel
                {
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.Center
                };
                caption.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aV()));
                caption.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
                caption.SetBinding(UnitLabel.QuantityProperty,
                    PumpTabView.BindMatrixQuantity(new BindingExtension { Path = StringTable.On() }));
                // Only the caption gets IsCaption set to true; the entries created below do not.
                caption.SetValue(UnitLabel.IsCaptionProperty, true);
                grid.Children.Add(caption);

                // Each call passes a column index, a base-text path and three bindings wrapped by
                // PumpTabView helpers. Every quantity binding uses the same path, and so do every
                // calc-flag binding and every row-key binding; only the wrapping helper differs.
                grid.Children.Add(CreateUnitEntry(1, StringTable.bH(),
                    PumpTabView.BindMatrixQuantityText(new BindingExtension { Path = StringTable.On() }),
                    PumpTabView.BindMatrixCalcFlag(new BindingExtension { Path = StringTable.Me() }),
                    PumpTabView.BindMatrixRowKey(new BindingExtension { Path = StringTable.oJ() })));

                grid.Children.Add(CreateUnitEntry(2, StringTable.bh(),
                    PumpTabView.BindMatrixQuantityDisplay(new BindingExtension { Path = StringTable.On() }),
                    PumpTabView.BindMatrixCalcFlagDisplay(new BindingExtension { Path = StringTable.Me() }),
                    PumpTabView.BindMatrixRowKeyDisplay(new BindingExtension { Path = StringTable.oJ() })));

                grid.Children.Add(CreateUnitEntry(3, StringTable.bI(),
                    PumpTabView.BindMatrixQuantityEdit(new BindingExtension { Path = StringTable.On() }),
                    PumpTabView.BindMatrixCalcFlagEdit(new BindingExtension { Path = StringTable.Me() }),
                    PumpTabView.BindMatrixCalcFlagLabel(new BindingExtension { Path = StringTable.oJ() })));

                grid.Children.Add(CreateUnitEntry(4, StringTable.bi(),
                    PumpTabView.BindMatrixRowKeyLabel(new BindingExtension { Path = StringTable.On() }),
                    PumpTabView.BindMatrixCalcFlagToggle(new BindingExtension { Path = StringTable.Me() }),
                    PumpTabView.BindMatrixRowKeyToggle(new BindingExtension { Path = StringTable.oJ() })));

                return grid;
            }

            /// <summary>
            /// Places the entry in its column and binds its base text and quantity. It then
            /// attaches two data triggers that restyle the entry from the calc-flag and row-key
            /// bindings.
            /// </summary>
            private UnitEntry CreateUnitEntry(int column, string baseTextPath, BindingBase quantityBinding, BindingBase calcFlagBinding, BindingBase rowKeyBinding)
            {
                var entry = new UnitEntry();
                Grid.SetColumn(entry, column);
                entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(baseTextPath));

                // If the key is not found, or the value is not a Style, the entry keeps its
                // default style.
                if (FindResource(StringTable.fI()) is Style style)
                    entry.Style = style;

                // These two bindings use OwnerView as their explicit source, so they do not read
                // from the row's BindingContext.
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: OwnerView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: OwnerView));
                entry.SetBinding(UnitEntry.QuantityProperty, quantityBinding);

                // While the calc-flag binding equals StringTable.Ke(), the entry is forced
                // read-only and recoloured. When the value stops matching, the trigger's setters
                // are undone.
                var calcFlagTrigger = new DataTrigger(typeof(SheetEntry))
                {
                    Binding = calcFlagBinding,
                    Value = StringTable.Ke()
                };
                // Because this setter applies after the OwnerView binding above, the trigger can
                // make an entry read-only even when the owner's setting allows editing.
                calcFlagTrigger.Setters.Add(new Setter { Property = InputView.IsReadOnlyProperty, Value = true });
                calcFlagTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource(StringTable.FM()) });
                calcFlagTrigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource(StringTable.FO()) });
                entry.Triggers.Add(calcFlagTrigger);

                // The row-key trigger uses the same two colour resources as the calc-flag trigger
                // but leaves IsReadOnly unchanged. If both triggers match, they set identical
                // colours.
                var rowKeyTrigger = new DataTrigger(typeof(SheetEntry))
                {
                    Binding = rowKeyBinding,
                    Value = StringTable.rJ()
                };
                rowKeyTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource(StringTable.FM()) });
                rowKeyTrigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource(StringTable.FO()) });
                entry.Triggers.Add(rowKeyTrigger);

                return entry;
            }

            /// <summary>
            /// Checks each scope in the listed order and returns the first value found. Null
            /// entries and scopes that are not VisualElements are skipped.
            /// </summary>
            private object? FindResource(string key)
            {
                foreach (var scope in new object?[] { Collection, StackLayout, Scroll, RootGrid, HeaderBorder, HeaderGrid, BodyGrid, OwnerView })
                {
                    if (scope is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                // The application's resources are searched only when no scope above holds the key.
                if (Application.Current is { } app && app.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                // Null tells CreateUnitEntry to leave the entry's style unset.
                return null;
            }
        }
    }
}
