/*
 * Builds the recap screen for one well. When the well id arrives it loads the well and its full
 * reports, adds the in-session report if it belongs to that well, and runs RecapEngine.Build with
 * a filter taken from the text fields. The result's totals and rows are copied into formatted
 * strings in one observable collection per tab. The built summary is cached in _recap, which the
 * trend chart and the three export commands read. Filter commands reload everything, while
 * changing the trend metric only redraws the chart from the cache.
 */
using App.Client.Maui.Output;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Core.Data;
using Microsoft.Maui.Graphics;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;
using System.Collections.ObjectModel;

namespace App.Client.Maui.ViewModels;

[QueryProperty(nameof(WellIdText), "wellId")]
public partial class RecapViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;
    private readonly ActiveReportSession _session;
    /// <summary>
    /// Holds the last built summary. It is null before any load and after a load finds no reports,
    /// which makes the chart get a null series and the exports return early. An unparseable id or a
    /// missing well leaves the previous value in place.
    /// </summary>
    private RecapSummary? _recap;
    /// <summary>
    /// Created once and changed in place through SetSeries. Because TrendChart always returns this
    /// same instance, the PropertyChanged raised in UpdateTrendChart is the only change bindings
    /// see.
    /// </summary>
    private readonly RecapTrendChartDrawable _trendChart = new();

    public IDrawable TrendChart => _trendChart;

    /// <summary>
    /// SelectTab sets SelectedTab to any non-blank text and does not check it against this list.
    /// </summary>
    public IReadOnlyList<string> Tabs { get; } =
        ["Daily", "Cost", "Mud tracking", "Intervals", "Trends", "BOL",
         "Tour treatments", "Inventory recap", "Concentration recap"];

    /// <summary>
    /// Filled from the "wellId" query parameter. Setting it starts LoadAsync through
    /// OnWellIdTextChanged.
    /// </summary>
    [ObservableProperty]
    public partial string WellIdText { get; set; } = "";

    [ObservableProperty]
    public partial string SelectedTab { get; set; } = "Daily";

    [ObservableProperty]
    public partial string Title { get; set; } = "Recap";

    [ObservableProperty]
    public partial string Subtitle { get; set; } = "";

    [ObservableProperty]
    public partial string StatusMessage { get; set; } = "";

    [ObservableProperty]
    public partial string FromDateText { get; set; } = "";

    [ObservableProperty]
    public partial string ToDateText { get; set; } = "";

    [ObservableProperty]
    public partial string FromReportText { get; set; } = "";

    [ObservableProperty]
    public partial string ToReportText { get; set; } = "";

    /// <summary>
    /// "(All intervals)" is a sentinel that ClearFilterAsync, the IntervalOptions rebuild and
    /// BuildFilter all compare as a literal. There it means no interval filter, so every copy must
    /// match.
    /// </summary>
    [ObservableProperty]
    public partial string SelectedInterval { get; set; } = "(All intervals)";

    /// <summary>
    /// After each load this is replaced with the first available metric if the summary has no trend
    /// with this exact name.
    /// </summary>
    [ObservableProperty]
    public partial string SelectedTrendMetric { get; set; } = "Mud weight";

    public ObservableCollection<string> IntervalOptions { get; } = new();
    public ObservableCollection<string> TrendMetrics { get; } = new();

    public ObservableCollection<RecapRowVm> Rows { get; } = new();
    public ObservableCollection<RecapCostRowVm> CostItems { get; } = new();
    public ObservableCollection<RecapMudRowVm> MudAdditions { get; } = new();
    public ObservableCollection<RecapMudRowVm> MudLosses { get; } = new();
    public ObservableCollection<RecapIntervalRowVm> IntervalRows { get; } = new();
    public ObservableCollection<RecapCostGroupVm> CostGroups { get; } = new();
    public ObservableCollection<RecapBolRowVm> BolRows { get; } = new();
    public ObservableCollection<RecapTourRowVm> TourRows { get; } = new();
    public ObservableCollection<RecapInventoryRowVm> InventoryRecapRows { get; } = new();
    public ObservableCollection<RecapConcentrationRowVm> ConcentrationRecapRows { get; } = new();

    /// <summary>
    /// These are plain properties, not generated observables. LoadAsync raises their change
    /// notifications by hand in both the empty branch and at the end.
    /// </summary>
    public string BolSummaryLine { get; private set; } = "";
    public string CostSummaryLine { get; private set; } = "";
    public string MudTrackingLine { get; private set; } = "";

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

    [RelayCommand]
    private void SelectTab(object? parameter)
    {
        // Blank or whitespace results are ignored, so the current tab stays selected.
        var tab = Ui.CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(tab))
            SelectedTab = tab;
    }

    /// <summary>
    /// The returned task is discarded, so the setter does not wait for the load to finish.
    /// </summary>
    partial void OnWellIdTextChanged(string value) => _ = LoadAsync();

    /// <summary>
    /// Redraws from the cached _recap without querying the repositories again.
    /// </summary>
    partial void OnSelectedTrendMetricChanged(string value) => UpdateTrendChart();

    [RelayCommand]
    private async Task ApplyFilterAsync() => await LoadAsync();

    [RelayCommand]
    private async Task ClearFilterAsync()
    {
        // Clearing all five inputs makes BuildFilter return null, so the reload covers every
        // report.
        FromDateText = "";
        ToDateText = "";
        FromReportText = "";
        ToReportText = "";
        SelectedInterval = "(All intervals)";
        await LoadAsync();
    }

    private async Task LoadAsync()
    {
        // Empty or malformed text returns silently, leaving the previous screen contents
        // unchanged.
        if (!Guid.TryParse(WellIdText, out var wellId))
            return;

        var well = await _wells.GetAsync(wellId);
        if (well is null)
            return;

        var dbReports = await _reports.ListFullByWellAsync(wellId);
        var active = _session.Report;
        // The session's active report is passed only when its WellId matches this well; otherwise
        // null is passed.
        var reports = VeldaNex.Core.Export.ActiveReportExportMerge.Merge(
            dbReports,
            active is not null && active.WellId == wellId ? active : null);
        // Empties every tab's rows and summary lines and drops _recap. IntervalOptions and
        // TrendMetrics keep their previous entries in this branch.
        if (reports.Count == 0)
        {
            Title = "Recap";
            Subtitle = "No reports for this well.";
            Rows.Clear();
            _recap = null;
            CostGroups.Clear();
            CostItems.Clear();
            MudAdditions.Clear();
            MudLosses.Clear();
            IntervalRows.Clear();
            BolRows.Clear();
            TourRows.Clear();
            InventoryRecapRows.Clear();
            ConcentrationRecapRows.Clear();
            CostSummaryLine = "";
            MudTrackingLine = "";
            BolSummaryLine = "";
            OnPropertyChanged(nameof(CostSummaryLine));
            OnPropertyChanged(nameof(MudTrackingLine));
            OnPropertyChanged(nameof(BolSummaryLine));
            UpdateTrendChart();
            return;
        }

        // The empty check above runs before filtering. A filter that matches no reports still goes
        // through RecapEngine.Build.
        var filter = BuildFilter();
        _recap = RecapEngine.Build(well, reports, filter);

        Title = $"Recap — {_recap.WellName}";
        Subtitle = $"{_recap.FilterDescription} · {_recap.ReportCount} reports · " +
                   $"{NumberDisplay.Format(_recap.TotalDepthDrilledFt, 0)} ft · " +
                   $"${NumberDisplay.Format(_recap.TotalDailyCost, 2)} cost · " +
                   $"${NumberDisplay.Format(_recap.FinalCumulativeCost, 2)} cum.";

        // Rebuilt after each load with the sentinel first. SelectedInterval is not reset if it is
        // missing from the new list.
        IntervalOptions.Clear();
        IntervalOptions.Add("(All intervals)");
        foreach (var iv in _recap.AvailableIntervals)
            IntervalOptions.Add(iv);

        Rows.Clear();
        foreach (var r in _recap.Rows)
        {
            // Fixed decimal places per column: depths, mud weight and depth drilled use 3; PV and
            // YP use 0; filtrate, pH and volumes use 1; costs use 2. Null text fields become "".
            Rows.Add(new RecapRowVm
            {
                ReportNumber = r.ReportNumber.ToString(),
                ReportDate = r.ReportDate.ToString("d"),
                Interval = r.DrillingInterval ?? "",
                MdFt = F(r.MdFt, 3),
                TvdFt = F(r.TvdFt, 3),
                MudWeight = F(r.MudWeightPpg, 3),
                Pv = F(r.PlasticViscosityCp, 0),
                Yp = F(r.YieldPointLbPer100ft2, 0),
                ApiFiltrate = F(r.ApiFiltrateMl, 1),
                Ph = F(r.Ph, 1),
                MudType = r.MudType ?? "",
                DailyCost = F(r.DailyCost, 2),
                CumulativeCost = F(r.CumulativeCost, 2),
                DepthDrilled = F(r.DepthDrilledFt, 3),
                AdditionBbl = F(r.AdditionBbl, 1),
                LossBbl = F(r.LossBbl, 1),
                Activity = r.Activity ?? "",
                RecapRemarks = r.RecapRemarks ?? "",
            });
        }

        CostGroups.Clear();
        var cs = _recap.CostSummary;
        // Five fixed groups are always added, and only Grand total is flagged IsTotal.
        // CostSummaryLine below lists the four parts without the grand total.
        CostGroups.Add(new RecapCostGroupVm { Label = "Products", Amount = F(cs.TotalProductCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = "Packages", Amount = F(cs.TotalPackageCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = "Services", Amount = F(cs.TotalServiceCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = "Engineering", Amount = F(cs.TotalEngineeringCost, 2) });
        CostGroups.Add(new RecapCostGroupVm { Label = "Grand total", Amount = F(cs.GrandTotal, 2), IsTotal = true });
        CostSummaryLine =
            $"Products ${F(cs.TotalProductCost, 2)} · Packages ${F(cs.TotalPackageCost, 2)} · " +
            $"Services ${F(cs.TotalServiceCost, 2)} · Engineering ${F(cs.TotalEngineeringCost, 2)}";

        CostItems.Clear();
        // One row per item in the engine's cost summary, with usage and cost at two decimals.
        foreach (var ci in cs.Items)
        {
            CostItems.Add(new RecapCostRowVm
            {
                Category = ci.Category,
                Name = ci.Name,
                Unit = ci.Unit,
                TotalUsed = F(ci.TotalUsed, 2),
                TotalCost = F(ci.TotalCost, 2),
            });
        }

        // Additions and losses are shown both as totals in one line and as labelled rows in two
        // separate lists.
        var mt = _recap.MudTracking;
        MudTrackingLine =
            $"Additions {F(mt.TotalAdditionsBbl, 1)} bbl · Losses {F(mt.TotalLossesBbl, 1)} bbl";

        MudAdditions.Clear();
        foreach (var a in mt.Additions)
            MudAdditions.Add(new RecapMudRowVm { Label = a.Label, Bbl = F(a.TotalBbl, 1) });

        MudLosses.Clear();
        foreach (var l in mt.Losses)
            MudLosses.Add(new RecapMudRowVm { Label = l.Label, Bbl = F(l.TotalBbl, 1) });

        IntervalRows.Clear();
        foreach (var iv in _recap.IntervalSummaries)
        {
            IntervalRows.Add(new RecapIntervalRowVm
            {
                Interval = iv.Interval,
                ReportCount = iv.ReportCount.ToString(),
                DepthDrilled = F(iv.TotalDepthDrilledFt, 0),
                TotalCost = F(iv.TotalCost, 2),
                StartMd = F(iv.StartMdFt, 3),
                EndMd = F(iv.EndMdFt, 3),
                AvgMw = F(iv.AvgMudWeightPpg, 3),
            });
        }

        // When the selected metric survives the rebuild, the UpdateTrendChart call below is what
        // loads the new series. When it changes, OnSelectedTrendMetricChanged also redraws.
        TrendMetrics.Clear();
        foreach (var t in _recap.Trends)
            TrendMetrics.Add(t.Metric);
        if (!TrendMetrics.Contains(SelectedTrendMetric) && TrendMetrics.Count > 0)
            SelectedTrendMetric = TrendMetrics[0];
        UpdateTrendChart();

        BolRows.Clear();
        var bol = _recap.Bol;
        // The summary line shows three totals. The per-report rows below also carry non-leased
        // returned volume.
        BolSummaryLine =
            $"Leased recv {F(bol.TotalLeasedReceivedBbl, 1)} bbl · ret {F(bol.TotalLeasedReturnedBbl, 1)} bbl · " +
            $"non-leased recv {F(bol.TotalNonLeasedReceivedBbl, 1)} bbl";
        foreach (var b in bol.ByReport)
        {
            BolRows.Add(new RecapBolRowVm
            {
                ReportNumber = b.ReportNumber.ToString(),
                ReportDate = b.ReportDate.ToString("d"),
                LeasedReceived = F(b.LeasedReceivedBbl, 1),
                LeasedReturned = F(b.LeasedReturnedBbl, 1),
                NonLeasedReceived = F(b.NonLeasedReceivedBbl, 1),
                NonLeasedReturned = F(b.NonLeasedReturnedBbl, 1),
            });
        }

        TourRows.Clear();
        // Tour treatment text is copied as is, with null text shown as "".
        foreach (var t in _recap.TourTreatments)
        {
            TourRows.Add(new RecapTourRowVm
            {
                ReportNumber = t.ReportNumber.ToString(),
                ReportDate = t.ReportDate.ToString("d"),
                Text = t.Text ?? "",
            });
        }

        InventoryRecapRows.Clear();
        foreach (var p in _recap.InventoryProducts)
        {
            InventoryRecapRows.Add(new RecapInventoryRowVm
            {
                Product = p.Product,
                Unit = p.Unit,
                TotalUsed = F(p.TotalUsed, 2),
                TotalCost = F(p.TotalCost, 2),
            });
        }

        ConcentrationRecapRows.Clear();
        foreach (var p in _recap.ConcentrationProducts)
        {
            ConcentrationRecapRows.Add(new RecapConcentrationRowVm
            {
                Product = p.Product,
                Unit = p.Unit,
                TotalUsed = F(p.TotalUsed, 2),
                FinalConc = F(p.FinalConc, 2),
            });
        }

        // Raised only after every collection has been rebuilt, so the three lines update together.
        OnPropertyChanged(nameof(CostSummaryLine));
        OnPropertyChanged(nameof(MudTrackingLine));
        OnPropertyChanged(nameof(BolSummaryLine));
    }

    private void UpdateTrendChart()
    {
        // Matches the metric name exactly. The series is null when nothing has been loaded or no
        // trend has that name, and SetSeries receives that null.
        var series = _recap?.Trends.FirstOrDefault(t => t.Metric == SelectedTrendMetric);
        _trendChart.SetSeries(series);
        OnPropertyChanged(nameof(TrendChart));
    }

    private RecapFilter? BuildFilter()
    {
        // Each field is parsed on its own, and unparseable text counts as absent rather than as an
        // error. For example, FromReportText "abc" gives no lower report bound.
        DateOnly? fromDate = DateOnly.TryParse(FromDateText, out var fd) ? fd : null;
        DateOnly? toDate = DateOnly.TryParse(ToDateText, out var td) ? td : null;
        int? fromReport = int.TryParse(FromReportText, out var fr) ? fr : null;
        int? toReport = int.TryParse(ToReportText, out var tr) ? tr : null;
        var interval = SelectedInterval is "(All intervals)" or "" ? null : SelectedInterval;

        // With all five inputs absent, null is passed to RecapEngine.Build instead of an empty
        // RecapFilter.
        if (fromDate is null && toDate is null && fromReport is null && toReport is null && interval is null)
            return null;

        return new RecapFilter
        {
            FromDate = fromDate,
            ToDate = toDate,
            FromReportNumber = fromReport,
            ToReportNumber = toReport,
            Interval = interval,
        };
    }

    [RelayCommand]
    private async Task ExportPdfAsync()
    {
        // Does nothing until a load has produced a summary and while no Shell is current.
        if (_recap is null || Shell.Current is null)
            return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"Recap-{_recap.WellName}.pdf", "Export PDF", "File name", null);
        // A null path returns without changing StatusMessage.
        if (path is null)
            return;
        try
        {
            // The PDF and Excel exporters receive a null DisplayUnits, while the Word exporter
            // below takes no units argument.
            ReportPdfExporter.ExportRecap(_recap, path, (DisplayUnits?)null);
            StatusMessage = $"Exported {path}";
        }
        catch (Exception ex)
        {
            // Any export exception is caught, and only its message is shown to the user.
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportWordAsync()
    {
        if (_recap is null || Shell.Current is null)
            return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"Recap-{_recap.WellName}.docx", "Export Word", "File name", null);
        if (path is null)
            return;
        try
        {
            // The Word export writes the recap summary from the same cached _recap the screen
            // shows.
            ReportWordExporter.ExportRecapSummary(_recap, path);
            StatusMessage = $"Exported {path}";
        }
        catch (Exception ex)
        {
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportExcelAsync()
    {
        if (_recap is null || Shell.Current is null)
            return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"Recap-{_recap.WellName}.xlsx", "Export Excel", "File name", null);
        if (path is null)
            return;
        try
        {
            // The Excel export is given the cached summary, so its contents match the currently
            // applied filter.
            RecapExcelExporter.Export(_recap, path, (DisplayUnits?)null);
            StatusMessage = $"Exported {path}";
        }
        catch (Exception ex)
        {
            StatusMessage = ex.Message;
        }
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        // Closing only pops the overlay. The cached summary and collections stay as they are.
        await _overlay.PopAsync();
    }

    /// <summary>
    /// Two overloads: the nullable one turns null into "" and otherwise formats like the other. For
    /// example, F(null, 1) gives "", while F(2.5m, 1) goes to NumberDisplay.Format with 1 decimal
    /// place. The default is 3 places.
    /// </summary>
    private static string F(decimal? v, int d = 3) => v is null ? "" : NumberDisplay.Format(v, d);
    private static string F(decimal v, int d = 3) => NumberDisplay.Format(v, d);
}
