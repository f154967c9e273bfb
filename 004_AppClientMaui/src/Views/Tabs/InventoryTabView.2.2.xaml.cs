/*
 * Builds an inventory tab entirely in code as three bound lists stacked in a grid. The package and
 * service lists take Auto rows, and the engineering list sits in a scroll view inside a bordered
 * star row that fills the remaining height. Item sources bind by property name to the inherited
 * binding context.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Tabs;

public class InventoryTabView : ContentView
{
    public InventoryTabView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        var packageList = new CollectionView
        {
            ItemTemplate = new DataTemplate(CreatePackageRow)
        };
        packageList.SetBinding(ItemsView.ItemsSourceProperty, nameof(InventoryTabViewModel.PackageRows));

        var serviceList = new CollectionView
        {
            ItemTemplate = new DataTemplate(CreateServiceRow)
        };
        serviceList.SetBinding(ItemsView.ItemsSourceProperty, nameof(InventoryTabViewModel.ServiceRows));

        var engineeringList = new CollectionView
        {
            ItemTemplate = new DataTemplate(CreateServiceRow)
        };
        engineeringList.SetBinding(ItemsView.ItemsSourceProperty, nameof(InventoryTabViewModel.EngineeringRows));

        var engineeringScroll = new ScrollView
        {
            Content = new VerticalStackLayout { Children = { engineeringList } }
        };

        var columnGrid = new Grid();
        columnGrid.Add(engineeringScroll);

        var containerBorder = new Border
        {
            Padding = 8,
            Content = columnGrid
        };

        var outerGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            },
            RowSpacing = 8
        };
        outerGrid.Add(packageList, 0, 0);
        outerGrid.Add(serviceList, 0, 1);
        outerGrid.Add(containerBorder, 0, 2);

        Content = outerGrid;
    }

    /// <summary>
    /// The DataTemplate calls this for each row it creates, and its bindings resolve against that
    /// row's item.
    /// </summary>
    private static object CreatePackageRow()
    {
        var id = new Label();
        id.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Id));

        var reference = new Label();
        reference.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Reference));

        var product = new Label { LineBreakMode = LineBreakMode.TailTruncation };
        product.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Product));
        // The star-sized Product column truncates its text, so the tooltip carries the full name.
        product.SetBinding(ToolTipProperties.TextProperty, nameof(InventoryProductRowVm.Product));

        var unit = new Label();
        unit.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Unit));

        var rowGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            ColumnSpacing = 8
        };
        rowGrid.Add(id, 0, 0);
        rowGrid.Add(reference, 1, 0);
        rowGrid.Add(product, 2, 0);
        rowGrid.Add(unit, 3, 0);

        var rowBorder = new Border
        {
            Padding = 8,
            Content = rowGrid
        };
        // Screen readers announce the product name for the whole row.
        rowBorder.SetBinding(SemanticProperties.DescriptionProperty, nameof(InventoryProductRowVm.Product));
        return rowBorder;
    }

    /// <summary>
    /// Both the service and engineering lists use this template, so each item needs a NameKey
    /// property.
    /// </summary>
    private static object CreateServiceRow()
    {
        var name = new Label();
        name.SetBinding(Label.TextProperty, nameof(ServiceRowVm.NameKey));

        var rowGrid = new Grid();
        rowGrid.Add(name);

        return new Border
        {
            Padding = 8,
            Content = rowGrid
        };
    }
}
