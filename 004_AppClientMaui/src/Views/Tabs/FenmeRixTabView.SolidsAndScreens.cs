/*
 * Builds, in code, the tab's solids-control and shaker-screen layouts. Two DataTemplate factories
 * each return a Grid per row item, with cells bound to a row view model. The totals label and the
 * screens section bind to FenmeRixTabViewModel instead, so they must sit where that view model is
 * the BindingContext. The screens section's visibility comes from the caller's converter, applied
 * to SelectedSection with the caller's parameter.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Tabs;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class FenmeRixTabView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// The lambda runs once for each item the owning items view realizes, so every row gets its own
    /// controls. The row's BindingContext must be a FenmeRixSolidsRowVm for these compiled bindings
    /// to resolve.
    /// </summary>
    private static DataTemplate CreateSolidsRowTemplate() => new DataTemplate(() =>
    {
        // There are five weight-1 star columns and a weight-2 comments column. On a 700-unit width
        // (ignoring the 4-unit spacing) the total weight is 7, so each numeric column gets 100 and
        // comments gets 200.
        var grid = new Grid
        {
            ColumnSpacing = 4,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
            },
        };

        var feedGpm = new Entry { Keyboard = Keyboard.Numeric };
        feedGpm.SetBinding(Entry.TextProperty, static (FenmeRixSolidsRowVm row) => row.FeedGpm, BindingMode.TwoWay);

        var dischargeGpm = new Entry { Keyboard = Keyboard.Numeric };
        dischargeGpm.SetBinding(Entry.TextProperty, static (FenmeRixSolidsRowVm row) => row.DischargeGpm, BindingMode.TwoWay);

        var hours = new Entry { Keyboard = Keyboard.Numeric };
        // No mode is passed here, unlike the feed and discharge entries, so Entry.Text's default
        // binding mode applies.
        hours.SetBinding(Entry.TextProperty, static (FenmeRixSolidsRowVm row) => row.Hours);

        // Solids removed and cost are labels, so the user cannot edit them in this row; their text
        // comes only from the row view model.
        var solidsRemoved = new Label { VerticalOptions = LayoutOptions.Center };
        solidsRemoved.SetBinding(Label.TextProperty, static (FenmeRixSolidsRowVm row) => row.SolidsRemovedBbl);

        var cost = new Label { VerticalOptions = LayoutOptions.Center };
        cost.SetBinding(Label.TextProperty, static (FenmeRixSolidsRowVm row) => row.Cost);

        var comments = new Entry();
        comments.SetBinding(Entry.TextProperty, static (FenmeRixSolidsRowVm row) => row.Comments, BindingMode.TwoWay);

        // Each Add places the control in grid row 0 at the given column index, so these indexes
        // must match the ColumnDefinitions above.
        grid.Add(feedGpm, 0);
        grid.Add(dischargeGpm, 1);
        grid.Add(hours, 2);
        grid.Add(solidsRemoved, 3);
        grid.Add(cost, 4);
        grid.Add(comments, 5);
        return grid;
    });

    /// <summary>
    /// This binds to the tab view model rather than a row, so it must sit where the BindingContext
    /// is FenmeRixTabViewModel, not inside a row template.
    /// </summary>
    private static Label CreateSolidsTotalsLabel()
    {
        var totals = new Label { FontAttributes = FontAttributes.Bold };
        totals.SetBinding(Label.TextProperty, static (FenmeRixTabViewModel vm) => vm.SolidsTotals);
        return totals;
    }

    /// <summary>
    /// The section is shown or hidden only through sectionVisibilityConverter, which receives
    /// SelectedSection and sectionParameter. It returns a layout to be placed where
    /// FenmeRixTabViewModel is the BindingContext.
    /// </summary>
    private static View CreateScreensSection(IValueConverter sectionVisibilityConverter, object sectionParameter, IValueConverter inverseBoolConverter)
    {
        var section = new VerticalStackLayout { Spacing = 6 };
        section.SetBinding(VisualElement.IsVisibleProperty, static (FenmeRixTabViewModel vm) => vm.SelectedSection,
            converter: sectionVisibilityConverter, converterParameter: sectionParameter);

        var addRow = new Button { Text = "Add Row", HorizontalOptions = LayoutOptions.Start };
        // The cast to ICommand gives the compiled binding the type that Button.Command expects.
        addRow.SetBinding(Button.CommandProperty, static (FenmeRixTabViewModel vm) => (System.Windows.Input.ICommand)vm.AddScreenRowCommand);
        // The inverse converter turns IsReadOnly true into IsEnabled false, blocking new rows in
        // read-only mode.
        addRow.SetBinding(VisualElement.IsEnabledProperty, static (FenmeRixTabViewModel vm) => vm.IsReadOnly,
            converter: inverseBoolConverter);

        // One template instance is built per section and shared by every screen row.
        var rows = new CollectionView { ItemTemplate = CreateScreenRowTemplate() };
        rows.SetBinding(ItemsView.ItemsSourceProperty, static (FenmeRixTabViewModel vm) => vm.ScreenRows);

        section.Add(addRow);
        section.Add(rows);
        return section;
    }

    private static DataTemplate CreateScreenRowTemplate() => new DataTemplate(() =>
    {
        var grid = new Grid
        {
            ColumnSpacing = 4,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            },
        };

        var rowNumber = new Label { VerticalOptions = LayoutOptions.Center };
        rowNumber.SetBinding(Label.TextProperty, static (FenmeRixScreenRowVm row) => row.RowNumber);

        var shaker = new Entry();
        shaker.SetBinding(Entry.TextProperty, static (FenmeRixScreenRowVm row) => row.Shaker, BindingMode.TwoWay);

        var screen = new Entry();
        screen.SetBinding(Entry.TextProperty, static (FenmeRixScreenRowVm row) => row.Screen, BindingMode.TwoWay);

        var panels = new Entry { Keyboard = Keyboard.Numeric };
        panels.SetBinding(Entry.TextProperty, static (FenmeRixScreenRowVm row) => row.Panels, BindingMode.TwoWay);

        var installed = new Entry();
        installed.SetBinding(Entry.TextProperty, static (FenmeRixScreenRowVm row) => row.Installed, BindingMode.TwoWay);

        var removed = new Entry();
        removed.SetBinding(Entry.TextProperty, static (FenmeRixScreenRowVm row) => row.Removed, BindingMode.TwoWay);

        // Column order here must match the headers and ColumnDefinitions used with this template.
        grid.Add(rowNumber, 0);
        grid.Add(shaker, 1);
        grid.Add(screen, 2);
        grid.Add(panels, 3);
        grid.Add(installed, 4);
        grid.Add(removed, 5);
        return grid;
    });
}
