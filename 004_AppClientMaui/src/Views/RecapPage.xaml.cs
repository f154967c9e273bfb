/*
 * Builds the recap screen in code rather than XAML and binds every control to a RecapViewModel
 * supplied through the constructor. The constructor sets the view model as binding context, then
 * stacks a header, filter bar, tab strip and one panel per tab into a single vertical layout. Each
 * panel's visibility is bound to the view model's SelectedTab, so the radio-button tab strip
 * drives which panel shows. Row lists use templates built by factory methods here or in
 * RowTemplates. When the overlay shows the page, it passes a wellId, which is written into the
 * view model's WellIdText.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;
using App.Client.Maui;

namespace App.Client.Maui.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RecapPage : ContentPage, IOverlayContentPage
{
    public RecapPage(RecapViewModel vm)
    {
        // Content is replaced two lines later, so any XAML content that InitializeComponent sets
        // is not what ends up on screen.
        InitializeComponent();
        // The binding context must be set before the layout is built, because BuildTrendsPanel
        // reads BindingContext to subscribe to chart changes; with the order reversed, that
        // subscription would be skipped.
        BindingContext = vm;
        Content = BuildRecapLayout();
    }

    /// <summary>The overlay hands over the wellId that RecapViewModel's QueryProperty names.</summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // WellIdText is left unchanged when there is no query or no "wellId" key; a key whose
        // value is null sets it to an empty string.
        if (BindingContext is RecapViewModel vm && query is not null && query.TryGetValue("wellId", out var wellId))
            vm.WellIdText = wellId?.ToString() ?? "";
        return Task.CompletedTask;
    }

    private View BuildRecapLayout()
    {
        // Every tab panel is added to this one stack, and hidden panels take no space, so only the
        // selected tab's content appears between the tab strip and the buttons bar.
        var layout = new VerticalStackLayout { Spacing = 12, Padding = 16 };
        layout.Children.Add(BuildHeader());
        layout.Children.Add(BuildFilterBar());
        layout.Children.Add(BuildTabStrip());
        layout.Children.Add(TabPanel("Daily", BuildRowsView()));
        layout.Children.Add(BuildCostPanel());
        layout.Children.Add(BuildMudTrackingPanel());
        // Each method group such as CreateIntervalRow becomes the Func<object> that RowList wraps
        // in a DataTemplate.
        layout.Children.Add(TabPanel("Intervals", RowList(Binding.Create(static (RecapViewModel vm) => vm.IntervalRows), new RowTemplates().CreateIntervalRow)));
        layout.Children.Add(BuildTrendsPanel());
        layout.Children.Add(BuildBolPanel());
        layout.Children.Add(TabPanel("Tour treatments", RowList(Binding.Create(static (RecapViewModel vm) => vm.TourRows), new RowTemplates().CreateRemarkRow)));
        // The Inventory and Concentration rows use this page's own factories; the Intervals, Tour
        // treatments and BOL rows use RowTemplates instances.
        layout.Children.Add(TabPanel("Inventory recap", RowList(Binding.Create(static (RecapViewModel vm) => vm.InventoryRecapRows), CreateInventoryRow)));
        layout.Children.Add(TabPanel("Concentration recap", RowList(Binding.Create(static (RecapViewModel vm) => vm.ConcentrationRecapRows), CreateConcentrationRow)));
        layout.Children.Add(BuildButtonsBar());
        return layout;
    }

    /// <summary>Shows a tab's content only while SelectedTab names that tab.</summary>
    private static View TabPanel(string tab, params View[] children)
    {
        // The panel wraps one or more child views, so a tab can hold a summary line, captions and
        // several lists together.
        var panel = new VerticalStackLayout { Spacing = 6 };
        foreach (var child in children)
            panel.Children.Add(child);
        // For example, the "Cost" tab gets the AutomationId "RecapTab:Cost".
        panel.AutomationId = "RecapTab:" + tab;
        // The tab name is the converter parameter and must match the string that the tab strip
        // puts in SelectedTab exactly, or the panel will never show.
        panel.SetBinding(VisualElement.IsVisibleProperty, static (RecapViewModel vm) => vm.SelectedTab,
            converter: new Converters.TabEqualsConverter(), converterParameter: tab);
        return panel;
    }

    private static CollectionView RowList(BindingBase rows, Func<object> template)
    {
        // DataTemplate calls the factory again for each item, so each row gets its own controls
        // and bindings.
        var list = new CollectionView { ItemTemplate = new DataTemplate(template) };
        list.SetBinding(ItemsView.ItemsSourceProperty, rows);
        return list;
    }

    private static Label SummaryLabel(BindingBase line)
    {
        var label = new Label { FontSize = 12 };
        label.SetBinding(Label.TextProperty, line);
        return label;
    }

    /// <summary>
    /// The cost tab shows a summary line, the grouped costs and then the individual items, each
    /// list with its own row factory.
    /// </summary>
    private static View BuildCostPanel() => TabPanel("Cost",
        SummaryLabel(Binding.Create(static (RecapViewModel vm) => vm.CostSummaryLine)),
        RowList(Binding.Create(static (RecapViewModel vm) => vm.CostGroups), CreateHighlightedCostRow),
        RowList(Binding.Create(static (RecapViewModel vm) => vm.CostItems), CreateUsageRow));

    /// <summary>
    /// The Additions and Losses captions are fixed text, each followed by its bound list.
    /// </summary>
    private static View BuildMudTrackingPanel() => TabPanel("Mud tracking",
        SummaryLabel(Binding.Create(static (RecapViewModel vm) => vm.MudTrackingLine)),
        new Label { Text = "Additions", FontAttributes = FontAttributes.Bold },
        RowList(Binding.Create(static (RecapViewModel vm) => vm.MudAdditions), CreateFirstVolumeRow),
        new Label { Text = "Losses", FontAttributes = FontAttributes.Bold },
        RowList(Binding.Create(static (RecapViewModel vm) => vm.MudLosses), CreateSecondVolumeRow));

    private static View BuildBolPanel() => TabPanel("BOL",
        SummaryLabel(Binding.Create(static (RecapViewModel vm) => vm.BolSummaryLine)),
        RowList(Binding.Create(static (RecapViewModel vm) => vm.BolRows), new RowTemplates().CreateFluidRow));

    /// <summary>The metric picker and the chart the view model draws; redrawn whenever it raises TrendChart.</summary>
    private View BuildTrendsPanel()
    {
        // The picker's selection flows back into SelectedTrendMetric through the two-way binding
        // below.
        var metricPicker = new Picker { Title = "Metric" };
        metricPicker.SetBinding(Picker.ItemsSourceProperty, static (RecapViewModel vm) => vm.TrendMetrics);
        metricPicker.SetBinding(Picker.SelectedItemProperty, static (RecapViewModel vm) => vm.SelectedTrendMetric, BindingMode.TwoWay);
        var chart = new GraphicsView { HeightRequest = 260 };
        // The chart draws whatever drawable object the view model exposes as TrendChart.
        chart.SetBinding(GraphicsView.DrawableProperty, static (RecapViewModel vm) => vm.TrendChart);
        if (BindingContext is RecapViewModel vm)
        {
            // The handler is attached once, when the page is built, and stays on the view model
            // for as long as the view model keeps it.
            vm.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(RecapViewModel.TrendChart))
                    chart.Invalidate();
            };
        }
        return TabPanel("Trends", metricPicker, chart);
    }

    /// <summary>Inventory recap row, as the first commit's RecapPage.xaml template "RecapRow" lays it out.</summary>
    private static object CreateInventoryRow()
    {
        // There are four columns: the product takes the remaining width, the unit gets 48 units,
        // and the used and cost columns get 72 units each.
        var grid = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(48), new ColumnDefinition(72), new ColumnDefinition(72) }, Padding = new Thickness(4, 3) };
        var product = new Label { FontSize = 11 };
        product.SetBinding(Label.TextProperty, static (RecapInventoryRowVm row) => row.Product);
        var unit = new Label { FontSize = 11 };
        unit.SetBinding(Label.TextProperty, static (RecapInventoryRowVm row) => row.Unit);
        var totalUsed = new Label { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
        totalUsed.SetBinding(Label.TextProperty, static (RecapInventoryRowVm row) => row.TotalUsed);
        // This is a UnitLabel with IsMoney set, and it is given its value through BaseTextProperty
        // rather than Text.
        var totalCost = new global::App.Client.Maui.Controls.UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, IsMoney = true };
        // TotalCost feeds BaseText, which the UnitLabel displays under its money setting.
        totalCost.SetBinding(global::App.Client.Maui.Controls.UnitLabel.BaseTextProperty, static (RecapInventoryRowVm row) => row.TotalCost);
        grid.Add(product, 0);
        grid.Add(unit, 1);
        grid.Add(totalUsed, 2);
        grid.Add(totalCost, 3);
        return grid;
    }

    /// <summary>Concentration recap row, as the first commit's RecapPage.xaml template "AmendmentRow" lays it out.</summary>
    private static object CreateConcentrationRow()
    {
        // The columns match the inventory row, so both recap tabs line up the same way.
        var grid = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(48), new ColumnDefinition(72), new ColumnDefinition(72) }, Padding = new Thickness(4, 3) };
        var product = new Label { FontSize = 11 };
        product.SetBinding(Label.TextProperty, static (RecapConcentrationRowVm row) => row.Product);
        var unit = new Label { FontSize = 11 };
        unit.SetBinding(Label.TextProperty, static (RecapConcentrationRowVm row) => row.Unit);
        var totalUsed = new Label { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
        totalUsed.SetBinding(Label.TextProperty, static (RecapConcentrationRowVm row) => row.TotalUsed);
        // The final concentration column is a UnitLabel whose Quantity is "Product concentration",
        // rather than a money label.
        var finalConc = new global::App.Client.Maui.Controls.UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, Quantity = "Product concentration" };
        finalConc.SetBinding(global::App.Client.Maui.Controls.UnitLabel.BaseTextProperty, static (RecapConcentrationRowVm row) => row.FinalConc);
        grid.Add(product, 0);
        grid.Add(unit, 1);
        grid.Add(totalUsed, 2);
        grid.Add(finalConc, 3);
        return grid;
    }

    /// <summary>Status line and the buttons bar: the exports and OK, which closes the page.</summary>
    private static View BuildButtonsBar()
    {
        var statusLabel = new Label();
        statusLabel.SetBinding(Label.TextProperty, static (RecapViewModel vm) => vm.StatusMessage);
        var excelButton = new Button { Text = "Excel" };
        // The cast gives each binding expression the ICommand type that Button.CommandProperty
        // holds.
        excelButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.ExportExcelCommand);
        var pdfButton = new Button { Text = "PDF" };
        pdfButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.ExportPdfCommand);
        var wordButton = new Button { Text = "Word" };
        wordButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.ExportWordCommand);
        var okButton = new Button { Text = "OK" };
        // OK is bound to CloseCommand like the exports; the page itself has no close logic.
        okButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.CloseCommand);
        // The status message sits above the row of four buttons.
        return new VerticalStackLayout { statusLabel, new HorizontalStackLayout { Spacing = 8, Children = { excelButton, pdfButton, wordButton, okButton } } };
    }

    private static View BuildHeader()
    {
        // The title and subtitle are read-only labels bound one way to the view model.
        var titleLabel = new Label { FontSize = 22, FontAttributes = FontAttributes.Bold };
        titleLabel.SetBinding(Label.TextProperty, static (RecapViewModel vm) => vm.Title);

        var subtitleLabel = new Label { FontSize = 14 };
        subtitleLabel.SetBinding(Label.TextProperty, static (RecapViewModel vm) => vm.Subtitle);

        return new VerticalStackLayout { Spacing = 2, Children = { titleLabel, subtitleLabel } };
    }

    private static View BuildFilterBar()
    {
        var fromDateEntry = new Entry { Placeholder = "From date" };
        // The date and report range fields are free-text entries bound to the view model's string
        // properties; this page does no parsing.
        fromDateEntry.SetBinding(Entry.TextProperty, static (RecapViewModel vm) => vm.FromDateText);

        var toDateEntry = new Entry { Placeholder = "To date" };
        toDateEntry.SetBinding(Entry.TextProperty, static (RecapViewModel vm) => vm.ToDateText);

        var intervalPicker = new Picker { Title = "Interval" };
        intervalPicker.SetBinding(Picker.ItemsSourceProperty, static (RecapViewModel vm) => vm.IntervalOptions);
        // The interval choices come from IntervalOptions, and the chosen one is bound to
        // SelectedInterval.
        intervalPicker.SetBinding(Picker.SelectedItemProperty, static (RecapViewModel vm) => vm.SelectedInterval);

        var applyButton = new Button { Text = "Apply" };
        // Apply and Clear only invoke view model commands; filtering happens in the view model.
        applyButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.ApplyFilterCommand);

        var clearButton = new Button { Text = "Clear" };
        clearButton.SetBinding(Button.CommandProperty, static (RecapViewModel vm) => (System.Windows.Input.ICommand)vm.ClearFilterCommand);

        var fromReportEntry = new Entry { Placeholder = "From report" };
        fromReportEntry.SetBinding(Entry.TextProperty, static (RecapViewModel vm) => vm.FromReportText);

        var toReportEntry = new Entry { Placeholder = "To report" };
        toReportEntry.SetBinding(Entry.TextProperty, static (RecapViewModel vm) => vm.ToReportText);

        // FlexWrap.Wrap moves the filter controls onto further lines when the width is too small
        // to fit all seven on one.
        return new FlexLayout
        {
            Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap,
            Children =
            {
                fromDateEntry,
                toDateEntry,
                intervalPicker,
                applyButton,
                clearButton,
                fromReportEntry,
                toReportEntry
            }
        };
    }

    private static View BuildTabStrip()
    {
        var tabStrip = new HorizontalStackLayout { Spacing = 8 };
        // The shared group name on the container makes the generated radio buttons act as one
        // group, so only one tab can be checked at a time.
        RadioButtonGroup.SetGroupName(tabStrip, "RecapTabs");
        tabStrip.SetBinding(BindableLayout.ItemsSourceProperty, static (RecapViewModel vm) => vm.Tabs);
        // The two-way binding writes the checked button's Value into SelectedTab, and a
        // SelectedTab change made by the view model checks the matching button.
        tabStrip.SetBinding(RadioButtonGroup.SelectedValueProperty, static (RecapViewModel vm) => vm.SelectedTab, BindingMode.TwoWay);

        BindableLayout.SetItemTemplate(tabStrip, new DataTemplate(() =>
        {
            var tabButton = new RadioButton();
            // Each tab string from Tabs is used as the button's value, label, AutomationId and
            // screen-reader description. For example, checking "Trends" sets SelectedTab to
            // "Trends", which shows the panel built with that name.
            tabButton.SetBinding(RadioButton.ValueProperty, ".");
            tabButton.SetBinding(RadioButton.ContentProperty, ".");
            tabButton.SetBinding(VisualElement.AutomationIdProperty, ".");
            tabButton.SetBinding(SemanticProperties.DescriptionProperty, ".");
            return tabButton;
        }));

        return tabStrip;
    }

    private static View BuildRowsView()
    {
        var rowsView = new CollectionView();
        rowsView.SetBinding(ItemsView.ItemsSourceProperty, static (RecapViewModel vm) => vm.Rows);

        rowsView.ItemTemplate = new DataTemplate(() =>
        {
            var rowGrid = new Grid { ColumnSpacing = 8, Padding = new Thickness(0, 4) };
            // Seven equal star-width columns, one for each field bound below, in the order listed.
            for (var column = 0; column < 7; column++)
            {
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            }

            var reportNumberLabel = new Label();
            reportNumberLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.ReportNumber);
            // Every field goes in row 0, so each report is a single line of the list.
            rowGrid.Add(reportNumberLabel, 0, 0);

            var reportDateLabel = new Label();
            reportDateLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.ReportDate);
            rowGrid.Add(reportDateLabel, 1, 0);

            var intervalLabel = new Label();
            intervalLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.Interval);
            rowGrid.Add(intervalLabel, 2, 0);

            var mdLabel = new Label();
            // The MD and TVD columns are bound to MdFt and TvdFt as the row view model provides
            // them.
            mdLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.MdFt);
            rowGrid.Add(mdLabel, 3, 0);

            var tvdLabel = new Label();
            tvdLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.TvdFt);
            rowGrid.Add(tvdLabel, 4, 0);

            var mudWeightLabel = new Label();
            mudWeightLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.MudWeight);
            rowGrid.Add(mudWeightLabel, 5, 0);

            var pvLabel = new Label();
            pvLabel.SetBinding(Label.TextProperty, static (RecapRowVm row) => row.Pv);
            // PV fills the last column (index 6), which matches the seven-column count above.
            rowGrid.Add(pvLabel, 6, 0);

            return rowGrid;
        });

        return rowsView;
    }
}
