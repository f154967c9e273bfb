/*
 * Builds one row's view tree in code: a six-column grid holding two labels, three editable sheet
 * entries and one read-only money entry. Data binding paths and resource keys all come from
 * StringTable. A local helper resolves static resources by searching the enclosing view's elements
 * and then the application. Editing state and the recalc command are bound to SourceView rather
 * than to the row's own data.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Resources;

namespace App.Client.Maui.Views.Tabs;

public partial class InventoryTabView : global::Microsoft.Maui.Controls.ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent2()
        {
            object FindStaticResource(string key)
            {
                // Earlier scopes take precedence: the first element whose Resources holds the key
                // wins. Null elements are skipped, so the lookup still works before every named
                // element exists.
                var scopes = new VisualElement[]
                {
                    EngineeringList, EngineeringStack, EngineeringScroll, ColumnGrid,
                    ContainerBorder, HeaderGrid, OuterGrid, SourceView
                };
                foreach (var scope in scopes)
                {
                    if (scope != null && scope.Resources.TryGetValue(key, out var value))
                        return value;
                }
                // Application resources are only the fallback; a null result leaves the caller's
                // Style unset.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;
                return null;
            }

            // Star widths add up to 100, so each is a percentage of the space left after spacing
            // and padding. For example, at 412 wide there are 5 gaps of 4 and 6 + 6 of padding,
            // leaving 380, so the first column gets 114.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(30, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(14, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(16, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(12, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(12, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(16, GridUnitType.Star))),
                ColumnSpacing = 4,
                Padding = new Thickness(6, 2)
            };

            // No column is set, so this label falls into column 0.
            var productLabel = new Label
            {
                FontSize = 11,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            productLabel.SetBinding(Label.TextProperty, new Binding(StringTable.BL()));
            // A dynamic resource keeps tracking theme changes, unlike the one-time static lookups.
            productLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(productLabel);

            var idLabel = new Label
            {
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(idLabel, 1);
            idLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aw()));
            idLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            grid.Children.Add(idLabel);

            // Text binds to the row's binding context. Read-only state and RecalcCommand bind to
            // SourceView, so every row follows one shared setting.
            void AddSheetEntry(int column, string textPath)
            {
                var entry = new SheetEntry();
                entry.SetValue(Grid.ColumnProperty, column);
                entry.SetBinding(Entry.TextProperty, new Binding(textPath));
                // The keyboard is parsed from an invariant string; if the result isn't a Keyboard,
                // the cast yields null.
                entry.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
                entry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: SourceView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: SourceView));
                grid.Children.Add(entry);
            }

            AddSheetEntry(2, StringTable.bF());
            AddSheetEntry(3, StringTable.bG());
            AddSheetEntry(4, StringTable.bg());

            var unitEntry = new UnitEntry();
            unitEntry.SetValue(Grid.ColumnProperty, 5);
            unitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.ap()));
            // This entry is fixed read-only and bound to nothing, unlike the sheet entries.
            unitEntry.SetValue(InputView.IsReadOnlyProperty, true);
            unitEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fi()));
            // The AutomationId is built from a formatted binding passed through BindServiceName.
            unitEntry.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindServiceName(new BindingExtension
            {
                StringFormat = StringTable.Bil(),
                Path = StringTable.nJ()
            }));
            var description = new LocExtension { Key = StringTable.LE() };
            // The accessibility description comes from the localization markup extension, called
            // with no service provider.
            unitEntry.SetBinding(SemanticProperties.DescriptionProperty, ((IMarkupExtension<BindingBase>)description).ProvideValue(null));
            unitEntry.SetValue(UnitEntry.IsMoneyProperty, true);
            grid.Children.Add(unitEntry);

            return grid;
        }
    }
}
