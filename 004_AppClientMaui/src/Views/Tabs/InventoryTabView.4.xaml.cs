/*
 * Builds one row as a twelve-column Grid: read-only labels in columns 0–3, editable SheetEntry
 * cells, and read-only computed entries in columns 5 and 11. Styles come from FindResource, which
 * checks SourceView before the application, so a view can override an application-wide style. Cell
 * text binds to the row's BindingContext. Read-only flags and the recalc command bind to
 * SourceView, so they are shared across rows.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class InventoryTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent3()
        {
            // Looks in SourceView's resources first, then the application's, and returns null if
            // neither has the key. Callers cast with `as Style`, so a missing key leaves the
            // control's default style.
            object FindResource(string key)
            {
                if (SourceView != null && SourceView.Resources.TryGetValue(key, out var local))
                    return local;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var global))
                    return global;
                return null;
            }

            // Passes a LocExtension through a service provider rooted at RootView, so the
            // localized binding resolves from the root view's context.
            BindingBase Localized(string key)
            {
                var extension = new LocExtension { Key = key };
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new XamlServiceProvider(RootView));
            }

            // Creates a new converter for each call, so every entry gets its own Keyboard. The
            // `as` cast gives null if the converted value is not a Keyboard.
            Keyboard NumericKeyboard()
            {
                return new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            }

            // The star weights add up to 100, so each one is a percentage of the width left after
            // 11 gaps of 3 and 2 of right padding. For example, a width of 1035 leaves 1000, so
            // column 2 gets 180 and column 0 gets 40.
            var grid = new Grid
            {
                ColumnSpacing = 3,
                Padding = new Thickness(0, 0, 2, 0),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(6, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(18, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(6, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(9, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(8, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(14, GridUnitType.Star)))
            };
            // Gives the row its own name scope, so names registered under this grid resolve within
            // the row.
            NameScope.SetNameScope(grid, new NameScope());
            grid.Style = FindResource(StringTable.fO()) as Style;

            // Only the text binding has no source, so it follows the row's BindingContext. The
            // IsReadOnly and RecalcCommand bindings take SourceView as their source, so they read
            // view-level state, not item data.
            SheetEntry CreateSheetEntry(int column, string textPath, string readOnlyPath)
            {
                var entry = new SheetEntry { Keyboard = NumericKeyboard() };
                Grid.SetColumn(entry, column);
                entry.SetBinding(Entry.TextProperty, new Binding(textPath));
                entry.Style = FindResource(StringTable.fI()) as Style;
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(readOnlyPath, source: SourceView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: SourceView));
                return entry;
            }

            // Has no SetColumn call, so this label stays in the default column 0.
            var idLabel = new Label { FontSize = 10, VerticalOptions = LayoutOptions.Center };
            idLabel.SetBinding(Label.TextProperty, InventoryTabView.BindId(new BindingExtension { Path = StringTable.By() }));
            // A dynamic resource makes the text colour follow later changes to that resource key.
            idLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(idLabel);

            var unitLabel = new Label
            {
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(unitLabel, 1);
            unitLabel.SetBinding(Label.TextProperty, InventoryTabView.BindUnitPlain(new BindingExtension { Path = StringTable.nF() }));
            unitLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            grid.Children.Add(unitLabel);

            var nameLabel = new Label
            {
                FontSize = 11,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetColumn(nameLabel, 2);
            nameLabel.SetBinding(Label.TextProperty, InventoryTabView.BindProductName(new BindingExtension { Path = StringTable.EY() }));
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(nameLabel);

            var pathLabel = new Label
            {
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(pathLabel, 3);
            pathLabel.SetBinding(Label.TextProperty, InventoryTabView.BindProductPath(new BindingExtension { Path = StringTable.aw() }));
            pathLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            grid.Children.Add(pathLabel);

            // Columns 4, 6, 7 and 8 share one read-only path. Columns 9 and 10 each take their own
            // path.
            grid.Children.Add(CreateSheetEntry(4, StringTable.bF(), StringTable.nS()));

            // This is a plain Entry, not a SheetEntry, so it has no recalc command and no keyboard
            // setting. Its tooltip is a fixed string, while its semantic description is localized.
            var computedEntry = new Entry { IsReadOnly = true };
            Grid.SetColumn(computedEntry, 5);
            computedEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.bf()));
            computedEntry.Style = FindResource(StringTable.fi()) as Style;
            ToolTipProperties.SetText(computedEntry, StringTable.BiI());
            computedEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.nB()));
            grid.Children.Add(computedEntry);

            grid.Children.Add(CreateSheetEntry(6, StringTable.aT(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(7, StringTable.at(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(8, StringTable.bG(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(9, StringTable.aU(), StringTable.Bii()));

            // Reuses the factory, then adds an automation id. That id formats the same path as the
            // name label in column 2, so each row's quantity cell gets its own id.
            var quantityEntry = CreateSheetEntry(10, StringTable.au(), StringTable.BiJ());
            quantityEntry.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindUnitFormatted(new BindingExtension { StringFormat = StringTable.Bik(), Path = StringTable.EY() }));
            quantityEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.nd()));
            grid.Children.Add(quantityEntry);

            // Binds BaseTextProperty rather than Text. IsMoney is set as a local value, so it
            // takes precedence over any setter in the style applied above.
            var valueEntry = new UnitEntry { IsReadOnly = true };
            Grid.SetColumn(valueEntry, 11);
            valueEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.ap()));
            valueEntry.Style = FindResource(StringTable.fi()) as Style;
            valueEntry.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindUnitFormattedAlt(new BindingExtension { StringFormat = StringTable.BiL(), Path = StringTable.EY() }));
            valueEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.LE()));
            valueEntry.SetValue(UnitEntry.IsMoneyProperty, true);
            grid.Children.Add(valueEntry);

            // Returned as object. The caller receives the finished grid with exactly one child in
            // each of its twelve columns.
            return grid;
        }
    }
}
