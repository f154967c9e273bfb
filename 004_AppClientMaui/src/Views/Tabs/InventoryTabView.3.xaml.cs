/*
 * Builds one row of the inventory sheet in code, in place of markup: a 30-unit-high grid with
 * eleven star-weighted columns holding three labels, six SheetEntry cells, a read-only computed
 * entry and a read-only money total. Text and most other values bind to the row's binding context.
 * The read-only state and recalculation command of every SheetEntry bind to SourceView instead, so
 * all cells follow that view's shared state. Accessibility descriptions go through Localize, and
 * styles and text colors are dynamic resources, so they follow resource changes at runtime.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class InventoryTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent()
        {
            // The eleven star weights add up to 100, so each is a share of the width left after
            // the ten 4-unit gaps. For example, the product column gets 24 of 100 parts, and each
            // 7-weight column gets 7.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(4d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(24d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(6d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(9d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(7d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(8d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(14d, GridUnitType.Star))),
                ColumnSpacing = 4d,
                Padding = new Thickness(0d, 0d, 2d, 0d),
                HeightRequest = 30d,
                Margin = new Thickness(0d),
            };
            // A dynamic resource, unlike a one-time lookup, reapplies the row style whenever the
            // resource under this key is replaced.
            grid.SetDynamicResource(VisualElement.StyleProperty, StringTable.fO());

            var rowNumberLabel = new Label
            {
                FontSize = 11d,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
            };
            // The binding for the path is produced by InventoryTabView.BindRowNumber from the
            // extension. The label never calls Grid.SetColumn, so it stays in column 0.
            rowNumberLabel.SetBinding(Label.TextProperty, InventoryTabView.BindRowNumber(new BindingExtension { Path = StringTable.aK() }));
            rowNumberLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(rowNumberLabel);

            var productLabel = new Label
            {
                FontSize = 11d,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.Fill,
            };
            // This is the widest column, and tail truncation keeps long product text on one line
            // instead of growing the fixed 30-unit row.
            Grid.SetColumn(productLabel, 1);
            productLabel.SetBinding(Label.TextProperty, InventoryTabView.BindProduct(new BindingExtension { Path = StringTable.EY() }));
            productLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            // Formatting the bound value with a string format gives each row's label its own
            // AutomationId, so UI tests can find it per row.
            productLabel.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindIdFormatted(new BindingExtension { StringFormat = StringTable.Bih(), Path = StringTable.By() }));
            productLabel.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.ly()));
            grid.Children.Add(productLabel);

            var unitLabel = new Label
            {
                FontSize = 10d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
            };
            Grid.SetColumn(unitLabel, 2);
            unitLabel.SetBinding(Label.TextProperty, InventoryTabView.BindUnit(new BindingExtension { Path = StringTable.aw() }));
            unitLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            grid.Children.Add(unitLabel);

            // Column 3's cell; CreateSheetEntry wires its text, style, read-only state and
            // recalculation command.
            grid.Children.Add(CreateSheetEntry(3, StringTable.bF(), StringTable.nS()));

            var computedEntry = new Entry
            {
                IsReadOnly = true,
            };
            Grid.SetColumn(computedEntry, 4);
            // Unlike the SheetEntry cells, this entry is always read-only and has no recalculation
            // command. It only shows its bound value.
            computedEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.bf()));
            computedEntry.SetDynamicResource(VisualElement.StyleProperty, StringTable.fi());
            ToolTipProperties.SetText(computedEntry, StringTable.BiI());
            computedEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.nB()));
            grid.Children.Add(computedEntry);

            grid.Children.Add(CreateSheetEntry(5, StringTable.aT(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(6, StringTable.at(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(7, StringTable.bG(), StringTable.nS()));
            grid.Children.Add(CreateSheetEntry(8, StringTable.aU(), StringTable.Bii()));

            // Only this last SheetEntry also gets its own AutomationId and description. The other
            // five cells get neither.
            var lastSheetEntry = CreateSheetEntry(9, StringTable.au(), StringTable.BiJ());
            lastSheetEntry.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindRowIdFormatted(new BindingExtension { StringFormat = StringTable.Bij(), Path = StringTable.By() }));
            lastSheetEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.nd()));
            grid.Children.Add(lastSheetEntry);

            var totalEntry = new UnitEntry
            {
                IsReadOnly = true,
            };
            Grid.SetColumn(totalEntry, 10);
            // UnitEntry binds BaseTextProperty, not Entry.Text. Together with IsMoneyProperty
            // below, UnitEntry itself decides what it displays.
            totalEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.ap()));
            totalEntry.SetDynamicResource(VisualElement.StyleProperty, StringTable.fi());
            totalEntry.SetBinding(Element.AutomationIdProperty, InventoryTabView.BindIdFormattedB(new BindingExtension { StringFormat = StringTable.BiK(), Path = StringTable.By() }));
            totalEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.LE()));
            totalEntry.SetValue(UnitEntry.IsMoneyProperty, true);
            grid.Children.Add(totalEntry);

            return grid;
        }

        /// <summary>
        /// Makes one cell in the given column. Its text binds to textPath on the row's binding
        /// context. Its read-only flag binds to readOnlyPath on SourceView, and its recalculation
        /// command binds to a SourceView path. Every cell therefore shares the view's command and
        /// read-only state.
        /// </summary>
        private SheetEntry CreateSheetEntry(int column, string textPath, string readOnlyPath)
        {
            var entry = new SheetEntry
            {
                Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard,
            };
            Grid.SetColumn(entry, column);
            entry.SetBinding(Entry.TextProperty, new Binding(textPath));
            entry.SetDynamicResource(VisualElement.StyleProperty, StringTable.fI());
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(readOnlyPath, source: SourceView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: SourceView));
            return entry;
        }

        private static BindingBase Localize(string key)
        {
            // The cast selects the typed ProvideValue, so the result is a BindingBase that can go
            // straight into SetBinding. Each call builds a new LocExtension and service provider.
            return ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider());
        }
    }
}
