/*
 * Builds, in code, one data row of the open-hole table on the well tab. The row is a five-column
 * grid with a row-number label that carries a delete menu, a description entry and three numeric
 * unit entries. Each row field binds to the row's own binding context. The read-only flag and the
 * remove command bind to the view's BindingContext through source: this. Styles come from
 * FindStaticResource, and localized texts come from LocBinding.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views.Tabs
{
    public partial class WellTabView : ContentView
    {
        #nullable disable
        // Well rows are data-driven from repository-backed tables.
        /// <summary>
        /// Builds one open-hole row of the well sheet; the binding context is an open-hole record.
        /// </summary>
        private Grid CreateOpenHoleRow()
        {
            // The row number gets a fixed 36 units, and the description gets three shares of the
            // rest. For example, with 600 units and four 4-unit gaps, 548 remain, so the
            // description gets 274 and the other three columns get about 91.3 each.
            var GridOpenHoleRow = new Grid
            {
                Style = (Style)FindStaticResource("MudGridDataRow"),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(36d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)),
                ColumnSpacing = 4d
            };

            // Row numbers remain anchored at the far-left grid edge.
            var lblRowNumberSelectable = new Label
            {
                FontSize = 10d,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(0d, 4d)
            };
            // The plain path resolves against the open-hole record, so each row shows its own
            // RowNumber.
            lblRowNumberSelectable.SetBinding(Label.TextProperty, "RowNumber");
            lblRowNumberSelectable.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");

            // Right-click / long-press deletion uses the shared confirmation menu.
            var deleteRowBehavior = new DeleteRowFlyoutBehavior();
            // The menu text is localized through the same LocBinding helper that the cells use for
            // their descriptions.
            deleteRowBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, LocBinding("Survey_DeleteRow"));
            // Setting source to this makes the path start at the view, so the command is read from
            // the view's context and not from the record that the row is bound to.
            deleteRowBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("BindingContext.RemoveOpenHoleRowCommand", source: this));
            lblRowNumberSelectable.Behaviors.Add(deleteRowBehavior);
            GridOpenHoleRow.Children.Add(lblRowNumberSelectable);

            var entryDescription = new Entry
            {
                FontSize = 11d,
                Style = (Style)FindStaticResource("MudSheetEntry")
            };
            Grid.SetColumn(entryDescription, 1);
            entryDescription.SetBinding(Entry.TextProperty, "Description");
            // Every editable cell takes its read-only state from the view's context the same way,
            // so one flag locks all rows at once.
            entryDescription.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            // The format gives each row its own automation ID. For example, RowNumber 3 gives
            // TabWellOpenHoleDescription3.
            entryDescription.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellOpenHoleDescription{0}"));
            entryDescription.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_Description"));
            GridOpenHoleRow.Children.Add(entryDescription);

            var entryId = new UnitEntry();
            // These properties are set with SetValue on the bindable properties, so they are fixed
            // values and not bindings.
            entryId.SetValue(UnitEntry.DisplayDecimalPlacesProperty, 2);
            Grid.SetColumn(entryId, 2);
            entryId.SetBinding(UnitEntry.BaseTextProperty, "Id");
            entryId.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
            entryId.SetValue(Entry.FontSizeProperty, 11d);
            // If the style key is missing, FindStaticResource returns null, and no style is
            // applied.
            entryId.SetValue(VisualElement.StyleProperty, FindStaticResource("MudSheetEntry"));
            entryId.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            entryId.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellOpenHoleId{0}"));
            entryId.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_IdIn"));
            // The Id and Md cells each get a Quantity value, "Pipe diameter" and "Length".
            entryId.SetValue(UnitEntry.QuantityProperty, "Pipe diameter");
            GridOpenHoleRow.Children.Add(entryId);

            var entryMd = new UnitEntry();
            entryMd.SetValue(UnitEntry.DisplayDecimalPlacesProperty, 2);
            Grid.SetColumn(entryMd, 3);
            entryMd.SetBinding(UnitEntry.BaseTextProperty, "Md");
            entryMd.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
            entryMd.SetValue(Entry.FontSizeProperty, 11d);
            entryMd.SetValue(VisualElement.StyleProperty, FindStaticResource("MudSheetEntry"));
            entryMd.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            entryMd.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellOpenHoleMd{0}"));
            entryMd.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_MdFt"));
            entryMd.SetValue(UnitEntry.QuantityProperty, "Length");
            GridOpenHoleRow.Children.Add(entryMd);

            var entryWashout = new UnitEntry();
            entryWashout.SetValue(UnitEntry.DisplayDecimalPlacesProperty, 2);
            Grid.SetColumn(entryWashout, 4);
            // The washout cell sets no Quantity, so it keeps whatever default UnitEntry holds.
            entryWashout.SetBinding(UnitEntry.BaseTextProperty, "Washout");
            entryWashout.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
            entryWashout.SetValue(Entry.FontSizeProperty, 11d);
            entryWashout.SetValue(VisualElement.StyleProperty, FindStaticResource("MudSheetEntry"));
            entryWashout.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            entryWashout.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellOpenHoleWashout{0}"));
            entryWashout.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_WashoutPct"));
            GridOpenHoleRow.Children.Add(entryWashout);

            // The caller sets the binding context, and the relative paths above resolve only after
            // that.
            return GridOpenHoleRow;
        }

        /// <summary>
        /// Looks up the key in the view's own Resources first and then in the application
        /// resources. A key defined in the view therefore hides one with the same name at
        /// application level. When neither has the key, the method returns null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Wraps a LocExtension with the given key and asks it for a binding through its generic
        /// markup-extension interface, passing a new XamlServiceProvider.
        /// </summary>
        private static BindingBase LocBinding(string key)
        {
            var locExtension = new LocExtension { Key = key };
            return ((IMarkupExtension<BindingBase>)locExtension).ProvideValue(new XamlServiceProvider());
        }
    }
}
