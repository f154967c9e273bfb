/*
 * Builds this tab's sections in code and attaches them to hosts named in the XAML, using
 * converters looked up from application resources. The retention and waste sections each pair a
 * CollectionView with a per-row template. In those templates, editable cells are Entry controls
 * bound two-way and read-only cells are labels. All bindings use bare property paths, so they
 * resolve against whatever BindingContext the view inherits. The waste section shows or hides with
 * the selected section, and its add button's enabled state is driven by the read-only flag.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
    public FenmeRixTabView()
    {
        // This must run first: the hosts used below are fields created from the XAML and are null
        // until then.
        InitializeComponent();

        // The solids rows and totals, the screens, cuttings-retention and waste sections, the completion (displacement)
        // and spacer sections and the filtration add button are built in code.
        var sectionEquals = (IValueConverter)Application.Current!.Resources["TabEqualsConverter"];
        var inverseBool = (IValueConverter)Application.Current.Resources["InvertedBoolConverter"];
        SolidsList.ItemTemplate = CreateSolidsRowTemplate();
        SolidsTotalsHost.Content = CreateSolidsTotalsLabel();
        RetentionHost.Content = CreateRetentionSection();
        SectionHost.Add(CreateScreensSection(sectionEquals, "Screens", inverseBool));
        // The cast lets the totals label be appended under the rows; it holds because
        // CreateWasteSection returns a VerticalStackLayout.
        var waste = (Layout)CreateWasteSection(sectionEquals, "Waste", inverseBool);
        waste.Add(CreateWasteTotalsLabel());
        SectionHost.Add(waste);
        CompletionHost.Content = CreateCompletionSection(sectionEquals, "Completion",
            (IValueConverter)Application.Current.Resources["StringNotEmptyConverter"], inverseBool, CreateDisplacementRowTemplate());
        SpacerHost.Content = CreateSpacerSection();
        FiltrationAddHost.Content = CreateFiltrationAddButton();
    }

    /// <summary>
    /// The rows and the RetentionTotals label are stacked so the totals always sit directly below
    /// the last row.
    /// </summary>
    private View CreateRetentionSection()
    {
        var rows = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                var grid = new Grid { ColumnSpacing = 4 };
                // There are nine equal star columns, one for each cell added below at indexes 0 to
                // 8, so adding a cell means adding a column too.
                for (var column = 0; column < 9; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                }

                // Labels display values without editing, so the row number, oil percent and
                // oil-per-kg cells are display only.
                grid.Add(CreateBoundLabel(nameof(FenmeRixRetentionRowVm.RowNumber)), 0);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.Time)), 1);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.Depth)), 2);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.WetMass)), 3);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.DryMass)), 4);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.OilMl)), 5);
                grid.Add(CreateBoundEntry(nameof(FenmeRixRetentionRowVm.WaterMl)), 6);
                grid.Add(CreateBoundLabel(nameof(FenmeRixRetentionRowVm.OilPercent)), 7);
                grid.Add(CreateBoundLabel(nameof(FenmeRixRetentionRowVm.OilPerKg)), 8);
                return grid;
            })
        };
        rows.SetBinding(ItemsView.ItemsSourceProperty, nameof(FenmeRixTabViewModel.RetentionRows));

        var totals = new Label();
        totals.SetBinding(Label.TextProperty, nameof(FenmeRixTabViewModel.RetentionTotals));

        var section = new VerticalStackLayout { Spacing = 4 };
        section.Add(rows);
        section.Add(totals);
        return section;
    }

    /// <summary>
    /// The section is visible only while the converter, given SelectedSection and sectionParameter,
    /// returns true; the constructor passes "Waste" as the parameter.
    /// </summary>
    private View CreateWasteSection(IValueConverter sectionVisibilityConverter, object sectionParameter, IValueConverter readOnlyConverter)
    {
        var section = new VerticalStackLayout { Spacing = 4 };
        section.SetBinding(IsVisibleProperty, new Binding(
            nameof(FenmeRixTabViewModel.SelectedSection),
            converter: sectionVisibilityConverter,
            converterParameter: sectionParameter));

        var addButton = new Button();
        addButton.SetBinding(Button.CommandProperty, nameof(FenmeRixTabViewModel.AddWasteRowCommand));
        // IsReadOnly reaches IsEnabled only through readOnlyConverter, so the converter decides
        // which read-only state disables adding rows.
        addButton.SetBinding(IsEnabledProperty, new Binding(
            nameof(FenmeRixTabViewModel.IsReadOnly),
            converter: readOnlyConverter));

        var rows = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                var grid = new Grid { ColumnSpacing = 4 };
                // The row number takes its natural width, then the rest splits 1:10. For example,
                // 1100 units of leftover width gives the source entry 100 and the nested template
                // 1000.
                grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
                grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(10, GridUnitType.Star)));

                grid.Add(CreateBoundLabel(nameof(FenmeRixWasteRowVm.RowNumber)), 0);
                grid.Add(CreateBoundEntry(nameof(FenmeRixWasteRowVm.Source)), 1);
                // The handling, facility, volume, density, weight, loads, carrier, costs and ticket entries.
                grid.Add((View)CreateWasteRowTemplate().CreateContent(), 2);
                return grid;
            })
        };
        rows.SetBinding(ItemsView.ItemsSourceProperty, nameof(FenmeRixTabViewModel.WasteRows));

        // The add button is added before the rows, so it stays above the list.
        section.Add(addButton);
        section.Add(rows);
        return section;
    }

    /// <summary>
    /// The TwoWay mode sends the user's typing back to the row property named by path, as well as
    /// showing changes from it.
    /// </summary>
    private static Entry CreateBoundEntry(string path)
    {
        var entry = new Entry();
        entry.SetBinding(InputView.TextProperty, path, BindingMode.TwoWay);
        return entry;
    }

    private static Label CreateBoundLabel(string path)
    {
        // Vertical centering keeps the label text aligned with the taller Entry cells in the same
        // grid row.
        var label = new Label { VerticalTextAlignment = TextAlignment.Center };
        label.SetBinding(Label.TextProperty, path);
        return label;
    }
}
