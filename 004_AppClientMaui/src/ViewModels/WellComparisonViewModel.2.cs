/*
 * Compares two wells side by side: it loads the well list, picks the first two wells as defaults,
 * and rebuilds the comparison whenever either selection changes. Each comparison run fetches both
 * wells and their full reports, turns them into per-report series with WellComparisonEngine, fills
 * Rows with mud weight and cost-per-foot values, and feeds a series to the shared trend chart. A
 * version counter lets only the newest run publish results. A separate command re-reads the data
 * and writes it to a user-chosen Excel file.
 */
using System.Collections.ObjectModel;
using App.Core.Data;
using App.Client.Maui.Output;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldaNex.Core;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// M12 — two-well comparison. Chart via existing <see cref="RecapTrendChartDrawable"/> (flat Maui graphics).
/// </summary>
public partial class WellComparisonViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly App.Client.Maui.Services.IShellOverlayService _overlay;
    /// <summary>
    /// One drawable instance lives for the view model's lifetime; each comparison replaces its
    /// series instead of creating a new chart.
    /// </summary>
    private readonly RecapTrendChartDrawable _mwChart = new();
    /// <summary>
    /// Incremented at the start of every comparison run; a run that finds a different value after
    /// its awaits discards its results.
    /// </summary>
    private int _compareVersion;

    [ObservablePropertyAttribute]
    private App.Core.Data.WellListItem? wellA;

    [ObservablePropertyAttribute]
    private App.Core.Data.WellListItem? wellB;

    [ObservablePropertyAttribute]
    private string subtitle = "-";

    /// <summary>Mud weight trend plot.</summary>
    public IDrawable MwChart => _mwChart;

    public ObservableCollection<App.Core.Data.WellListItem> WellChoices { get; } = [];
    public ObservableCollection<WellComparisonRowVm> Rows { get; } = [];

    public WellComparisonViewModel(IWellRepository wells, IReportRepository reports, App.Client.Maui.Services.IShellOverlayService overlay)
    {
        _wells = wells;
        _reports = reports;
        _overlay = overlay;
    }

    /// <summary>Loads well list and defaults.</summary>
    public async Task InitializeAsync()
    {
        WellChoices.Clear();
        var wells = await _wells.ListAsync();
        foreach (var w in wells)
        {
            WellChoices.Add(new App.Core.Data.WellListItem(w.Id, w.Name));
        }

        if (WellChoices.Count > 0)
        {
            WellA = WellChoices[0];
        }

        // With only one well, WellB stays null and the comparison returns with empty rows.
        if (WellChoices.Count > 1)
        {
            WellB = WellChoices[1];
        }

        // Assigning WellA and WellB above already started runs through the change handlers; this
        // run bumps the version again, so those earlier runs stop at the version check.
        await RunCompareAsync();
    }

    partial void OnWellAChanged(App.Core.Data.WellListItem? value)
    {
        _ = RunCompareAsync();
    }

    partial void OnWellBChanged(App.Core.Data.WellListItem? value)
    {
        _ = RunCompareAsync();
    }

    private async Task RunCompareAsync()
    {
        var version = ++_compareVersion;
        // Rows are cleared before any await, so the grid empties immediately even when the run
        // later exits early.
        Rows.Clear();
        if (WellA is null || WellB is null)
        {
            return;
        }

        var wA = await _wells.GetAsync(WellA.Id);
        var wB = await _wells.GetAsync(WellB.Id);
        if (wA is null || wB is null)
        {
            return;
        }

        var repsA = await _reports.ListFullByWellAsync(WellA.Id);
        var repsB = await _reports.ListFullByWellAsync(WellB.Id);
        // Checked only after every repository call, so a slower earlier run cannot append rows
        // after a newer selection.
        if (version != _compareVersion)
        {
            return;
        }

        var cA = WellComparisonEngine.BuildSeries(wA, repsA);
        var cB = WellComparisonEngine.BuildSeries(wB, repsB);

        // Rows are padded to the longer series: with 3 points for A and 5 for B, rows 4 and 5 show
        // "-" in both A columns.
        var maxDays = Math.Max(cA.Points.Count, cB.Points.Count);
        for (var i = 0; i < maxDays; i++)
        {
            var a = i < cA.Points.Count ? cA.Points[i] : null;
            var b = i < cB.Points.Count ? cB.Points[i] : null;
            Rows.Add(new WellComparisonRowVm
            {
                ReportNumber = (a?.ReportNumber ?? b?.ReportNumber ?? i + 1).ToString(),
                WellAMw = FormatNullable(a?.MudWeightPpg, 3),
                WellACostPerFt = FormatNullable(a?.CostPerFoot, 2),
                WellBMw = FormatNullable(b?.MudWeightPpg, 3),
                WellBCostPerFt = FormatNullable(b?.CostPerFoot, 2),
            });
        }

        Subtitle = $"{WellA.Name} vs {WellB.Name}";
        ApplyMwCharts(cA, cB);
    }

    private void ApplyMwCharts(WellComparisonSeries c, WellComparisonSeries d)
    {
        // Copies the first series' points into the chart's point type, mapping mud weight to the
        // plotted value.
        var pointsA = c.Points.Select(p => new RecapTrendPoint
        {
            ReportNumber = p.ReportNumber,
            ReportDate = p.ReportDate,
            Value = p.MudWeightPpg,
        }).ToList();

        _mwChart.SetSeries(new RecapTrendSeries
        {
            Metric = c.WellName,
            Unit = "ppg",
            Points = pointsA,
        });

        // Raised explicitly because the property returns the same drawable object, so the view
        // needs a signal to redraw.
        OnPropertyChanged(nameof(MwChart));
    }

    private static string FormatNullable(decimal? value, int decimals = 3)
    {
        // Missing values show as "-", matching the subtitle default.
        return value is null ? "-" : NumberDisplay.Format(value, decimals);
    }

    [RelayCommand]
    private async Task ExportExcelAsync()
    {
        if (WellA is null || WellB is null || Shell.Current is null)
        {
            return;
        }

        var wA = await _wells.GetAsync(WellA.Id);
        var wB = await _wells.GetAsync(WellB.Id);
        if (wA is null || wB is null)
        {
            return;
        }

        // Suggests a file name built from both well names; a null path means the user cancelled
        // and nothing is written.
        var path = await FileExportHelper.PromptSavePathAsync($"{wA!.Name}-vs-{wB!.Name}-comparison.xlsx", "Report.xlsx");

        if (path is not null)
        {
            var repsA = await _reports.ListFullByWellAsync(WellA.Id);
            var repsB = await _reports.ListFullByWellAsync(WellB.Id);
            WellComparisonChartExporter.Export(wA!, repsA, wB!, repsB, path);
        }
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        await _overlay.PopAsync();
    }

}
