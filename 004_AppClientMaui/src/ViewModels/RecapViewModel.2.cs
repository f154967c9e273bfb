/*
 * Builds a cumulative recap of one well's daily reports and turns it into formatted text rows for
 * the page. When the well id arrives through navigation, the load fetches the well and all its
 * full reports. It merges in the active session's report if that report belongs to the same well.
 * It then asks RecapEngine for a summary, applying the optional filter. The summary is copied into
 * the bound collections, with numbers formatted and nulls shown as StringTable.No. The last
 * summary is kept in _summary, where the trend chart and the three export commands read it. The
 * filter commands rebuild everything by running the same load again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using App.Core.Data;
using App.Client.Maui.Output;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;
using Resources;

namespace App.Client.Maui.ViewModels;

[QueryProperty(nameof(WellIdText), "wellId")]
public partial class RecapViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;
    private readonly ActiveReportSession _session;
    /// <summary>
    /// Holds the summary from the last load that found reports. It is null before any such load and
    /// is reset to null when a load finds no reports. In both cases the exports return without
    /// doing anything and the chart receives no series.
    /// </summary>
    private RecapSummary? _summary;

    public RecapViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IShellOverlayService overlay,
        ActiveReportSession session)
    {
        _wells = wells;
        _reports = reports;
        _overlay = overlay;
        _session = session;
    }

    /// <summary>
    /// Holds the tab labels shown on the page. SelectTab accepts any non-blank text, so SelectedTab
    /// is not checked against this list.
    /// </summary>
    public IReadOnlyList<string> Tabs { get; } =
    [
        StringTable.TabRecapDaily,
        StringTable.TabRecapTrends,
        StringTable.TabRecapMud,
        StringTable.TabRecapCosts,
        StringTable.TabRecapBol,
        StringTable.TabRecapTour,
        StringTable.TabRecapInventory,
        StringTable.TabRecapConc,
        StringTable.TabRecapReportList,
    ];

    /// <summary>
    /// Filled from the "wellId" navigation query. Each new value starts a load, and that load does
    /// nothing unless the text parses as a Guid.
    /// </summary>
    [ObservableProperty]
    public partial string WellIdText { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string SelectedTab { get; set; } = StringTable.TabRecapDaily;

    [ObservableProperty]
    public partial string Title { get; set; } = StringTable.NarrativeDailyReport;

    [ObservableProperty]
    public partial string Subtitle { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string StatusMessage { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string FromDateText { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string ToDateText { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string FromReportText { get; set; } = StringTable.No;

    [ObservableProperty]
    public partial string ToReportText { get; set; } = StringTable.No;

    /// <summary>
    /// The TabSelectAll value acts as the "no interval" choice. BuildFilter turns it into a null
    /// interval.
    /// </summary>
    [ObservableProperty]
    public partial string SelectedInterval { get; set; } = StringTable.TabSelectAll;

    /// <summary>
    /// Rebuilt on each load that finds reports, with TabSelectAll always placed first and followed
    /// by the summary's intervals.
    /// </summary>
    public ObservableCollection<string> IntervalOptions { get; } = [];

    /// <summary>
    /// Changing this property redraws the chart. A load replaces it with the first available metric
    /// when the current one is missing from the new summary.
    /// </summary>
    [ObservableProperty]
    public partial string SelectedTrendMetric { get; set; } = StringTable.L2kFootageDrilled;

    public ObservableCollection<string> TrendMetrics { get; } = [];

    public ObservableCollection<RecapRowVm> Rows { get; } = [];

    public ObservableCollection<RecapCostRowVm> CostItems { get; } = [];

    public ObservableCollection<RecapMudRowVm> MudAdditions { get; } = [];

    public ObservableCollection<RecapMudRowVm> MudLosses { get; } = [];

    public ObservableCollection<RecapIntervalRowVm> IntervalRows { get; } = [];

    public ObservableCollection<RecapCostGroupVm> CostGroups { get; } = [];

    /// <summary>
    /// This line and the two after it are plain properties with a private setter. A load rewrites
    /// them, but they raise no change notification of their own.
    /// </summary>
    public string BolSummaryLine { get; private set; } = StringTable.No;

    public string CostSummaryLine { get; private set; } = StringTable.No;

    public string MudTrackingLine { get; private set; } = StringTable.No;

    public ObservableCollection<RecapBolRowVm> BolRows { get; } = [];

    public ObservableCollection<RecapTourRowVm> TourRows { get; } = [];

    public ObservableCollection<RecapInventoryRowVm> InventoryRecapRows { get; } = [];

    public ObservableCollection<RecapConcentrationRowVm> ConcentrationRecapRows { get; } = [];

    /// <summary>
    /// One drawable instance lives for the whole view model. UpdateTrendChart casts it back to give
    /// it a new series instead of replacing it.
    /// </summary>
    public Microsoft.Maui.Graphics.IDrawable TrendChart { get; } = new RecapTrendChartDrawable();

    partial void OnWellIdTextChanged(string value)
    {
        // The load task is discarded, so the property setter returns without waiting for the data
        // to arrive.
        _ = LoadAsync();
    }

    partial void OnSelectedTrendMetricChanged(string value)
    {
        UpdateTrendChart();
    }

    [RelayCommand]
    private void SelectTab(object? param)
    {
        // The command parameter can be any object. Its text form is used, and a null or blank
        // parameter leaves the current tab unchanged.
        var text = param?.ToString();
        if (!string.IsNullOrWhiteSpace(text))
        {
            SelectedTab = text;
        }
    }

    [RelayCommand]
    private async Task ApplyFilter()
    {
        await LoadAsync();
    }

    [RelayCommand]
    private async Task ClearFilter()
    {
        // All five filter inputs are reset before one reload. As a result, BuildFilter sees no
        // criteria and the recap covers every merged report.
        FromDateText = StringTable.No;
        ToDateText = StringTable.No;
        FromReportText = StringTable.No;
        ToReportText = StringTable.No;
        SelectedInterval = StringTable.TabSelectAll;
        await LoadAsync();
    }

    /// <summary>
    /// Builds a filter from the text boxes. Each box that fails to parse is simply left out. For
    /// example, FromReportText "12", ToReportText "x" and every other box at its default gives a
    /// filter with only FromReportNumber = 12. "12.5" would fail the int parse and be dropped.
    /// Returns null when nothing usable remains.
    /// </summary>
    private RecapFilter? BuildFilter()
    {
        DateOnly? fromDate = DateOnly.TryParse(FromDateText, out var fd) ? fd : null;
        DateOnly? toDate = DateOnly.TryParse(ToDateText, out var td) ? td : null;
        int? fromRpt = int.TryParse(FromReportText, out var fr) ? fr : null;
        int? toRpt = int.TryParse(ToReportText, out var tr) ? tr : null;
        // An empty interval string is treated the same as the select-all choice.
        string? interval = SelectedInterval is StringTable.TabSelectAll or "" ? null : SelectedInterval;

        if (fromDate is null && toDate is null && fromRpt is null && toRpt is null && interval is null)
        {
            return null;
        }

        return new RecapFilter
        {
            FromDate = fromDate,
            ToDate = toDate,
            FromReportNumber = fromRpt,
            ToReportNumber = toRpt,
            Interval = interval,
        };
    }

    private async Task LoadAsync()
    {
        // An unparsable id or an unknown well returns early, and everything shown from the
        // previous load stays in place.
        if (!Guid.TryParse(WellIdText, out var wellId))
        {
            return;
        }

        var well = await _wells.GetAsync(wellId);
        if (well is null)
        {
            return;
        }

        var all = await _reports.ListFullByWellAsync(wellId);
        // The session report is passed to the merge only when its WellId matches. Otherwise null
        // is passed, so a report being edited for another well is never counted here.
        var r = _session.Report;
        var merged = VeldaNex.Core.Export.ActiveReportExportMerge.Merge(
            all,
            r?.WellId == wellId ? r : null);
        // When the merge yields no reports, the summary and every collection are reset so nothing
        // from an earlier load remains on screen or in exports.
        if (merged.Count == 0)
        {
            // With nothing to aggregate, the summary, collections and summary lines are cleared so
            // earlier figures disappear from the page and from exports. The chart is also
            // refreshed so it draws no series.
            Title = StringTable.NarrativeDailyReport;
            Subtitle = StringTable.NoReportsToAggregate;
            Rows.Clear();
            _summary = null;
            CostItems.Clear();
            MudAdditions.Clear();
            MudLosses.Clear();
            IntervalRows.Clear();
            CostGroups.Clear();
            BolRows.Clear();
            TourRows.Clear();
            InventoryRecapRows.Clear();
            ConcentrationRecapRows.Clear();
            TrendMetrics.Clear();
            CostSummaryLine = StringTable.No;
            MudTrackingLine = StringTable.No;
            BolSummaryLine = StringTable.No;
            UpdateTrendChart();
            OnPropertyChanged(StringTable.HasContent);
            OnPropertyChanged(StringTable.IsEmpty);
            OnPropertyChanged(StringTable.HasTrends);
            return;
        }

        // The filter is read at load time, so text edited later has no effect until ApplyFilter
        // runs.
        var filter = BuildFilter();
        _summary = RecapEngine.Build(well, merged, filter);
        var summary = _summary;

        // The title is built by appending the well name to a fixed prefix.
        Title = StringTable.CumulativeRecapTitle + summary.WellName;
        // The subtitle joins the filter description with the report count, total depth drilled (0
        // decimals), total daily cost and final cumulative cost (2 decimals each).
        Subtitle = $"{summary.FilterDescription}{StringTable.DailyReportCount}{summary.ReportCount}{StringTable.TotalDepth}{NumberDisplay.Format(summary.TotalDepthDrilledFt, 0)}{StringTable.TotalCost}{NumberDisplay.Format(summary.TotalDailyCost, 2)}{StringTable.AccumulatedCost}{NumberDisplay.Format(summary.FinalCumulativeCost, 2)}{StringTable.AccumulatedCostSuffix}";

        IntervalOptions.Clear();
        IntervalOptions.Add(StringTable.TabSelectAll);
        // The selected interval is not reset here. A value that is no longer listed stays in
        // SelectedInterval and is still sent to the engine as the filter.
        foreach (var iv in summary.AvailableIntervals)
        {
            IntervalOptions.Add(iv);
        }

        Rows.Clear();
        foreach (var row in summary.Rows)
        {
            // Values with no explicit decimals (MD, TVD, mud weight) use the formatter's default
            // of 3. Missing text fields fall back to StringTable.No.
            Rows.Add(new RecapRowVm
            {
                ReportNumber = row.ReportNumber.ToString(),
                ReportDate = row.ReportDate.ToString(StringTable.IsoDateFormat),
                Interval = row.DrillingInterval ?? StringTable.No,
                MdFt = FormatNullable(row.MdFt),
                TvdFt = FormatNullable(row.TvdFt),
                MudWeight = FormatNullable(row.MudWeightPpg),
                Pv = FormatNullable(row.PlasticViscosityCp, 0),
                Yp = FormatNullable(row.YieldPointLbPer100ft2, 0),
                ApiFiltrate = FormatNullable(row.ApiFiltrateMl, 1),
                Ph = FormatNullable(row.Ph, 1),
                MudType = row.MudType ?? StringTable.No,
                DailyCost = FormatNullable(row.DailyCost, 2),
                CumulativeCost = FormatNullable(row.CumulativeCost, 2),
                DepthDrilled = FormatNullable(row.DepthDrilledFt, 3),
                AdditionBbl = FormatNullable(row.AdditionBbl, 1),
                LossBbl = FormatNullable(row.LossBbl, 1),
                Activity = row.Activity ?? StringTable.No,
                RecapRemarks = row.RecapRemarks ?? StringTable.No,
            });
        }

        CostGroups.Clear();
        var cost = summary.CostSummary;
        // Adds four category totals followed by the grand total. Only the grand total is flagged
        // IsTotal.
        CostGroups.Add(new RecapCostGroupVm { Label = StringTable.AproductCost, Amount = FormatNullable(cost.TotalProductCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = StringTable.OpackageCost, Amount = FormatNullable(cost.TotalPackageCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = StringTable.BserviceCost, Amount = FormatNullable(cost.TotalServiceCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = StringTable.CengineeringCost, Amount = FormatNullable(cost.TotalEngineeringCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = StringTable.COUnitCost, Amount = FormatNullable(cost.GrandTotal, 2), IsTotal = true });
        // The one-line breakdown repeats the four category amounts, but not the grand total.
        CostSummaryLine = $"{StringTable.ForBreakdow}{FormatNullable(cost.TotalProductCost, 2)}{StringTable.OTs}{FormatNullable(cost.TotalPackageCost, 2)}{StringTable.MnTs}{FormatNullable(cost.TotalServiceCost, 2)}{StringTable.QWTs}{FormatNullable(cost.TotalEngineeringCost, 2)}";
        CostItems.Clear();
        foreach (var item in cost.Items)
        {
            CostItems.Add(new RecapCostRowVm
            {
                Category = item.Category,
                Name = item.Name,
                Unit = item.Unit,
                TotalUsed = FormatNullable(item.TotalUsed, 2),
                TotalCost = FormatNullable(item.TotalCost, 2),
            });
        }

        var mud = summary.MudTracking;
        // Mud additions and losses are totalled to 1 decimal, the same precision used for each row
        // below.
        MudTrackingLine = $"{StringTable.AreportTo}{FormatNullable(mud.TotalAdditionsBbl, 1)}{StringTable.PakbRa}{FormatNullable(mud.TotalLossesBbl, 1)}{StringTable.RQ}";
        MudAdditions.Clear();
        foreach (var m in mud.Additions)
        {
            MudAdditions.Add(new RecapMudRowVm { Label = m.Label, Bbl = FormatNullable(m.TotalBbl, 1) });
        }

        MudLosses.Clear();
        foreach (var m in mud.Losses)
        {
            MudLosses.Add(new RecapMudRowVm { Label = m.Label, Bbl = FormatNullable(m.TotalBbl, 1) });
        }

        IntervalRows.Clear();
        foreach (var iv in summary.IntervalSummaries)
        {
            IntervalRows.Add(new RecapIntervalRowVm
            {
                Interval = iv.Interval,
                ReportCount = iv.ReportCount.ToString(),
                DepthDrilled = FormatNullable(iv.TotalDepthDrilledFt, 0),
                TotalCost = FormatNullable(iv.TotalCost, 2),
                StartMd = FormatNullable(iv.StartMdFt, 3),
                EndMd = FormatNullable(iv.EndMdFt, 3),
                AvgMw = FormatNullable(iv.AvgMudWeightPpg, 3),
            });
        }

        // The available metrics come straight from the series in the summary, one entry per
        // series, in the engine's order.
        TrendMetrics.Clear();
        foreach (var series in summary.Trends)
        {
            TrendMetrics.Add(series.Metric);
        }

        // The current metric is kept if it still exists. If there are no series at all, the old
        // selection stays and the chart gets no series.
        if (!TrendMetrics.Contains(SelectedTrendMetric) && TrendMetrics.Count > 0)
        {
            SelectedTrendMetric = TrendMetrics[0];
        }

        // Called unconditionally because the change handler fires only when the selection changes,
        // while the series data is new on every load.
        UpdateTrendChart();

        BolRows.Clear();
        var bol = summary.Bol;
        // The summary line shows leased received, leased returned and non-leased received totals.
        // Non-leased returned appears only in the per-report rows.
        BolSummaryLine = $"{StringTable.ATotalLeasedRecei}{FormatNullable(bol.TotalLeasedReceivedBbl, 1)}{StringTable.BTotalLeasedRetu}{FormatNullable(bol.TotalLeasedReturnedBbl, 1)}{StringTable.CNon}{FormatNullable(bol.TotalNonLeasedReceivedBbl, 1)}{StringTable.RQ}";
        foreach (var row in bol.ByReport)
        {
            BolRows.Add(new RecapBolRowVm
            {
                ReportNumber = row.ReportNumber.ToString(),
                ReportDate = row.ReportDate.ToString(StringTable.IsoDateFormat),
                LeasedReceived = FormatNullable(row.LeasedReceivedBbl, 1),
                LeasedReturned = FormatNullable(row.LeasedReturnedBbl, 1),
                NonLeasedReceived = FormatNullable(row.NonLeasedReceivedBbl, 1),
                NonLeasedReturned = FormatNullable(row.NonLeasedReturnedBbl, 1),
            });
        }

        TourRows.Clear();
        foreach (var t in summary.TourTreatments)
        {
            TourRows.Add(new RecapTourRowVm
            {
                ReportNumber = t.ReportNumber.ToString(),
                ReportDate = t.ReportDate.ToString(StringTable.IsoDateFormat),
                Text = t.Text ?? StringTable.No,
            });
        }

        InventoryRecapRows.Clear();
        foreach (var row in summary.InventoryProducts)
        {
            InventoryRecapRows.Add(new RecapInventoryRowVm
            {
                Product = row.Product,
                Unit = row.Unit,
                TotalUsed = FormatNullable(row.TotalUsed, 2),
                TotalCost = FormatNullable(row.TotalCost, 2),
            });
        }

        ConcentrationRecapRows.Clear();
        foreach (var row in summary.ConcentrationProducts)
        {
            ConcentrationRecapRows.Add(new RecapConcentrationRowVm
            {
                Product = row.Product,
                Unit = row.Unit,
                TotalUsed = FormatNullable(row.TotalUsed, 2),
                FinalConc = FormatNullable(row.FinalConc, 2),
            });
        }

        // These notifications use property names taken from StringTable, so bindings that depend
        // on the collections re-evaluate after they are refilled.
        OnPropertyChanged(StringTable.HasContent);
        OnPropertyChanged(StringTable.IsEmpty);
        OnPropertyChanged(StringTable.HasTrends);
    }

    private void UpdateTrendChart()
    {
        // Looks up the series by exact string match on the metric name. The result is null when no
        // summary exists or no metric matches, and that null is passed on to the drawable.
        var series = _summary?.Trends.FirstOrDefault(s => s.Metric == SelectedTrendMetric);
        ((RecapTrendChartDrawable)TrendChart).SetSeries(series);
        // The notification tells bindings to redraw, because the drawable object itself has not
        // changed.
        OnPropertyChanged(nameof(TrendChart));
    }

    /// <summary>
    /// Returns StringTable.No for a missing value and otherwise formats it. When no precision is
    /// given, 3 decimals are used.
    /// </summary>
    private static string FormatNullable(decimal? value, int decimals = 3)
    {
        if (value == null)
            return StringTable.No;
        return NumberDisplay.Format(value, decimals);
    }

    /// <summary>
    /// The non-nullable overload always formats, so a zero is shown as a number rather than as
    /// StringTable.No.
    /// </summary>
    private static string FormatNullable(decimal value, int decimals = 3)
    {
        return NumberDisplay.Format(value, decimals);
    }

    [RelayCommand]
    private async Task ExportPdf()
    {
        // Exports the summary from the last load, which reflects the filter applied then. Nothing
        // happens until a load has found reports or while no Shell is active.
        if (_summary is null || Shell.Current is null) return;
        var fileName = StringTable.WJ + _summary.WellName + StringTable.ZZdailyrecapPdf;
        // A null path means the save prompt was dismissed, so nothing is written.
        var path = await FileExportHelper.PromptSavePathAsync(fileName, StringTable.PDFRecapExport);
        if (path is null) return;
        try
        {
            ReportPdfExporter.ExportRecap(_summary, path);
            StatusMessage = StringTable.RecapSavedTo + path;
        }
        catch (Exception ex)
        {
            // A failure while writing is shown to the user through StatusMessage instead of being
            // passed up to the command.
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportWord()
    {
        // Works like the PDF export, but writes the Word document through ReportWordExporter.
        if (_summary is null || Shell.Current is null) return;
        var fileName = StringTable.WJ + _summary.WellName + StringTable.ZZdailyrecapDocx;
        var path = await FileExportHelper.PromptSavePathAsync(fileName, StringTable.WordRecapExport);
        if (path is null) return;
        try
        {
            ReportWordExporter.ExportRecapSummary(_summary, path);
            StatusMessage = StringTable.RecapSavedTo + path;
        }
        catch (Exception ex)
        {
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportExcel()
    {
        // Works like the PDF export, but writes the spreadsheet through RecapExcelExporter.
        if (_summary is null || Shell.Current is null) return;
        var fileName = StringTable.WJ + _summary.WellName + StringTable.ZZdailyrecapXlsx;
        var path = await FileExportHelper.PromptSavePathAsync(fileName, StringTable.ExcelRecapExport);
        if (path is null) return;
        try
        {
            RecapExcelExporter.Export(_summary, path);
            StatusMessage = StringTable.RecapSavedTo + path;
        }
        catch (Exception ex)
        {
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task Close()
    {
        // Closes the recap by popping the shell overlay. No state in this view model is reset
        // here.
        await _overlay.PopAsync();
    }
}
