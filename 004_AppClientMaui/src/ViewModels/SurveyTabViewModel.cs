/*
 * Edits a daily report's survey stations as text rows and keeps a short insight line about them up
 * to date. Load recalculates the report's survey and fills Rows under Suppress(). Typed edits then
 * reach OnOuterPropertyChanged, which tracks hand-entered TVD and calls Refresh. ApplyTo parses
 * the rows back into stations and recalculates the well sheet. The commands add, insert, remove or
 * clear rows, recompute TVD, and import or export CSV, all sharing Rows and the manual-TVD set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;

using App.Client.Maui.Ui;
using App.Client.Maui.Localization;
using App.Core.Data;

namespace App.Client.Maui.ViewModels;

public partial class SurveyTabViewModel : ObservableObject, IReportTab
{
    /// <summary>
    /// Rows whose TVD was typed by hand. The reference comparer keys entries by row instance, so
    /// two rows with identical text stay distinct. RecalculateTvd consults this set only for the
    /// shallowest row.
    /// </summary>
    private readonly HashSet<SurveyRowVm> _surveyRowsWithManualTvd = new(ReferenceEqualityComparer.Instance);
    private readonly ObservableCollection<SurveyRowVm> _rows = new();
    private readonly ILocalizationService _loc;

    public SurveyTabViewModel(ILocalizationService loc)
    {
        _loc = loc;
        _loc.LanguageChanged += OnLanguageChanged;
        // Row edits reach OnOuterPropertyChanged through the recalculator; Suppress() mutes that
        // while rows are filled or updated programmatically.
        _suppress = new LiveRecalc(OnOuterPropertyChanged);
        _suppress.WatchCollection(_rows);
    }

    public void RefreshLocalization() => Refresh();

    private VeldaNex.Core.Entities.DailyReport? _report;

    private readonly LiveRecalc _suppress;

    public ObservableCollection<SurveyRowVm> Rows => _rows;

    [ObservableProperty]
    private string _surveyInsight = string.Empty;

    [ObservableProperty]
    private bool _isReadOnly;

    /// <summary>True while a CSV import runs; the toolbar's row buttons are disabled meanwhile.</summary>
    [ObservableProperty]
    private bool _isBusy;

    /// <summary>
    /// Writes the recalculated survey back into the report before filling rows. Filling runs under
    /// suppression so per-row changes don't each trigger a refresh, and one Refresh follows at the
    /// end.
    /// </summary>
    public void Load(VeldaNex.Core.Entities.DailyReport report, VeldaNex.Core.Entities.Well? well)
    {
        _report = report;
        report.WellSheet ??= new VeldaNex.Core.Entities.WellReportData();
        report.WellSheet.Survey = VeldaNex.Core.Survey.SurveyCalculationEngine.Recalculate(report.WellSheet.Survey);

        using (_suppress.Suppress())
        {
            PopulateRows(report.WellSheet.Survey);
        }

        Refresh();
    }

    private void PopulateRows(IEnumerable<SurveyStation> stations)
    {
        Rows.Clear();
        // Populating starts a fresh manual-TVD set, because the old row instances are gone.
        _surveyRowsWithManualTvd.Clear();
        var rowNumber = 1;
        foreach (var station in stations)
        {
            var row = new SurveyRowVm
            {
                RowNumber = rowNumber++,
                Md = FormatDecimal(station.MdFt),
                Inc = FormatDecimal(station.IncDeg),
                Azi = FormatDecimal(station.AziDeg),
                Tvd = FormatDecimal(station.TvdFt)
            };
            Rows.Add(row);

            // rowNumber is already incremented, so 2 means the first station. Its TVD counts as
            // manual when it differs from MD·cos(inc) by more than 0.5 ft, with a missing
            // inclination taken as 0. For example, MD 1000 at inc 0 expects 1000: a stored TVD of
            // 1000.3 is not manual, while 1002 is.
            if (rowNumber == 2 && station.MdFt.HasValue && station.TvdFt.HasValue
                && Math.Abs(station.TvdFt.Value - (station.MdFt.Value * (decimal)Math.Cos((double)(station.IncDeg ?? 0) * Math.PI / 180.0))) > 0.5m)
            {
                _surveyRowsWithManualTvd.Add(row);
            }
        }
    }

    private void OnLanguageChanged(object? sender, System.EventArgs e)
    {
        RefreshLocalization();
    }

    /// <summary>
    /// Handles child-row property changes.
    /// </summary>
    private void OnOuterPropertyChanged(object? sender, string? propertyName)
    {
        // Read-only mode and senders that aren't survey rows are ignored.
        if (IsReadOnly || sender is not SurveyRowVm listedRow)
        {
            return;
        }

        if (propertyName == nameof(SurveyRowVm.Tvd))
        {
            // Clearing a TVD un-marks the row, and any non-blank TVD marks it manual. Writes made
            // under Suppress() never get here, so TVDs filled in by RecalculateTvd are not marked.
            if (string.IsNullOrWhiteSpace(listedRow.Tvd))
            {
                _surveyRowsWithManualTvd.Remove(listedRow);
            }
            else
            {
                _surveyRowsWithManualTvd.Add(listedRow);
            }
        }
        else if (propertyName != nameof(SurveyRowVm.Md) && propertyName != nameof(SurveyRowVm.Inc) && propertyName != nameof(SurveyRowVm.Azi))
        {
            // Other properties, such as RowNumber being set during renumbering, return without a
            // refresh.
            return;
        }

        Refresh();
    }

    public void ApplyTo(VeldaNex.Core.Entities.DailyReport report)
    {
        report.WellSheet ??= new VeldaNex.Core.Entities.WellReportData();
        while (report.WellSheet.Survey.Count < Rows.Count)
        {
            report.WellSheet.Survey.Add(new SurveyStation());
        }
        while (report.WellSheet.Survey.Count > Rows.Count)
        {
            report.WellSheet.Survey.RemoveAt(report.WellSheet.Survey.Count - 1);
        }

        // Rows whose MD is blank or unparseable are dropped, so the saved survey can hold fewer
        // stations than Rows shows.
        var stations = Rows.Select(row => new SurveyStation
        {
            MdFt = ParseNullableDecimal(row.Md),
            IncDeg = ParseNullableDecimal(row.Inc),
            AziDeg = ParseNullableDecimal(row.Azi),
            TvdFt = ParseNullableDecimal(row.Tvd)
        }).Where(a => a.MdFt != null).ToList();
        report.WellSheet.Survey = VeldaNex.Core.Survey.SurveyCalculationEngine.Recalculate(stations);
        // The well-sheet engines run after the survey is replaced, so they see the new stations.
        VeldaNex.Core.Services.WellSheetEngines.Recalculate(report.WellSheet);
    }

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    [RelayCommand]
    private void AddRow()
    {
        if (IsReadOnly)
        {
            return;
        }
        // Count is read before the add, so with 3 rows the new row gets number 4.
        Rows.Add(new SurveyRowVm { RowNumber = Rows.Count + 1 });
        Refresh();
    }

    [RelayCommand]
    private void RemoveRow(object? parameter)
    {
        if (IsReadOnly)
        {
            return;
        }
        // The toolbar button passes no row and removes the last one.
        var row = CommandArg.Of<SurveyRowVm>(parameter) ?? Rows.LastOrDefault();
        // Ignores a row that is no longer in Rows, for example one already removed.
        if (row is null || !Rows.Contains(row))
        {
            return;
        }
        // The last remaining row is blanked instead of removed, so this command never empties the
        // grid.
        if (Rows.Count <= 1)
        {
            row.Md = string.Empty;
            row.Inc = string.Empty;
            row.Azi = string.Empty;
            row.Tvd = string.Empty;
            Refresh();
            return;
        }
        Rows.Remove(row);
        // Renumbering closes the gap; removing row 2 of 4 turns 3 and 4 into 2 and 3.
        for (var i = 0; i < Rows.Count; i++)
        {
            Rows[i].RowNumber = i + 1;
        }
        Refresh();
    }

    /// <summary>
    /// Inserts a blank row before the given row, or at the top when none is given, and renumbers
    /// the rows.
    /// </summary>
    [RelayCommand]
    private void InsertRow(object? parameter)
    {
        if (IsReadOnly)
        {
            return;
        }
        var row = CommandArg.Of<SurveyRowVm>(parameter);
        // IndexOf returns -1 for a row not in Rows; Math.Max turns that into 0, so the new row
        // goes to the top.
        var index = row is null ? 0 : Math.Max(0, Rows.IndexOf(row));
        Rows.Insert(index, new SurveyRowVm());
        for (var i = 0; i < Rows.Count; i++)
        {
            Rows[i].RowNumber = i + 1;
        }
        Refresh();
    }

    [RelayCommand]
    private void ClearRows()
    {
        if (IsReadOnly)
        {
            return;
        }
        Rows.Clear();
        _surveyRowsWithManualTvd.Clear();
        Refresh();
    }

    [RelayCommand]
    private void RecalculateTvd()
    {
        // Only rows with an MD take part, sorted by MD. OrderBy is stable, so equal depths keep
        // their grid order.
        var ordered = Rows
            .Select(row => new { Row = row, Station = new SurveyStation { MdFt = ParseNullableDecimal(row.Md), IncDeg = ParseNullableDecimal(row.Inc), AziDeg = ParseNullableDecimal(row.Azi), TvdFt = ParseNullableDecimal(row.Tvd) } })
            .Where(x => x.Station.MdFt != null)
            .OrderBy(x => x.Station.MdFt!.Value)
            .ToList();

        // The shallowest station's TVD is cleared unless typed by hand, so the engine receives no
        // TVD for it.
        if (ordered.Count > 0 && !_surveyRowsWithManualTvd.Contains(ordered[0].Row))
        {
            ordered[0].Station.TvdFt = null;
        }

        var stations = VeldaNex.Core.Survey.SurveyCalculationEngine.Recalculate(ordered.Select(x => x.Station).ToList());

        // Apply results back to rows immediately
        using (_suppress.Suppress())
        {
            // The loop is bounded by both lists so index i never overruns either one.
            for (int i = 0; i < stations.Count && i < ordered.Count; i++)
            {
                // A hand-entered TVD on the shallowest row is left as typed.
                if (i == 0 && _surveyRowsWithManualTvd.Contains(ordered[0].Row))
                {
                    continue;
                }
                ordered[i].Row.Tvd = FormatDecimal(stations[i].TvdFt);
            }
        }

        // Only a loaded report is updated; otherwise just the rows change.
        if (_report?.WellSheet != null)
        {
            _report.WellSheet.Survey = stations;
            VeldaNex.Core.Services.WellSheetEngines.Recalculate(_report.WellSheet);
        }

        Refresh();
    }

    private void Refresh()
    {
        // With no rows at all, the insight is just the no-stations message.
        if (Rows.Count == 0)
        {
            SurveyInsight = SurveyTabLocalization.NoStations(_loc);
            return;
        }

        var stations = Rows.Select(row => new SurveyStation
        {
            MdFt = ParseNullableDecimal(row.Md),
            IncDeg = ParseNullableDecimal(row.Inc),
            AziDeg = ParseNullableDecimal(row.Azi),
            TvdFt = ParseNullableDecimal(row.Tvd)
        }).Where(station => station.MdFt.HasValue).ToList();
        var m = VeldaNex.Core.Survey.SurveyCalculationEngine.Analyze(stations);
        var mds = stations.Select(s => s.MdFt!.Value).ToList();
        var incs = stations.Where(s => s.IncDeg.HasValue).Select(s => s.IncDeg!.Value).ToList();

        var insightParts = new List<string>
        {
            SurveyTabLocalization.StationCount(_loc, mds.Count)
        };

        // The pattern is false for a null dogleg, so a missing value adds no warning.
        if (m.MaxDoglegDegPer100Ft is > 3)
        {
            insightParts.Add(SurveyTabLocalization.HighDls(_loc, m.MaxDoglegDegPer100Ft.Value));
        }

        if (incs.Count > 0 && incs.Max() > 45)
        {
            insightParts.Add(SurveyTabLocalization.HighInc(_loc, incs.Max()));
        }

        // Report MD takes precedence, with the well sheet's general MD as fallback. A null limit
        // makes the lifted comparison below false.
        var surveyLimit = _report?.MeasuredDepthFt ?? _report?.WellSheet?.General.MdFt;
        // Flags a survey whose deepest station is under 90% of the limit. With a limit of 10000, a
        // deepest MD of 8500 (below 9000) adds the warning, while 9200 does not.
        if (surveyLimit > 0 && mds.Count > 0 && mds.Max() < (decimal)(surveyLimit * 0.9m))
        {
            insightParts.Add(SurveyTabLocalization.SurveyShort(_loc, mds.Max(), surveyLimit.Value));
        }

        SurveyInsight = string.Join(" ", insightParts);
    }

    /// <summary>
    /// Up to three decimals with no trailing zeros, using the current culture: 12.34567 gives
    /// "12.346" and 1234.5 gives "1234.5". Null gives an empty string.
    /// </summary>
    private static string FormatDecimal(decimal? value) => value?.ToString("0.###") ?? string.Empty;

    private static decimal? ParseNullableDecimal(string value) => DecimalText.Parse(value);

    [RelayCommand]
    private async Task ImportCsv()
    {
        if (Shell.Current is null) return;

        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = global::App.Client.Maui.Services.FilePickerTypes.SurveyCsv,
            PickerTitle = "Select CSV survey file"
        });

        if (result is null) return;

        string content;
        // The busy flag covers only reading the file; parsing and filling the rows happen after it
        // is reset.
        IsBusy = true;
        try
        {
            await using var stream = await result.OpenReadAsync();
            using var reader = new StreamReader(stream);
            content = await reader.ReadToEndAsync();
        }
        finally
        {
            IsBusy = false;
        }
        var stations = VeldaNex.Core.Survey.SurveyCsvImporter.Parse(content);
        // An empty parse result shows an alert and leaves the existing rows untouched.
        if (stations.Count == 0)
        {
            await ShellUi.AlertAsync("Import Results", "No valid survey stations found in the selected file.", "OK");
            return;
        }

        using (_suppress.Suppress())
        {
            // Imported stations replace every row and reset the manual-TVD set. The report itself
            // changes only on a later ApplyTo.
            PopulateRows(stations);
        }
        Refresh();
    }

    [RelayCommand]
    private async Task ExportCsv()
    {
        if (Shell.Current is null) return;

        if (Rows.Count == 0)
        {
            await ShellUi.AlertAsync("Survey Export", "There are no survey rows to export.", "OK");
            return;
        }

        // Only rows with a parseable MD are exported, kept in grid order rather than sorted by
        // depth.
        var validStations = Rows
            .Select(row => new SurveyStation { MdFt = ParseNullableDecimal(row.Md), IncDeg = ParseNullableDecimal(row.Inc), AziDeg = ParseNullableDecimal(row.Azi), TvdFt = ParseNullableDecimal(row.Tvd) })
            .Where(s => s.MdFt != null)
            .ToList();

        if (validStations.Count == 0)
        {
            await ShellUi.AlertAsync("Survey Export", "No valid survey stations to export.", "OK");
            return;
        }

        // The suggested name uses the local time, for example survey_export_20240131_142501.csv.
        var fileName = $"survey_export_{DateTime.Now:yyyyMMdd_HHmmss}.csv";
        var path = await global::App.Client.Maui.Services.FileExportHelper.PromptSavePathAsync(fileName, "Export survey CSV");

        if (string.IsNullOrWhiteSpace(path)) return;

        // The extension check ignores case, so "Data.CSV" is kept as it is.
        if (!path.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
        {
            path += ".csv";
        }

        // WriteAllTextAsync replaces any existing file at the chosen path.
        await System.IO.File.WriteAllTextAsync(path, VeldaNex.Core.Survey.SurveyCsvExporter.ToCsv(validStations));
        await ShellUi.AlertAsync("Survey Export", $"Exported {validStations.Count} stations to:\n{path}", "OK");
    }
}
