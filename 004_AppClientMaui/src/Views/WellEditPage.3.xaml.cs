/*
 * Builds the inventory products section of the well edit page in code. A toolbar with Add, Remove,
 * Up and Down buttons sits above a single-selection list, and a static factory builds each row of
 * that list. The section and its buttons bind to WellEditViewModel, while each row binds to an
 * InventoryProductRow item. The caller supplies the converters: one turns SelectedTab into the
 * section's visibility, and one turns ShowToolTips into tooltip text.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    private View CreateInventoryProductsSection(IValueConverter selectedTabConverter, object selectedTabParameter, IValueConverter toolTipConverter)
    {
        var section = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            RowSpacing = 6
        };
        // The section is visible only when selectedTabConverter, given SelectedTab and
        // selectedTabParameter, yields a visible result.
        section.SetBinding(IsVisibleProperty, static (WellEditViewModel vm) => vm.SelectedTab,
            converter: selectedTabConverter, converterParameter: selectedTabParameter);

        var removeMenuItem = new MenuFlyoutItem { Text = "Remove" };
        removeMenuItem.SetBinding(MenuItem.CommandProperty, static (WellEditViewModel vm) => vm.RemoveInventoryProductCommand);
        // The context menu on the whole section binds the same RemoveInventoryProductCommand as
        // the toolbar's Remove button, so both act through one command.
        FlyoutBase.SetContextFlyout(section, new MenuFlyout { removeMenuItem });

        // The local helper captures toolTipConverter and passes the tooltip wording as the
        // converter parameter, so the converter decides from ShowToolTips what text appears.
        Button CreateToolButton(string text, string toolTip)
        {
            var button = new Button { Text = text };
            button.SetBinding(ToolTipProperties.TextProperty, static (WellEditViewModel vm) => vm.ShowToolTips,
                converter: toolTipConverter, converterParameter: toolTip);
            return button;
        }

        var addButton = new Button { Text = "Add" };
        addButton.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.AddInventoryProductCommand);
        // Add is built inline but gets the same tooltip binding the helper would give it.
        addButton.SetBinding(ToolTipProperties.TextProperty, static (WellEditViewModel vm) => vm.ShowToolTips,
            converter: toolTipConverter, converterParameter: "Add product");

        var removeButton = CreateToolButton("Remove", "Remove product");
        removeButton.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.RemoveInventoryProductCommand);

        var moveUpButton = CreateToolButton("Up", "Move product up");
        moveUpButton.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.MoveInventoryProductUpCommand);

        var moveDownButton = CreateToolButton("Down", "Move product down");
        moveDownButton.SetBinding(Button.CommandProperty, static (WellEditViewModel vm) => vm.MoveInventoryProductDownCommand);

        var toolbar = new HorizontalStackLayout
        {
            Spacing = 6,
            Children = { addButton, removeButton, moveUpButton, moveDownButton }
        };

        // The DataTemplate calls CreateInventoryProductRow to build each row's view.
        var productsView = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            ItemTemplate = new DataTemplate(CreateInventoryProductRow)
        };
        productsView.SetBinding(ItemsView.ItemsSourceProperty, static (WellEditViewModel vm) => vm.InventoryProducts);
        // TwoWay, so picking a row in the list writes that item back to SelectedProduct.
        productsView.SetBinding(SelectableItemsView.SelectedItemProperty, static (WellEditViewModel vm) => vm.SelectedProduct,
            BindingMode.TwoWay);

        // The toolbar takes the Auto-height row, and the list fills the remaining Star row.
        section.Add(toolbar, 0, 0);
        section.Add(productsView, 0, 1);
        return section;
    }

    /// <summary>
    /// Static because every binding here targets the row item, not the page or view model.
    /// </summary>
    private static View CreateInventoryProductRow()
    {
        // An Auto column for the row number, then four equal Star columns for product, specific
        // gravity, unit and price.
        var row = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 6
        };

        var rowNumberLabel = new Label { VerticalTextAlignment = TextAlignment.Center };
        rowNumberLabel.SetBinding(Label.TextProperty, static (InventoryProductRow item) => item.RowNumber);

        row.SetBinding(BindingContextProperty, new Binding(Binding.SelfPath));

        var productEntry = new Entry();
        productEntry.SetBinding(Entry.TextProperty, static (InventoryProductRow item) => item.Product);
        // The tooltip repeats the product name, so a name cut off by the column width can still be
        // read.
        productEntry.SetBinding(ToolTipProperties.TextProperty, static (InventoryProductRow item) => item.Product);

        var specificGravityEntry = new Entry { Keyboard = Keyboard.Numeric };
        // Binds a text property of the item, so the entry always holds a string; Numeric only
        // chooses the on-screen keyboard.
        specificGravityEntry.SetBinding(Entry.TextProperty, static (InventoryProductRow item) => item.SpecificGravityText);

        var unitEntry = new Entry();
        unitEntry.SetBinding(Entry.TextProperty, static (InventoryProductRow item) => item.Unit, BindingMode.TwoWay);

        var priceEntry = new Entry { Keyboard = Keyboard.Numeric };
        priceEntry.SetBinding(Entry.TextProperty, static (InventoryProductRow item) => item.PriceText);

        // These column indices 0 to 4 must match the order of the column definitions above.
        row.Add(rowNumberLabel, 0);
        row.Add(productEntry, 1);
        row.Add(specificGravityEntry, 2);
        row.Add(unitEntry, 3);
        row.Add(priceEntry, 4);
        return row;
    }
}
