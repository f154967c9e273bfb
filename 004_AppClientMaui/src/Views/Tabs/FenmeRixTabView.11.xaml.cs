/*
 * Builds one row of a tab in code: a five-column grid holding a label with a delete menu, two text
 * entries and two unit entries. Each control's text is bound to the row's binding context, while
 * read-only state and commands bind to BindingSourceView. FindStaticResource resolves style keys
 * once, at build time, from Owner up through its parents and then the application.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView {
    private sealed partial class ContentBuilder {
        internal object CreateContent() {
            // Column 0 is fixed at 28 units and the rest splits 2:3:1:1. With 728 units of width,
            // the star columns get 200, 300, 100 and 100.
            var grid = new Grid {
                ColumnDefinitions = {
                    new ColumnDefinition(new GridLength(28d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                }
            };
            grid.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mf()));

            // Shared by all four entries so their read-only state and recalculation command come
            // from BindingSourceView rather than from each row's own data.
            void BindSheetCommands(BindableObject entry) {
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: BindingSourceView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: BindingSourceView));
            }

            var label = new Label();
            // No source is given, so this path resolves against the row's inherited
            // BindingContext. No column is set, so the label sits in column 0.
            label.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            label.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.Mg()));
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            // The localization extension is called directly with a null service provider, and the
            // binding it returns is applied to the menu text.
            var menuText = ((IMarkupExtension<BindingBase>)new LocExtension { Key = StringTable.aBn() }).ProvideValue(null);
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, menuText);
            // The delete command binds to BindingSourceView, not to the row.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.Big(), source: BindingSourceView));
            label.Behaviors.Add(deleteBehavior);
            grid.Children.Add(label);

            var firstEntry = new SheetEntry();
            firstEntry.SetValue(Grid.ColumnProperty, 1);
            // TwoWay writes edits back into the row's data.
            firstEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.BQ(), BindingMode.TwoWay));
            firstEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            BindSheetCommands(firstEntry);
            grid.Children.Add(firstEntry);

            var secondEntry = new SheetEntry();
            secondEntry.SetValue(Grid.ColumnProperty, 2);
            secondEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bq(), BindingMode.TwoWay));
            secondEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            BindSheetCommands(secondEntry);
            grid.Children.Add(secondEntry);

            var firstUnitEntry = new UnitEntry();
            firstUnitEntry.SetValue(Grid.ColumnProperty, 3);
            // Unit entries bind BaseText instead of Entry.Text, and each is given a fixed quantity
            // string below.
            firstUnitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.Bf(), BindingMode.TwoWay));
            // The keyboard is converted from an invariant string as XAML would. The cast yields
            // null if the converter returns another type.
            firstUnitEntry.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
            firstUnitEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            BindSheetCommands(firstUnitEntry);
            firstUnitEntry.SetValue(UnitEntry.QuantityProperty, StringTable.tW());
            grid.Children.Add(firstUnitEntry);

            var secondUnitEntry = new UnitEntry();
            secondUnitEntry.SetValue(Grid.ColumnProperty, 4);
            secondUnitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.BF(), BindingMode.TwoWay));
            secondUnitEntry.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
            secondUnitEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            BindSheetCommands(secondUnitEntry);
            secondUnitEntry.SetValue(UnitEntry.QuantityProperty, StringTable.lW());
            grid.Children.Add(secondUnitEntry);

            return grid;
        }

        private object FindStaticResource(string key) {
            // Only VisualElement dictionaries are checked, and the first match wins, so nearer
            // resources shadow outer ones. If Owner is not an Element, the loop is skipped.
            for (var element = Owner as Element; element != null; element = element.Parent) {
                if (element is VisualElement visual && visual.Resources.TryGetValue(key, out var value))
                    return value;
            }
            // The application resources are the fallback. The method returns null when there is no
            // current application or the key is missing.
            var application = Application.Current;
            return application != null && application.Resources.TryGetValue(key, out var appValue) ? appValue : null;
        }
    }
}
