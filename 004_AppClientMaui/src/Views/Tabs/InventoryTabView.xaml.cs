/*
 * Builds the inventory tab's whole layout in code and puts it in Content after InitializeComponent
 * runs. Every binding path is relative to the view's inherited BindingContext, which is expected
 * to expose the InventoryTabViewModel members named here. Product rows, service rows and
 * engineering rows are each a CollectionView with a generated item template. Each item template's
 * bindings resolve against the item it shows. The header grid and the product row grid get their
 * widths from the same CreateColumns definitions, so their columns line up.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

public partial class InventoryTabView : ContentView
{
    public InventoryTabView()
    {
        InitializeComponent();
        // Assigning Content here replaces whatever content InitializeComponent placed in the view,
        // so the coded layout is what appears.
        Content = BuildLayout();
    }

    private View BuildLayout()
    {
        // The rows are actions, header, list, services, engineering and cost summary, in the order
        // used by the Add calls below. The list's Star row takes the remaining height.
        var layout = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 8,
            Padding = 12
        };

        layout.Add(BuildActions(), 0, 0);
        layout.Add(BuildHeader(), 0, 1);
        layout.Add(BuildProductList(), 0, 2);
        // The service and engineering lists share BuildServiceList and differ only in title, row
        // source and the six column binding factories, passed in column order.
        layout.Add(BuildServiceList("Service", new Binding(nameof(InventoryTabViewModel.ServiceRows), BindingMode.OneWay),
            InventoryNameBinding, InventoryUnitBinding, InventoryPriceBinding, InventoryAdjustedBinding, InventoryUsageBinding, InventoryCostBinding), 0, 3);
        layout.Add(BuildServiceList("Engineering", EngineeringRowsBinding(new BindingExtension()),
            EngineeringNameBinding, EngineeringUnitBinding, EngineeringPriceBinding, EngineeringAdjustedBinding, EngineeringUsageBinding, EngineeringCostBinding), 0, 4);
        // The summary label has no caption of its own, so its text comes entirely from the
        // binding.
        var costSummary = new Label();
        costSummary.SetBinding(Label.TextProperty, CostSummaryBinding(new BindingExtension()));
        layout.Add(costSummary, 0, 5);
        return layout;
    }

    private View BuildActions()
    {
        // If no application resource named InverseBoolConverter exists, this is null. The two
        // IsEnabled bindings then carry IsReadOnly through unchanged.
        var inverseBool = GetInverseBoolConverter();

        var receiveButton = new Button { Text = "Receive Chemicals" };
        receiveButton.SetBinding(Button.CommandProperty, nameof(InventoryTabViewModel.ReceiveChemicalsCommand));
        // Receive and Backload are enabled only while IsReadOnly converts to true. The Well
        // Inventory button gets no IsEnabled binding.
        receiveButton.SetBinding(VisualElement.IsEnabledProperty, new Binding(nameof(InventoryTabViewModel.IsReadOnly), converter: inverseBool));

        var backloadButton = new Button { Text = "Backload Chemicals" };
        backloadButton.SetBinding(Button.CommandProperty, nameof(InventoryTabViewModel.BackloadChemicalsCommand));
        backloadButton.SetBinding(VisualElement.IsEnabledProperty, new Binding(nameof(InventoryTabViewModel.IsReadOnly), converter: inverseBool));

        var wellInventoryButton = new Button { Text = "Well Inventory" };
        wellInventoryButton.SetBinding(Button.CommandProperty, nameof(InventoryTabViewModel.OpenWellInventoryCommand));

        return new HorizontalStackLayout
        {
            Spacing = 8,
            Children = { receiveButton, backloadButton, wellInventoryButton }
        };
    }

    private View BuildHeader()
    {
        // The header uses its own fresh column collection with the same ten widths as each product
        // row, so header cells sit over the matching row cells.
        var header = new Grid { ColumnDefinitions = CreateColumns(), ColumnSpacing = 4 };

        // The sort buttons share one command and differ only in the string CommandParameter, which
        // the command receives as is.
        var numberSortButton = new Button { Text = "#", CommandParameter = "RowNumber" };
        numberSortButton.SetBinding(Button.CommandProperty, nameof(InventoryTabViewModel.SortProductsCommand));
        header.Add(numberSortButton, 0, 0);

        var productSortButton = new Button { Text = "Product", CommandParameter = "name" };
        productSortButton.SetBinding(Button.CommandProperty, nameof(InventoryTabViewModel.SortProductsCommand));
        header.Add(productSortButton, 1, 0);

        header.Add(new Label { Text = "Unit", FontAttributes = FontAttributes.Bold }, 2, 0);
        header.Add(new Label { Text = "Price", FontAttributes = FontAttributes.Bold }, 3, 0);
        header.Add(new Label { Text = "Initial", FontAttributes = FontAttributes.Bold }, 4, 0);
        header.Add(new Label { Text = "Received", FontAttributes = FontAttributes.Bold }, 5, 0);
        header.Add(new Label { Text = "Returned", FontAttributes = FontAttributes.Bold }, 6, 0);
        header.Add(new Label { Text = "Adjusted", FontAttributes = FontAttributes.Bold }, 7, 0);
        header.Add(new Label { Text = "Used", FontAttributes = FontAttributes.Bold }, 8, 0);
        header.Add(new Label { Text = "Final", FontAttributes = FontAttributes.Bold }, 9, 0);
        return header;
    }

    private View BuildProductList()
    {
        var productList = new CollectionView { ItemTemplate = BuildProductRowTemplate() };
        // Each element of ProductRows becomes the binding context of one template instance, so the
        // row bindings below use InventoryProductRowVm property names.
        productList.SetBinding(ItemsView.ItemsSourceProperty, nameof(InventoryTabViewModel.ProductRows));
        return productList;
    }

    /// <summary>
    /// The factory runs once per realized row, so each row gets its own grid, labels and entries.
    /// </summary>
    private DataTemplate BuildProductRowTemplate() => new DataTemplate(() =>
    {
        var row = new Grid { ColumnDefinitions = CreateColumns(), ColumnSpacing = 4 };

        var numberLabel = new Label { VerticalOptions = LayoutOptions.Center };
        numberLabel.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.RowNumber));
        row.Add(numberLabel, 0, 0);

        var productLabel = new Label();
        productLabel.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Product));
        // The ID appears as a small second line under the product name, formatted through
        // stringFormat; for Id 42 it reads "ID: 42".
        var idLabel = new Label { FontSize = 10 };
        idLabel.SetBinding(Label.TextProperty, new Binding(nameof(InventoryProductRowVm.Id), stringFormat: "ID: {0}"));
        row.Add(new VerticalStackLayout { Children = { productLabel, idLabel } }, 1, 0);

        var unitLabel = new Label { VerticalOptions = LayoutOptions.Center };
        unitLabel.SetBinding(Label.TextProperty, nameof(InventoryProductRowVm.Unit));
        row.Add(unitLabel, 2, 0);

        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Price)), 3, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Initial)), 4, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Received)), 5, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Returned)), 6, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Adjusted)), 7, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Used)), 8, 0);
        row.Add(CreateAmountEntry(nameof(InventoryProductRowVm.Final)), 9, 0);

        // ClassId carries the row's Id with a "row-" prefix, for example "row-42". This gives each
        // row grid an identifier derived from its data.
        row.SetBinding(Element.ClassIdProperty, new Binding(nameof(InventoryProductRowVm.Id), stringFormat: "row-{0}"));
        return row;
    });

    /// <summary>
    /// A header and a list of service rows. The six bindings are, in column order, name, unit,
    /// price, adjusted, usage and cost; price, adjusted and usage are entries, the rest labels.
    /// </summary>
    private static View BuildServiceList(string title, BindingBase rowsBinding,
        params Func<BindingExtension, BindingBase>[] columns)
    {
        var header = new Grid { ColumnDefinitions = CreateServiceColumns(), ColumnSpacing = 4 };
        // The header always has these six captions, while a row has as many cells as there are
        // column factories.
        string[] captions = [title, "Unit", "Price", "Adjusted", "Usage", "Cost"];
        for (var i = 0; i < captions.Length; i++)
            header.Add(new Label { Text = captions[i], FontAttributes = FontAttributes.Bold }, i, 0);

        var list = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                var row = new Grid { ColumnDefinitions = CreateServiceColumns(), ColumnSpacing = 4 };
                // Each factory receives a new BindingExtension and builds a new binding for every
                // cell, so no binding object is shared between rows.
                for (var i = 0; i < columns.Length; i++)
                {
                    // Columns 2, 3 and 4 (price, adjusted, usage) get numeric-keyboard entries;
                    // columns 0, 1 and 5 get centered labels.
                    View cell = i is 2 or 3 or 4
                        ? new Entry { Keyboard = Keyboard.Numeric }
                        : new Label { VerticalOptions = LayoutOptions.Center };
                    // The target property follows the cell type chosen above, Entry.Text for
                    // entries and Label.Text for labels.
                    cell.SetBinding(cell is Entry ? Entry.TextProperty : Label.TextProperty, columns[i](new BindingExtension()));
                    row.Add(cell, i, 0);
                }
                return row;
            })
        };
        list.SetBinding(ItemsView.ItemsSourceProperty, rowsBinding);
        return new VerticalStackLayout { Children = { header, list } };
    }

    /// <summary>
    /// Two fixed-width units and a 60-unit column share the width. After the 60 units and five
    /// 4-unit gaps, the rest is split into six star units, two of them for the name column. With
    /// 680 available, 600 remain, each star is 100, and the name column gets 200.
    /// </summary>
    private static ColumnDefinitionCollection CreateServiceColumns() => new ColumnDefinitionCollection(
        new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
        new ColumnDefinition(new GridLength(60)),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star));

    /// <summary>
    /// Entry.Text binds two-way by default, so edits in these cells are written back to the bound
    /// row property.
    /// </summary>
    private static Entry CreateAmountEntry(string path)
    {
        var entry = new Entry { Keyboard = Keyboard.Numeric };
        entry.SetBinding(Entry.TextProperty, path);
        return entry;
    }

    /// <summary>
    /// Two columns are fixed at 40 and 60. After those and nine 4-unit gaps, the rest is split into
    /// nine star units, two of them for the product column. With 1036 available, 900 remain, each
    /// star is 100, and the product column gets 200.
    /// </summary>
    private static ColumnDefinitionCollection CreateColumns() => new ColumnDefinitionCollection(
        new ColumnDefinition(new GridLength(40)),
        new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
        new ColumnDefinition(new GridLength(60)),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(GridLength.Star));

    /// <summary>
    /// The lookup goes through Application.Current, so it yields null when there is no current
    /// application, no such key, or a resource that is not an IValueConverter.
    /// </summary>
    private static IValueConverter? GetInverseBoolConverter() =>
        Application.Current?.Resources.TryGetValue("InverseBoolConverter", out var converter) == true
            ? converter as IValueConverter
            : null;
}
