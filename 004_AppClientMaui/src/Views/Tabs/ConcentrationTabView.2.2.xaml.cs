/*
 * Builds the concentration tab entirely in code: a premix section (header, scrollable matrix list
 * and per-row summary) sits above a bordered product list with a three-column caption. Every list
 * binds to properties of ConcentrationTabViewModel through compiled bindings, so the view's
 * BindingContext must be that view model for rows to appear. The tree is built once, in the
 * constructor, and after that only the bindings change what it shows.
 */
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;

public partial class ConcentrationTabView : ContentView
{
    /// <summary>
    /// The whole visual tree exists before any BindingContext is set; the bindings fill it in
    /// later.
    /// </summary>
    public ConcentrationTabView()
    {
        BuildLayout();
    }

    private void BuildLayout()
    {
        var premixHeaderRows = CreateRowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star)
            );

        // Star comes first and Auto second, so the matrix gets whatever height the summary row
        // leaves over.
        var premixBodyRows = CreateRowDefinitionCollection(
            new RowDefinition(GridLength.Star),
            new RowDefinition(GridLength.Auto)
            );

        var premixMatrixCellTemplate = CreatePremixMatrixCellTemplate();

        var premixMatrixView = new CollectionView
        {
            ItemTemplate = premixMatrixCellTemplate,
        };
        // The typed lambda makes this a compiled binding that resolves against the inherited
        // BindingContext.
        premixMatrixView.SetBinding(
            ItemsView.ItemsSourceProperty,
            static (ConcentrationTabViewModel source) => source.PremixMatrixRows
            );

        var premixMatrixSummaryView = new VerticalStackLayout
        {
            Spacing = 2,
        };
        // This binds the same PremixMatrixRows collection as the matrix, rendered through
        // BindableLayout, which creates one template instance per item with no virtualization.
        premixMatrixSummaryView.SetBinding(
            BindableLayout.ItemsSourceProperty,
            static (ConcentrationTabViewModel source) => source.PremixMatrixRows
            );

        BindableLayout.SetItemTemplate(
            premixMatrixSummaryView,
            CreateMatrixSummaryTemplate()
        );

        // Scrolling in both directions lets a wide or tall matrix grow past the grid's 200-by-200
        // minimum without pushing the summary row out of view.
        var premixMatrixScrollView = new ScrollView
        {
            Orientation = ScrollOrientation.Both,
            Content = premixMatrixView,
        };
        // These rows refer to premixBodyRows: the matrix goes in the Star row 0 and the summary in
        // the Auto row 1.
        Grid.SetRow(premixMatrixScrollView, 0);
        Grid.SetRow(premixMatrixSummaryView, 1);

        var premixMatrixGrid = new Grid
        {
            MinimumWidthRequest = 200,
            MinimumHeightRequest = 200,
            RowDefinitions = premixBodyRows,
            Children =
            {
                premixMatrixScrollView,
                premixMatrixSummaryView
            },
        };

        var premixMatrixBorder = new Border
        {
            StrokeThickness = 1,
            Content = premixMatrixGrid,
        };

        // The header title joins two localized strings with a slash between them.
        var premixHeaderGrid = CreateHeaderGrid(
            $"premix_details",
            App.Language.IndigoUi.Default.Matrix + "/" + App.Language.IndigoUi.Default.Cvt,
            CreateButtonSet());

        // The header stays in the Auto row 0 by default, and the bordered matrix takes the Star
        // row 1.
        var premixGrid = new Grid
        {
            RowSpacing = 2,

            RowDefinitions = premixHeaderRows,
            Children =
            {
                premixHeaderGrid,
                premixMatrixBorder.WithRow(1),
            },
        };

        var productCellTemplate = CreateProductCellTemplate();

        var productView = new CollectionView
        {
            ItemTemplate = productCellTemplate,
            MinimumWidthRequest = 200,
            MinimumHeightRequest = 200,
        };
        productView.SetBinding(
            ItemsView.ItemsSourceProperty,
            static (ConcentrationTabViewModel source) => source.ProductRows
            );

        // Product rows scroll only vertically, unlike the premix matrix.
        var scrollView = new ScrollView
        {
            Orientation = ScrollOrientation.Vertical,
            Content = productView,
        };

        var headerRows = CreateRowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star)
            );
        // There are three equal Star columns; the number/product caption spans the first two, and
        // consumption takes the third.
        var productHeader = new Grid
        {
            ColumnDefinitions = CreateColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
                ),
            Children =
            {
                CreateCell($"{App.Language.IndigoUi.Default.NUMBER}/{App.Language.IndigoUi.Default.Title_Product}", GridLength.Auto, GridLength.Auto, 0).WithColumnSpan(2),
                CreateCell($"{App.Language.IndigoUi.Default.Consumption}", GridLength.Auto, GridLength.Auto, 2)
            },
        };

        var gridRows = CreateRowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star)
            );

        // The caption grid has no row set, so it lands in the Auto row 0, and the scrolling
        // product list goes in row 1.
        var productGrid = new Grid
        {
            Padding = new Thickness(4),
            WidthRequest = 200,
            HeightRequest = 200,

            RowDefinitions = headerRows,

            Children =
            {
                productHeader,
                scrollView.WithRow(1),
            },
        };

        var border = new Border
        {
            StrokeThickness = 1,
            Content = productGrid,
        };

        // The premix section takes the Auto row 0, and the product border takes the Star row 1, so
        // the products receive all remaining height.
        Grid root = new Grid
        {
            RowSpacing = 2,

            RowDefinitions = gridRows,

            Children =
            {
                premixGrid,
                border.WithRow(1),
            },
        };

        // Assigning Content here makes the tree live. The bindings then react to the
        // BindingContext this view inherits or is given.
        this.Content = root;
    }
}
