/*
 * Builds one row of the concentration table in code rather than XAML. It makes a four-column grid
 * with a label bound to the row in column 0 and three UnitEntry cells in columns 1 to 3. Each
 * entry takes its read-only state and recalc command from OwnerView, and carries a DataTrigger
 * that locks and recolors it when its bound value matches. Styles are looked up through
 * FindStaticResource, which walks the parents array before falling back to application resources.
 */
namespace App.Client.Maui.Views.Tabs;

using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using global::App.Client.Maui.Controls;
using StringTable = global::Resources.StringTable;

public partial class ConcentrationTabView
{
    private sealed partial class ConcentrationTabBuilder
    {
        internal object BuildLayout()
        {
            var grid = new Grid();
            // Star weights 2:3:3:3 split the width left after three 6-unit gaps into 11 shares, so
            // the label gets 2/11 and each entry gets 3/11.
            grid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
            };
            grid.ColumnSpacing = 6d;

            // Order matters: FindStaticResource returns the first match, so the grid's own
            // resources win over outer scopes. Entries that are not VisualElement are skipped.
            var parents = new object[] { grid, ItemTemplate, ItemsView, PremixStack, ScrollContainer, RootGrid, ContentBorder, InnerGrid, ContentGrid, OwnerView };
            grid.Style = (Style)FindStaticResource(StringTable.fO(), parents);
            grid.Padding = new Thickness(8, 0);
            grid.HorizontalOptions = LayoutOptions.Fill;

            // The label is never given a column, so it sits in column 0 by default.
            var nameLabel = new UnitLabel();
            nameLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aV()));
            nameLabel.FontSize = 10d;
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            nameLabel.SetDynamicResource(VisualElement.BackgroundColorProperty, StringTable.FK());
            nameLabel.Padding = new Thickness(8, 4);
            nameLabel.VerticalOptions = LayoutOptions.Center;
            grid.Children.Add(nameLabel);

            // Each call passes its own column index and a function that builds that column's
            // trigger binding.
            grid.Children.Add(CreateEntry(1, StringTable.bM(), ConcentrationTabView.PremixRowCalcBinding, parents));
            grid.Children.Add(CreateEntry(2, StringTable.bm(), ConcentrationTabView.PremixRowCalcAltBinding, parents));
            grid.Children.Add(CreateEntry(3, StringTable.bN(), ConcentrationTabView.PremixRowCalcThirdBinding, parents));

            return grid;
        }

        private UnitEntry CreateEntry(int column, string basePath, System.Func<BindingExtension, BindingBase> triggerBinding, object[] parents)
        {
            var entry = new UnitEntry();
            Grid.SetColumn(entry, column);
            entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(basePath));
            entry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            entry.Style = (Style)FindStaticResource(StringTable.fI(), parents);
            // Both bindings use OwnerView as source instead of the row's BindingContext, so every
            // entry follows the view's state.
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: OwnerView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: OwnerView));
            entry.SetValue(UnitEntry.QuantityProperty, StringTable.lW());

            // While the wrapped binding's value equals the trigger value, all three setters apply
            // together. They revert once the value no longer matches.
            var trigger = new DataTrigger(typeof(SheetEntry))
            {
                Binding = triggerBinding(new BindingExtension { Path = StringTable.Me() }),
                Value = StringTable.Ke(),
            };
            trigger.Setters.Add(new Setter { Property = InputView.IsReadOnlyProperty, Value = true });
            trigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource(StringTable.FM()) });
            trigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource(StringTable.FO()) });
            entry.Triggers.Add(trigger);

            return entry;
        }

        /// <summary>
        /// Searches each parent's own Resources in array order, then Application.Current's
        /// resources.
        /// </summary>
        private static object FindStaticResource(string key, object[] parents)
        {
            foreach (var parent in parents)
            {
                if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                    return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            // Throws when no scope has the key. A value that is not a Style makes the cast at the
            // call site throw instead.
            throw new KeyNotFoundException(key);
        }
    }
}
