/*
 * Builds one row of a six-column grid in code: a 36-unit label column, a text column at 2.5 star
 * and four equal star columns, each holding a UnitEntry. BuildGrid creates the controls and wires
 * their bindings. CreateUnitEntry and ApplyCellSettings share the per-cell setup of style,
 * read-only state, automation id and localized description. Styles come from FindStaticResource,
 * which searches a fixed list of containers, then the application resources, and throws when none
 * has the key. Localize turns a key into a binding through LocExtension.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildGrid()
        {
            var grid = new Grid();
            // Each built grid gets its own name scope, so every row has a separate scope.
            Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(grid, new Microsoft.Maui.Controls.Internals.NameScope());
            grid.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fO()));
            // Stars split the width left after the fixed column and five 4-unit gaps: at 400 wide,
            // 400 - 36 - 20 = 344 over 6.5 stars gives about 52.9 per star, so column 1 is about
            // 132.3.
            grid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(36)),
                new ColumnDefinition(new GridLength(2.5, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star));
            grid.ColumnSpacing = 4;

            var rowLabel = new Label();
            rowLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            rowLabel.FontSize = 10;
            rowLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            rowLabel.HorizontalTextAlignment = TextAlignment.Center;
            rowLabel.VerticalOptions = LayoutOptions.Fill;
            rowLabel.HorizontalOptions = LayoutOptions.Fill;
            rowLabel.BackgroundColor = Colors.Transparent;
            rowLabel.Padding = new Thickness(0, 4);

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, Localize(StringTable.aBn()));
            // The command comes from ContentOwner, not from the row's binding context, so one
            // owner command serves every row.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.BJF(), source: ContentOwner));
            rowLabel.Behaviors.Add(deleteBehavior);
            grid.Children.Add(rowLabel);

            var textEntry = new Entry();
            Grid.SetColumn(textEntry, 1);
            textEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bx()));
            textEntry.FontSize = 11;
            ApplyCellSettings(textEntry, StringTable.BJf(), StringTable.kj());
            grid.Children.Add(textEntry);

            // Columns 2 to 5. The quantity argument is passed as the raw value returned from
            // StringTable.
            grid.Children.Add(CreateUnitEntry(2, StringTable.BY(), StringTable.BJG(), StringTable.QF(), StringTable.Qx()));
            grid.Children.Add(CreateUnitEntry(3, StringTable.BG(), StringTable.BJg(), StringTable.Qf(), StringTable.BJA()));
            grid.Children.Add(CreateUnitEntry(4, StringTable.By(), StringTable.BJH(), StringTable.QG(), StringTable.Qx()));
            grid.Children.Add(CreateUnitEntry(5, StringTable.bA(), StringTable.BJh(), StringTable.Qh(), StringTable.bA()));

            return grid;
        }

        private UnitEntry CreateUnitEntry(int column, string baseTextPath, string automationIdFormat, string descriptionKey, object quantity)
        {
            var unitEntry = new UnitEntry();
            Grid.SetColumn(unitEntry, column);
            unitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(baseTextPath));
            // The keyboard is parsed from a string. The as-cast leaves Keyboard null if the
            // converter returns anything else.
            unitEntry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            unitEntry.FontSize = 11;
            ApplyCellSettings(unitEntry, automationIdFormat, descriptionKey);
            unitEntry.SetValue(UnitEntry.QuantityProperty, quantity);
            return unitEntry;
        }

        private void ApplyCellSettings(Entry entry, string automationIdFormat, string descriptionKey)
        {
            entry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI()));
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
            // The id is the row value run through a per-cell format string, so ids differ by both
            // row and column.
            entry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: automationIdFormat));
            entry.SetBinding(SemanticProperties.DescriptionProperty, Localize(descriptionKey));
        }

        private BindingBase Localize(string key)
        {
            var extension = new LocExtension { Key = key };
            // The service provider is built from Owner, so the extension resolves against that
            // element.
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(Owner));
        }

        private object FindStaticResource(string key)
        {
            // Order matters: the first container holding the key wins. Null or non-VisualElement
            // entries fail the pattern match and are skipped.
            foreach (var parent in new object[] { GridTemplate, GridList, BodyGrid, GridBodyGrid, GridContentBorder, ReportFooterGrid, HeaderGrid, ActionGrid, ContentOwner })
            {
                if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
            }

            // When Application.Current is null, the lookup falls straight through to the
            // exception.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
            {
                return applicationValue;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
