/*
 * Builds the recap screen entirely in code: a list of per-row recap entries, a Save All button,
 * and two panels for costs and mud tracking, all bound to the page's view model. A single
 * converter compares the view model's selected tab name with each panel's fixed tab name, so at
 * most one panel shows at a time. Each item template lays its labels out in equal-width columns
 * through one shared grid helper. Save All persists every row through the repository from the
 * app's services, optionally refreshes services, and then asks the view model to recompute its
 * metrics.
 */
using System.Globalization;
using App.Client.Maui.Data;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public class RecapPage : ContentPage, IOverlayContentPage
{
    public RecapPage()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        var tabConverter = new SelectedTabConverter();

        var rows = new CollectionView { ItemTemplate = new DataTemplate(CreateRowView) };
        rows.SetBinding(ItemsView.ItemsSourceProperty, nameof(RecapViewModel.Rows));

        var saveAll = new Button { Text = "Save All" };
        saveAll.Clicked += OnSaveAll;

        var costSummary = new Label();
        costSummary.SetBinding(Label.TextProperty, static (RecapViewModel vm) => vm.CostSummaryLine);

        var costGroups = new CollectionView { ItemTemplate = new DataTemplate(CreateCostGroupView) };
        costGroups.SetBinding(ItemsView.ItemsSourceProperty, static (RecapViewModel vm) => vm.CostGroups);

        var costItems = new CollectionView { ItemTemplate = new DataTemplate(CreateCostItemView) };
        costItems.SetBinding(ItemsView.ItemsSourceProperty, static (RecapViewModel vm) => vm.CostItems);

        var costPanel = new VerticalStackLayout { Spacing = 6, Children = { costSummary, costGroups, costItems } };
        costPanel.SetBinding(IsVisibleProperty, static (RecapViewModel vm) => vm.SelectedTab,
            converter: tabConverter, converterParameter: "Costs");

        var mudTracking = new Label();
        mudTracking.SetBinding(Label.TextProperty, static (RecapViewModel vm) => vm.MudTrackingLine);

        var mudPanel = new VerticalStackLayout { Spacing = 6, Children = { mudTracking } };
        mudPanel.SetBinding(IsVisibleProperty, static (RecapViewModel vm) => vm.SelectedTab,
            converter: tabConverter, converterParameter: "Mud");

        Content = new VerticalStackLayout
        {
            Padding = 12,
            Spacing = 8,
            Children = { rows, saveAll, costPanel, mudPanel }
        };
    }

    /// <summary>
    /// Builds the template for one recap row: ten labels, each bound to one RecapRowVm property,
    /// placed in ten equal columns in the order passed.
    /// </summary>
    private static View CreateRowView()
    {
        var yp = new Label();
        yp.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.Yp);
        var apiFiltrate = new Label();
        apiFiltrate.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.ApiFiltrate);
        var ph = new Label();
        ph.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.Ph);
        var dailyCost = new Label();
        dailyCost.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.DailyCost);
        var cumulativeCost = new Label();
        cumulativeCost.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.CumulativeCost);
        var depthDrilled = new Label();
        depthDrilled.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.DepthDrilled);
        var additionBbl = new Label();
        additionBbl.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.AdditionBbl);
        var lossBbl = new Label();
        lossBbl.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.LossBbl);
        var activity = new Label();
        activity.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.Activity);
        var remarks = new Label();
        remarks.SetBinding(Label.TextProperty, static (RecapRowVm r) => r.RecapRemarks);

        return CreateRowGrid(yp, apiFiltrate, ph, dailyCost, cumulativeCost,
            depthDrilled, additionBbl, lossBbl, activity, remarks);
    }

    private static View CreateCostGroupView()
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, static (RecapCostGroupVm g) => g.Label);
        var amount = new Label();
        amount.SetBinding(Label.TextProperty, static (RecapCostGroupVm g) => g.Amount);

        return CreateRowGrid(label, amount);
    }

    private static View CreateCostItemView()
    {
        var category = new Label();
        category.SetBinding(Label.TextProperty, static (RecapCostRowVm c) => c.Category);
        var name = new Label();
        name.SetBinding(Label.TextProperty, static (RecapCostRowVm c) => c.Name);
        var unit = new Label();
        unit.SetBinding(Label.TextProperty, static (RecapCostRowVm c) => c.Unit);
        var totalUsed = new Label();
        totalUsed.SetBinding(Label.TextProperty, static (RecapCostRowVm c) => c.TotalUsed);
        var totalCost = new Label();
        totalCost.SetBinding(Label.TextProperty, static (RecapCostRowVm c) => c.TotalCost);

        return CreateRowGrid(category, name, unit, totalUsed, totalCost);
    }

    /// <summary>
    /// Adds one star-sized column per cell, so every cell gets an equal share of the width: two
    /// cells each take half, five cells each take a fifth.
    /// </summary>
    private static Grid CreateRowGrid(params View[] cells)
    {
        var grid = new Grid { ColumnSpacing = 8 };
        for (var i = 0; i < cells.Length; i++)
        {
            grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            grid.Add(cells[i], i);
        }
        return grid;
    }

    /// <summary>
    /// Forwards the overlay notification to the binding context only when it also implements
    /// IOverlayContentPage; otherwise nothing happens.
    /// </summary>
    public void OnOverlayShown()
    {
        if (BindingContext is IOverlayContentPage vm)
            vm.OnOverlayShown();
    }

    /// <summary>
    /// Persists activity + remarks for every row in one go. Calls back into
    /// the VM to re-derive the read-only cost metrics so the line above the
    /// tabs and the budget panel below it reflect the as-edited state.
    /// </summary>
    private async void OnSaveAll(object? sender, EventArgs e)
    {
        if (BindingContext is not RecapViewModel vm) return;

        // Rows are saved one at a time, in list order, on the main thread. An exception from any
        // row stops the remaining rows, the refresh and the recompute, and is shown in an alert.
        try
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // With no handler yet the services cannot be reached, so the lambda returns
                // without saving any row, and the recompute below still runs.
                if (Handler?.MauiContext?.Services is not { } sp) return;
                var repo = sp.GetRequiredService<IDailyReportRepository>();

                foreach (var row in vm.Rows)
                {
                    await row.PersistAsync(repo);
                }

                // GetService rather than GetRequiredService, so when no orchestrator is registered
                // the refresh is simply skipped.
                var refresh = sp.GetService<IServiceRefreshOrchestrator>();
                if (refresh is not null) await refresh.RefreshAllAsync();
            });
        }
        catch (Exception ex)
        {
            await DisplayAlertAsync("Save All", $"The save could not complete: {ex.Message}", "OK");
            return;
        }

        // Reached only when the main-thread work finished without throwing, because the catch
        // block returns first.
        vm.RecomputeRowMetrics();
    }

    private sealed class SelectedTabConverter : IValueConverter
    {
        /// <summary>
        /// Visibility is true only on an exact ordinal, case-sensitive match: "Costs" against
        /// "Costs" gives true, "costs" gives false. A non-string value counts as null.
        /// </summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => string.Equals(value as string, parameter as string, StringComparison.Ordinal);

        /// <summary>
        /// Turning a panel visible maps back to its tab name; any other value maps back to null.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is true ? parameter : null;
    }
}
