/*
 * Builds, in code, the visual row for one service line of a list: a four-column grid holding a
 * name entry, a unit picker, a price entry and a tax check box. Each cell binds to properties of
 * the row's own binding context, while the unit options and the delete command are read through
 * __root's binding context. Styles are resolved by FindStyle, which searches several element
 * resource dictionaries before the application's. Accessibility descriptions for the unit and
 * price cells come from bindings made by Localized.
 */
using global::Microsoft.Maui;
using global::Microsoft.Maui.Controls;
using global::Microsoft.Maui.Controls.Xaml;
using global::Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views
{
    public partial class WellEditPage : global::Microsoft.Maui.Controls.ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
    {
        private sealed partial class de
        {
            internal object ipt()
            {
                // The name column gets whatever width the fixed 110, 64 and 32 columns leave: in a
                // 400-wide row, 400 minus 8 padding, 12 spacing and 206 fixed leaves 174.
                var rowGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(new GridLength(110, GridUnitType.Absolute)),
                        new ColumnDefinition(new GridLength(64, GridUnitType.Absolute)),
                        new ColumnDefinition(new GridLength(32, GridUnitType.Absolute)),
                    },
                    ColumnSpacing = 4d,
                    Padding = new Thickness(4d, 2d),
                    MinimumHeightRequest = 32d,
                    BackgroundColor = Colors.Transparent,
                };

                var deleteBehavior = new global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior();
                deleteBehavior.SetValue(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.MenuTextProperty, "Delete");
                // The binding source is __root, so the path walks __root's BindingContext; the
                // row's own context, used by the cell bindings below, would not have this command.
                deleteBehavior.SetBinding(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.CommandProperty,
                    new Binding("BindingContext.RemoveServiceCommand", source: __root));
                rowGrid.Behaviors.Add(deleteBehavior);

                var nameEntry = new Entry();
                // Unlike the other cells, whose automation ids are fixed, this id follows the Name
                // value, so it changes as the name is edited.
                nameEntry.SetBinding(Element.AutomationIdProperty, new Binding("Name"));
                nameEntry.SetValue(SemanticProperties.DescriptionProperty, "Service name");
                nameEntry.SetBinding(Entry.TextProperty, new Binding("Name"));
                nameEntry.Style = FindStyle("MudSheetEntry");
                // No column is set, so the entry stays in column 0, the star column.
                rowGrid.Children.Add(nameEntry);

                var unitPicker = new Picker();
                Grid.SetColumn(unitPicker, 1);
                unitPicker.AutomationId = "WellEditSvcUnit";
                unitPicker.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Unit"));
                unitPicker.SetBinding(Picker.ItemsSourceProperty,
                    new Binding("BindingContext.ProductUnitOptions", source: __root));
                // TwoWay means choosing a unit in the picker writes back to Unit.
                unitPicker.SetBinding(Picker.SelectedItemProperty, new Binding("Unit", BindingMode.TwoWay));
                unitPicker.Style = FindStyle("MudSheetPicker");
                rowGrid.Children.Add(unitPicker);

                var priceEntry = new Entry();
                Grid.SetColumn(priceEntry, 2);
                priceEntry.AutomationId = "WellEditSvcPrice";
                priceEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Price"));
                // Numeric only picks the on-screen keyboard; the value still travels as text
                // through PriceText.
                priceEntry.SetBinding(Entry.TextProperty, new Binding("PriceText"));
                priceEntry.Keyboard = Keyboard.Numeric;
                priceEntry.Style = FindStyle("MudSheetEntry");
                rowGrid.Children.Add(priceEntry);

                var taxCheck = new global::App.Client.Maui.Controls.SquareCheck();
                Grid.SetColumn(taxCheck, 3);
                taxCheck.AutomationId = "WellEditSvcTax";
                taxCheck.SetValue(SemanticProperties.DescriptionProperty, "Tax");
                taxCheck.SetBinding(global::App.Client.Maui.Controls.SquareCheck.IsCheckedProperty, new Binding("Tax"));
                rowGrid.Children.Add(taxCheck);

                return rowGrid;
            }

            private Style FindStyle(string key)
            {
                // Owners are searched in array order and the first one holding the key wins; null
                // owners are skipped.
                var owners = new VisualElement[] { collectionView2, grid14, border3, grid18, grid21, grid23, grid25, __root };
                foreach (var owner in owners)
                {
                    if (owner != null && owner.Resources.TryGetValue(key, out var value))
                        return (Style)value;
                }
                // If no owner has the key, the application dictionary's indexer is used, which
                // throws when the key is missing there too.
                return (Style)Application.Current!.Resources[key];
            }

            private static BindingBase Localized(string key)
            {
                var extension = new global::App.Client.Maui.Localization.LocExtension { Key = key };
                // ProvideValue gets a new, empty service provider, so the extension has no target
                // object or property to work from.
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider());
            }
        }
    }
}
