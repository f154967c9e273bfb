/*
 * Builds one row of a tab view in code: a two-column grid with a caption label on the left and,
 * sharing the right cell, a picker and a unit-aware entry whose visibility, state and values come
 * from bindings. Every style and converter is fetched through FindStaticResource, which searches
 * the elements passed by the caller first, then a fixed chain of the builder's members, then the
 * application's resources. Some bindings read the row's own data context, and others take
 * ParentTabView as source so that every row follows the same tab-level values.
 */
using System.Collections.Generic;
using System.Linq;
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs
{
    public partial class MudTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            internal object CreateContent()
            {
                // Two fixed columns of 40 and 60 units with 6 between them give the row a width of
                // 106 units.
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(new GridLength(40, GridUnitType.Absolute)),
                        new ColumnDefinition(new GridLength(60, GridUnitType.Absolute))
                    },
                    ColumnSpacing = 6
                };
                grid.Style = (Style)FindStaticResource(StringTable.nL(), grid);
                // The same ParentTabView path also drives the entry's height and minimum height
                // below, so the row and its entry grow together.
                grid.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding(StringTable.nr(), source: ParentTabView));
                grid.HorizontalOptions = LayoutOptions.Fill;

                // No column is set, so the label stays in column 0.
                var label = new UnitLabel();
                label.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aV()));
                label.SetValue(Label.FontSizeProperty, 10d);
                label.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
                label.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                label.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                var labelQuantity = new BindingExtension { Path = StringTable.On() };
                label.SetBinding(UnitLabel.QuantityProperty, MudTabView.CreateSpecNameBinding(labelQuantity));
                label.SetValue(UnitLabel.IsCaptionProperty, true);
                grid.Children.Add(label);

                // The picker and the entry are both placed in column 1 and overlap; their
                // IsVisible bindings decide which one is seen.
                var picker = new Picker();
                Grid.SetColumn(picker, 1);
                var pickerVisible = new BindingExtension { Path = StringTable.Oo() };
                picker.SetBinding(VisualElement.IsVisibleProperty, MudTabView.CreateSpecEnabledBinding(pickerVisible));
                var pickerOptions = new BindingExtension { Path = StringTable.OP() };
                picker.SetBinding(Picker.ItemsSourceProperty, MudTabView.CreateSpecOptionsBinding(pickerOptions));
                // Two-way, so choosing an item writes back to the same path that the entry's
                // BaseText reads.
                picker.SetBinding(Picker.SelectedItemProperty, new Binding(StringTable.Z(), BindingMode.TwoWay));
                picker.Style = (Style)FindStaticResource(StringTable.fL(), picker, grid);
                picker.FontSize = 11;
                // The converter is looked up from the picker outward, so a resource on the picker
                // or grid takes precedence over one on an ancestor.
                var enabledConverter = (IValueConverter)FindStaticResource(StringTable.Gt(), picker, grid);
                // The entry binds IsReadOnly to this same ParentTabView path without a converter,
                // so one tab-level value controls editing in both controls.
                picker.SetBinding(VisualElement.IsEnabledProperty, new Binding(StringTable.nS(), converter: enabledConverter, source: ParentTabView));
                // The automation id is built by applying the StringFormat to the value at the
                // path; the entry repeats this through a different helper.
                var pickerAutomationId = new BindingExtension { StringFormat = StringTable.Bio(), Path = StringTable.KW() };
                picker.SetBinding(Element.AutomationIdProperty, MudTabView.CreateSpecLabelFormattedBinding(pickerAutomationId));
                picker.SetBinding(SemanticProperties.DescriptionProperty, new Binding(StringTable.aV()));
                grid.Children.Add(picker);

                var entry = new UnitEntry();
                Grid.SetColumn(entry, 1);
                entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.Z()));
                entry.SetValue(Entry.FontSizeProperty, 11d);
                entry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.nl(), entry, grid));
                entry.SetBinding(VisualElement.HeightRequestProperty, new Binding(StringTable.nr(), source: ParentTabView));
                entry.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding(StringTable.nr(), source: ParentTabView));
                var entryVisible = new BindingExtension
                {
                    Converter = (IValueConverter)FindStaticResource(StringTable.Gt(), entry, grid),
                    Path = StringTable.Oo()
                };
                entry.SetBinding(VisualElement.IsVisibleProperty, MudTabView.CreateSpecConverterBinding(entryVisible));
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ParentTabView));
                var entryAutomationId = new BindingExtension { StringFormat = StringTable.Bio(), Path = StringTable.KW() };
                entry.SetBinding(Element.AutomationIdProperty, MudTabView.CreateSpecValueFormattedBinding(entryAutomationId));
                entry.SetBinding(SemanticProperties.DescriptionProperty, new Binding(StringTable.aV()));
                var entryQuantity = new BindingExtension { Path = StringTable.On() };
                entry.SetBinding(UnitEntry.QuantityProperty, MudTabView.CreateSpecValueBinding(entryQuantity));

                // When the hint binding's value equals the given string, the entry's keyboard is
                // switched; if the converted value is not a Keyboard, the setter sets null.
                var keyboardTrigger = new DataTrigger(typeof(Entry))
                {
                    Binding = MudTabView.CreateSpecHintBinding(new BindingExtension { Path = StringTable.Op() }),
                    Value = StringTable.iI()
                };
                keyboardTrigger.Setters.Add(new Setter
                {
                    Property = Entry.KeyboardProperty,
                    Value = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard
                });
                entry.Triggers.Add(keyboardTrigger);
                grid.Children.Add(entry);

                return grid;
            }

            /// <summary>
            /// Candidates are searched in order, nearest first; the first match wins, and a key
            /// defined at several levels resolves to the closest one.
            /// </summary>
            private object FindStaticResource(string key, params object[] nearest)
            {
                var parents = nearest.Concat(new object[]
                {
                    ItemTemplate, SpecRowsView, SpecStack, PanelGrid, SpecBorder, dot, PropertyContentGrid, BodyGrid, ParentTabView
                });
                foreach (var parent in parents)
                {
                    // Null members and objects that are not resource providers fail the pattern
                    // and are skipped. IsResourcesCreated is tested first so that reading
                    // Resources does not create an empty dictionary on an element that has none.
                    if (parent is IResourcesProvider provider && provider.IsResourcesCreated
                        && provider.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // Application.Current can be null, for example when no application is running; the
                // lookup then falls through to the exception.
                var application = Application.Current;
                if (application != null && application.Resources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                // A missing key throws rather than returning null, so a wrong key fails while the
                // row is being built.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
