/*
 * Builds one row of a data sheet in code: a grid with a narrow fixed caption column and six
 * proportional columns of editable entries. The row's label, value paths and entry values bind
 * against the row's inherited binding context, while the delete command, read-only flag and
 * recalculation command bind to BindingSourceView, so every row shares those view-level settings.
 * Styles come from FindStaticResource, which checks the view's resources before the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView
{
    private sealed partial class ContentBuilder
    {
        // Builds one data-sheet row: a caption label plus six editable sheet entries.
        internal object CreateGrid()
        {
            var rowGrid = new Grid();
            rowGrid.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mf()));
            // Column 0 is fixed at 28 units and the rest share what remains by weights
            // 3,2,1,1,1,1; with 400 units wide, 372 splits into 9 parts, giving about 124, 82.7
            // and four of 41.3.
            rowGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(28d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star));

            // Row caption with the delete-row flyout menu
            var rowLabel = new Label();
            // No column is set here, so the caption lands in column 0, the fixed 28-unit column.
            rowLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            rowLabel.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mg()));

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            var menuText = new LocExtension { Key = StringTable.aBn() };
            // ProvideValue is called with a null service provider, and its result is used as a
            // binding so the menu text follows the localized value.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty,
                ((IMarkupExtension<BindingBase>)menuText).ProvideValue(null!));
            // Sourced from BindingSourceView rather than the row's context, so deleting reaches
            // the view's command.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty,
                new Binding(StringTable.Bib(), source: BindingSourceView));
            rowLabel.Behaviors.Add(deleteBehavior);
            rowGrid.Children.Add(rowLabel);

            // Columns 1 and 2 keep the default keyboard; columns 3 to 6 get the converted
            // keyboard.
            AddSheetEntry(rowGrid, 1, StringTable.aQ(), false);
            AddSheetEntry(rowGrid, 2, StringTable.aq(), false);
            AddSheetEntry(rowGrid, 3, StringTable.aR(), true);
            AddSheetEntry(rowGrid, 4, StringTable.ar(), true);
            AddSheetEntry(rowGrid, 5, StringTable.aS(), true);
            AddSheetEntry(rowGrid, 6, StringTable.ao(), true);

            return rowGrid;
        }

        private void AddSheetEntry(Grid rowGrid, int column, string valuePath, bool useKeyboard)
        {
            var entry = new SheetEntry();
            entry.SetValue(Grid.ColumnProperty, column);
            entry.SetBinding(Entry.TextProperty, new Binding(valuePath, BindingMode.TwoWay));
            if (useKeyboard)
            {
                // If the converted value is not a Keyboard, the cast yields null and null is what
                // gets set.
                entry.SetValue(Entry.KeyboardProperty,
                    new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
            }
            entry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: BindingSourceView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: BindingSourceView));
            rowGrid.Children.Add(entry);
        }

        /// <summary>
        /// Returns null when neither dictionary holds the key, so the caller sets a null style.
        /// </summary>
        private object? FindStaticResource(string key)
        {
            if (BindingSourceView != null && BindingSourceView.Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
