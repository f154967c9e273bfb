/*
 * Builds one four-column Grid row in code. A styled label goes in the first column and carries a
 * delete-row flyout behavior. Three two-way-bound SheetEntry cells follow it. Styles are looked up
 * in Owner's resources first, then in the application's. Each entry's read-only state and recalc
 * command, and the flyout's command, bind to BindingSourceView rather than to the row's own
 * context.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Resources;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent4()
        {
            object FindStaticResource(string key)
            {
                // A key defined on Owner takes precedence over an application-wide resource with
                // the same key.
                if (Owner.Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }

            var grid = new Grid();
            grid.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mf()));
            // The first column is a fixed 28 units, and the rest is split 3:1:2. For example, a
            // 328-unit width leaves 300, giving columns of 150, 50 and 100.
            grid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(28)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)));

            // No column is set, so the label stays in column 0 beside the entries.
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            label.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mg()));

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            var menuText = new LocExtension { Key = StringTable.aBn() };
            // LocExtension supplies a binding rather than a fixed string, so the menu text is
            // applied with SetBinding.
            deleteBehavior.SetBinding(
                DeleteRowFlyoutBehavior.MenuTextProperty,
                ((IMarkupExtension<BindingBase>)menuText).ProvideValue(new XamlServiceProvider()));
            deleteBehavior.SetBinding(
                DeleteRowFlyoutBehavior.CommandProperty,
                new Binding(StringTable.BiH(), source: BindingSourceView));
            label.Behaviors.Add(deleteBehavior);
            grid.Children.Add(label);

            void AddSheetEntry(int column, string textPath)
            {
                var entry = new SheetEntry();
                Grid.SetColumn(entry, column);
                // TwoWay mode writes edits back to the row's binding context.
                entry.SetBinding(Entry.TextProperty, new Binding(textPath, BindingMode.TwoWay));
                entry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: BindingSourceView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: BindingSourceView));
                grid.Children.Add(entry);
            }

            AddSheetEntry(1, StringTable.aV());
            AddSheetEntry(2, StringTable.aw());
            AddSheetEntry(3, StringTable.Z());

            return grid;
        }
    }
}
