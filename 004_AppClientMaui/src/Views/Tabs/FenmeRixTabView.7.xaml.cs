/*
 * Builds, in code, one row template for a sheet-like table inside the tab view: a nine-column grid
 * with a name label, six edit cells and two read-only result labels. Each child's own data comes
 * from bindings on the row's binding context. The delete command, the read-only switch and the
 * recalc command bind to BindingSourceView instead, so every row follows view-level state.
 * ConfigureCell applies the shared cell setup. FindStyle resolves style keys from the owner's
 * resources first, then the application's.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        // Table row: name label, six editable cells and two computed columns.
        internal object BuildContent3()
        {
            // The 28-unit first column is fixed; the rest shares the remaining width in 8.4 star
            // units. For example, with 840 units left, each of the six edit columns gets 100 and
            // each result column gets 120.
            var grid = new Grid
            {
                Style = FindStyle(StringTable.Mf()),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(28d, GridUnitType.Absolute)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)))
            };

            // Name label with delete-row flyout
            var nameLabel = new Label { Style = FindStyle(StringTable.Mg()) };
            // No Grid.SetColumn call here, so the label stays in the default column 0.
            nameLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, Localize(StringTable.aBn()));
            // The command comes from the view-level source, not from the row item; the row reaches
            // the command only through whatever the behavior passes.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.BiD(), source: BindingSourceView));
            nameLabel.Behaviors.Add(deleteBehavior);
            grid.Children.Add(nameLabel);

            // Editable cells
            var column1Entry = new SheetEntry();
            // The first cell is the only one set up with numeric: false, so it keeps the default
            // keyboard.
            column1Entry.SetBinding(Entry.TextProperty, new Binding(StringTable.az(), BindingMode.TwoWay));
            grid.Children.Add(ConfigureCell(column1Entry, 1, numeric: false));

            var column2Entry = new UnitEntry();
            column2Entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.BA(), BindingMode.TwoWay));
            // This is a fixed value rather than a binding, so every row's unit cell uses the same
            // quantity.
            column2Entry.SetValue(UnitEntry.QuantityProperty, StringTable.bA());
            grid.Children.Add(ConfigureCell(column2Entry, 2, numeric: true));

            var column3Entry = new SheetEntry();
            column3Entry.SetBinding(Entry.TextProperty, new Binding(StringTable.Ba(), BindingMode.TwoWay));
            grid.Children.Add(ConfigureCell(column3Entry, 3, numeric: true));

            var column4Entry = new SheetEntry();
            column4Entry.SetBinding(Entry.TextProperty, new Binding(StringTable.BB(), BindingMode.TwoWay));
            grid.Children.Add(ConfigureCell(column4Entry, 4, numeric: true));

            var column5Entry = new SheetEntry();
            column5Entry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bb(), BindingMode.TwoWay));
            grid.Children.Add(ConfigureCell(column5Entry, 5, numeric: true));

            var column6Entry = new SheetEntry();
            column6Entry.SetBinding(Entry.TextProperty, new Binding(StringTable.BC(), BindingMode.TwoWay));
            grid.Children.Add(ConfigureCell(column6Entry, 6, numeric: true));

            // Computed columns
            var result1Label = new Label { Style = FindStyle(StringTable.MH()) };
            Grid.SetColumn(result1Label, 7);
            result1Label.SetBinding(Label.TextProperty, new Binding(StringTable.Bc()));
            grid.Children.Add(result1Label);

            var result2Label = new Label { Style = FindStyle(StringTable.MH()) };
            Grid.SetColumn(result2Label, 8);
            result2Label.SetBinding(Label.TextProperty, new Binding(StringTable.BD()));
            grid.Children.Add(result2Label);

            return grid;
        }

        private View ConfigureCell(View cell, int column, bool numeric)
        {
            Grid.SetColumn(cell, column);
            if (numeric)
                cell.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
            cell.Style = FindStyle(StringTable.fI());
            // The read-only state is bound to view-level state, so every edit cell in every row
            // switches together.
            cell.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: BindingSourceView));
            cell.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: BindingSourceView));
            return cell;
        }

        private Style? FindStyle(string key)
        {
            // A key found locally ends the lookup even when its value is not a Style, which yields
            // null without checking application resources.
            if (Owner.Resources.TryGetValue(key, out var local))
                return local as Style;
            // Returns null when there is no current application, the key is absent, or the value
            // is not a Style.
            return Application.Current?.Resources.TryGetValue(key, out var shared) == true ? shared as Style : null;
        }

        private static BindingBase Localize(string key)
        {
            // The LocExtension is evaluated in code with a fresh service provider, yielding a
            // BindingBase that SetBinding can attach like any other binding.
            return ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider());
        }
    }
}
