/*
 * Compares two wells side by side. InitializeAsync fills the well choices and picks the first two
 * as defaults. Each change of WellA or WellB starts a refresh. The refresh loads both wells and
 * their full report lists, builds a series for each through WellComparisonEngine, and lists them
 * as rows paired by position. It also updates the mud weight chart. _refreshVersion is shared by
 * overlapping refreshes so that only the newest one writes its results. The export command reloads
 * the same data itself and writes it to a user-chosen file.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using App.Client.Maui.Output;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class WellComparisonViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Kept as the concrete type so SetSeries can be called on it, while views bind only to the
    /// IDrawable exposed by MwChart.
    /// </summary>
    private readonly RecapTrendChartDrawable _mwChart = new();
    /// <summary>
    /// Incremented by every refresh; a refresh whose number no longer matches has been overtaken
    /// and stops.
    /// </summary>
    private int _refreshVersion;

    public IDrawable MwChart => _mwChart;

    public ObservableCollection<WellListItem> WellChoices { get; } = new();

    [ObservableProperty]
    private WellListItem? _wellA;

    [ObservableProperty]
    private WellListItem? _wellB;

    public ObservableCollection<WellComparisonRowVm> Rows { get; } = new();

    [ObservableProperty]
    private string _subtitle = "Mud weight and cost per foot by report number";

    public WellComparisonViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IShellOverlayService overlay)
    {
        _wells = wells;
        _reports = reports;
        _overlay = overlay;
    }

    public async Task InitializeAsync()
    {
        WellChoices.Clear();
        var wells = await _wells.ListAsync().ConfigureAwait(true);
        foreach (var w in wells)
            WellChoices.Add(new WellListItem(w.Id, w.Name));

        // Setting these properties fires the change handlers, which start fire-and-forget
        // refreshes. A refresh started while WellB is still null returns at once, and the later
        // refreshes supersede the earlier ones.
        if (WellChoices.Count > 0)
            WellA = WellChoices[0];
        if (WellChoices.Count > 1)
            WellB = WellChoices[1];

        await RefreshAsync();
    }

    partial void OnWellAChanged(WellListItem? value) => _ = RefreshAsync();

    partial void OnWellBChanged(WellListItem? value) => _ = RefreshAsync();

    private async Task RefreshAsync()
    {
        // Rows are cleared before any await, so the list empties at once while new data loads.
        var version = ++_refreshVersion;
        Rows.Clear();
        if (WellA is null || WellB is null)
            return;

        var wellA = await _wells.GetAsync(WellA.Id).ConfigureAwait(true);
        var wellB = await _wells.GetAsync(WellB.Id).ConfigureAwait(true);
        if (wellA is null || wellB is null)
            return;

        var reportsA = await _reports.ListFullByWellAsync(WellA.Id).ConfigureAwait(true);
        var reportsB = await _reports.ListFullByWellAsync(WellB.Id).ConfigureAwait(true);
        // Drops this run if another refresh started during the awaits above, so stale reports
        // never fill the rows.
        if (version != _refreshVersion)
            return;
        var a = WellComparisonEngine.BuildSeries(wellA, reportsA);
        var b = WellComparisonEngine.BuildSeries(wellB, reportsB);

        // Series may differ in length. For example, with 3 points for A and 5 for B there are 5
        // rows, and rows 4 and 5 leave the well A cells blank.
        var n = Math.Max(a.Points.Count, b.Points.Count);
        for (var i = 0; i < n; i++)
        {
            var pa = i < a.Points.Count ? a.Points[i] : null;
            var pb = i < b.Points.Count ? b.Points[i] : null;
            // The number comes from whichever point exists; if neither supplies one, the 1-based
            // position i + 1 is shown.
            var rptNum = pa?.ReportNumber ?? pb?.ReportNumber ?? i + 1;
            Rows.Add(new WellComparisonRowVm
            {
                ReportNumber = rptNum.ToString(),
                WellAMw = F(pa?.MudWeightPpg),
                WellACostPerFt = F(pa?.CostPerFoot, 2),
                WellBMw = F(pb?.MudWeightPpg),
                WellBCostPerFt = F(pb?.CostPerFoot, 2),
            });
        }

        Subtitle = $"{WellA.Name} vs {WellB.Name}";
        UpdateMwChart(a, b);
    }

    private void UpdateMwChart(WellComparisonSeries seriesA, WellComparisonSeries seriesB)
    {
        var trendA = new RecapTrendSeries
        {
            Metric = seriesA.WellName,
            Unit = "ppg",
            Points = seriesA.Points.Select(p => new RecapTrendPoint
            {
                ReportNumber = p.ReportNumber,
                ReportDate = p.ReportDate,
                Value = p.MudWeightPpg,
            }).ToList(),
        };
        _mwChart.SetSeries(trendA);
        // Raises a change notice for MwChart even though the same instance is returned, so bound
        // views can pick up the new series.
        OnPropertyChanged(nameof(MwChart));
    }

    [RelayCommand]
    private async Task ExportExcelAsync()
    {
        // Returns early when either well is unselected or there is no current Shell.
        if (WellA is null || WellB is null || Shell.Current is null)
            return;
        var wellA = await _wells.GetAsync(WellA.Id).ConfigureAwait(true);
        var wellB = await _wells.GetAsync(WellB.Id).ConfigureAwait(true);
        if (wellA is null || wellB is null)
            return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"WellCompare-{wellA.Name}-vs-{wellB.Name}.xlsx",
            "Export comparison",
            "File name");
        if (path is null)
            return;
        // Reports are fetched again here, after a path is chosen, rather than reusing the
        // displayed rows.
        var reportsA = await _reports.ListFullByWellAsync(WellA.Id).ConfigureAwait(true);
        var reportsB = await _reports.ListFullByWellAsync(WellB.Id).ConfigureAwait(true);
        WellComparisonChartExporter.Export(wellA, reportsA, wellB, reportsB, path);
    }

    [RelayCommand]
    private async Task CloseAsync() => await _overlay.PopAsync().ConfigureAwait(true);

    /// <summary>
    /// A missing value shows as an empty cell. Mud weight uses the default 3 decimals and cost per
    /// foot passes 2.
    /// </summary>
    private static string F(decimal? v, int d = 3) => v is null ? "" : NumberDisplay.Format(v, d);
}

/// <summary>
/// One display row holding preformatted strings, with an empty string where a well has no point for
/// that report.
/// </summary>
public sealed class WellComparisonRowVm
{
    public string ReportNumber { get; init; } = "";
    public string WellAMw { get; init; } = "";
    public string WellACostPerFt { get; init; } = "";
    public string WellBMw { get; init; } = "";
    public string WellBCostPerFt { get; init; } = "";
}
