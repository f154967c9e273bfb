/*
 * Builds one row of an inventory-product sheet in code, as an eleven-column Grid. Each cell binds
 * to the row's own item through the inherited BindingContext, while the commands and picker option
 * lists bind back to the page's view model through PageBinding. CreateInventoryProductRow lays out
 * the row and calls three cell factories. Each factory places its control in a column, sets an
 * AutomationId and a binding, and applies a dynamic style where needed.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Each call returns a new, unattached Grid. Its relative paths such as "Product" or
    /// "RowNumber" resolve only after the caller gives the row an item as its BindingContext.
    /// </summary>
    private View CreateInventoryProductRow()
    {
        // The eleven columns are indexed 0 to 10 and must match the Grid.SetColumn values below.
        // Columns 1 and 6 split the leftover width 0.8 to 1: with 300 units left, the product
        // column gets about 133 and the group column about 167.
        var row = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(34)),
                new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(44)),
                new ColumnDefinition(new GridLength(66)),
                new ColumnDefinition(new GridLength(58)),
                new ColumnDefinition(new GridLength(54)),
                new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(40)),
                new ColumnDefinition(new GridLength(40)),
                new ColumnDefinition(new GridLength(40)),
                new ColumnDefinition(new GridLength(40))),
            ColumnSpacing = 3,
            Padding = new Thickness(0, 2),
            MinimumHeightRequest = 32,
            BackgroundColor = Colors.Transparent
        };

        var deleteBehavior = new DeleteRowFlyoutBehavior();
        deleteBehavior.SetValue(DeleteRowFlyoutBehavior.MenuTextProperty, "Delete");
        // The command path goes through the page, because the row's own BindingContext is the item
        // rather than the page's view model.
        deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, PageBinding("BindingContext.RemoveInventoryProductCommand"));
        row.Behaviors.Add(deleteBehavior);

        // This label has no SetColumn call, so it stays in column 0.
        var rowNumber = new Label
        {
            FontSize = 11,
            VerticalOptions = LayoutOptions.Fill,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            BackgroundColor = Colors.Transparent
        };
        rowNumber.SetBinding(Label.TextProperty, new Binding("RowNumber"));
        rowNumber.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");
        var selectRow = new TapGestureRecognizer();
        selectRow.SetBinding(TapGestureRecognizer.CommandProperty, PageBinding("BindingContext.SelectInventoryProductCommand"));
        // The path "." hands the row's item itself to the select command.
        selectRow.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
        rowNumber.GestureRecognizers.Add(selectRow);
        row.Children.Add(rowNumber);

        var product = new Entry();
        Grid.SetColumn(product, 1);
        // This AutomationId follows the product text, so it changes as the value is edited, unlike
        // the fixed ids of the other cells.
        product.SetBinding(Element.AutomationIdProperty, new Binding("Product"));
        product.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Product"));
        product.SetBinding(Entry.TextProperty, new Binding("Product"));
        product.SetDynamicResource(VisualElement.StyleProperty, "MudSheetEntry");
        row.Children.Add(product);

        var specificGravity = CreateNumericSheetEntry(2, "WellEditInvSG", "SpecificGravityText");
        // This description is a fixed English string, while its neighbours use Localized keys.
        specificGravity.SetValue(SemanticProperties.DescriptionProperty, "Specific gravity");
        row.Children.Add(specificGravity);

        row.Children.Add(CreateSheetPicker(3, "WellEditInvUnit", "Col_Unit", "BindingContext.ProductUnitOptions", "Unit"));

        var price = CreateNumericSheetEntry(4, "WellEditInvPrice", "PriceText");
        price.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Price"));
        row.Children.Add(price);

        var initial = CreateNumericSheetEntry(5, "WellEditInvInitial", "InitialText");
        initial.SetBinding(SemanticProperties.DescriptionProperty, Localized("Inv_Initial"));
        row.Children.Add(initial);

        row.Children.Add(CreateSheetPicker(6, "WellEditInvGroup", "Col_Group", "BindingContext.ProductGroupOptions", "Group"));

        row.Children.Add(CreateInventoryCheck(7, "WellEditInvDisp", "Display on report", "Display"));
        row.Children.Add(CreateInventoryCheck(8, "WellEditInvVolAdd", "Volume addition", "VolumeAddition"));
        row.Children.Add(CreateInventoryCheck(9, "WellEditInvConc", "Concentration", "Concentration"));
        row.Children.Add(CreateInventoryCheck(10, "WellEditInvTax", "Tax", "Tax"));

        return row;
    }

    /// <summary>
    /// Setting the page as the source makes a path like "BindingContext.X" read the page's view
    /// model, whatever context the row has.
    /// </summary>
    private Binding PageBinding(string path) => new Binding(path, source: this);

    /// <summary>
    /// ProvideValue is called without a service provider. The resulting binding is attached to a
    /// description property, so the text comes from LocExtension rather than from a literal.
    /// </summary>
    private static BindingBase Localized(string key) =>
        ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(null!);

    private static Entry CreateNumericSheetEntry(int column, string automationId, string textPath)
    {
        var entry = new Entry { AutomationId = automationId };
        Grid.SetColumn(entry, column);
        // Entry.Text binds two-way by default, so typed text flows back to the item's string
        // property.
        entry.SetBinding(Entry.TextProperty, new Binding(textPath));
        entry.Keyboard = Keyboard.Numeric;
        entry.SetDynamicResource(VisualElement.StyleProperty, "MudSheetEntry");
        return entry;
    }

    private Picker CreateSheetPicker(int column, string automationId, string descriptionKey, string itemsPath, string selectedPath)
    {
        var picker = new Picker { AutomationId = automationId };
        Grid.SetColumn(picker, column);
        picker.SetBinding(SemanticProperties.DescriptionProperty, Localized(descriptionKey));
        picker.SetBinding(Picker.ItemsSourceProperty, PageBinding(itemsPath));
        // The selection is written back to the item. The option list itself comes from the page's
        // view model.
        picker.SetBinding(Picker.SelectedItemProperty, new Binding(selectedPath, BindingMode.TwoWay));
        picker.SetDynamicResource(VisualElement.StyleProperty, "MudSheetPicker");
        // A locally set FontSize takes precedence over any font size set in the applied style.
        picker.FontSize = 11;
        return picker;
    }

    private static SquareCheck CreateInventoryCheck(int column, string automationId, string description, string checkedPath)
    {
        var check = new SquareCheck { AutomationId = automationId };
        Grid.SetColumn(check, column);
        check.SetValue(SemanticProperties.DescriptionProperty, description);
        // The checked path is relative, so each box reads a flag on the row's item.
        check.SetBinding(SquareCheck.IsCheckedProperty, new Binding(checkedPath));
        return check;
    }
}
