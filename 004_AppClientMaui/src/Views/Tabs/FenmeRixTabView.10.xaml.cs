/*
 * Builds in code a ten-column grid row that edits the selected row: a row-number label with a
 * delete flyout, eight entries bound two-way to fields of SelectedRow, and a label in the last
 * column. Each entry gets the same style, read-only state and recalculation command, all bound to
 * BindingSourceView. Styles are looked up in the view's resources first and then in the
 * application's.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildGrid()
        {
            var grid = new Grid();
            grid.SetValue(VisualElement.StyleProperty, LookupStaticResource("EntryRowStyle"));
            // Column 0 is fixed at 28 units. The other nine share the remaining width by star
            // weights 2, 1.6, six of 1 and 1.2, which total 11.8, so column 1 gets 2/11.8 of it.
            grid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(28)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1.6, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)));

            // No column is set, so the label sits in column 0 by default.
            var rowNoLabel = new Label();
            rowNoLabel.SetBinding(Label.TextProperty, new Binding("SelectedRow.OpsRowNo"));
            rowNoLabel.SetValue(VisualElement.StyleProperty, LookupStaticResource("SheetLabelStyle"));
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            // ProvideValue is called with a null service provider to obtain a binding, so the menu
            // text follows the localized value of the key.
            var menuText = ((IMarkupExtension<BindingBase>)new LocExtension { Key = "DeleteThisRow" }).ProvideValue(null);
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, menuText);
            // The command comes from BindingSourceView rather than from the row's binding context.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("SheetDeleteRowCommand", source: BindingSourceView));
            rowNoLabel.Behaviors.Add(deleteBehavior);
            grid.Children.Add(rowNoLabel);

            grid.Children.Add(ConfigureEntry(new SheetEntry(), 1, Entry.TextProperty, "SelectedRow.OpsCrewGas", false));
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 2, Entry.TextProperty, "SelectedRow.OpsCrewGrade", false));
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 3, Entry.TextProperty, "SelectedRow.OpsCrewShift", true));
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 4, Entry.TextProperty, "SelectedRow.OpsCsaTa", true));
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 5, Entry.TextProperty, "SelectedRow.OpsCrewGnR", true));

            var aerialEntry = new UnitEntry();
            // The return value is ignored because aerialEntry is already held. The text goes
            // through BaseTextProperty instead of Entry.TextProperty.
            ConfigureEntry(aerialEntry, 6, UnitEntry.BaseTextProperty, "SelectedRow.OpsCrewAerial", true);
            aerialEntry.SetValue(UnitEntry.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(aerialEntry);

            // The binding path is read from the string table rather than written as a literal.
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 7, Entry.TextProperty, global::Resources.StringTable.Bo(), true));
            grid.Children.Add(ConfigureEntry(new SheetEntry(), 8, Entry.TextProperty, "SelectedRow.OpsCrewTotalMan", true));

            var formulaLabel = new Label();
            formulaLabel.SetValue(Grid.ColumnProperty, 9);
            // The path is used exactly as written.
            formulaLabel.SetBinding(Label.TextProperty, new Binding("²Formulla²"));
            formulaLabel.SetValue(VisualElement.StyleProperty, LookupStaticResource("SecondarySheetLabelStyle"));
            grid.Children.Add(formulaLabel);

            return grid;
        }

        /// <summary>
        /// Returns the same entry it was given, so callers can pass the result straight to
        /// Children.Add. The two-way binding writes edits back to the row. The keyboard changes
        /// only when numeric is true.
        /// </summary>
        private SheetEntry ConfigureEntry(SheetEntry entry, int column, BindableProperty textProperty, string path, bool numeric)
        {
            entry.SetValue(Grid.ColumnProperty, column);
            entry.SetBinding(textProperty, new Binding(path, BindingMode.TwoWay));
            if (numeric)
            {
                entry.Keyboard = Keyboard.Numeric;
            }
            entry.SetValue(VisualElement.StyleProperty, LookupStaticResource("SheetEntryStyle"));
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsSheetReadOnly", source: BindingSourceView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("DoOpsRecalcCommand", source: BindingSourceView));
            return entry;
        }

        private object LookupStaticResource(string key)
        {
            // Only when the key is missing here does the lookup fall back to the application
            // dictionary, whose indexer throws if the key is absent there too.
            if (BindingSourceView.Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
