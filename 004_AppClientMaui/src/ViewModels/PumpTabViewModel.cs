/*
 * Keeps a daily report's pump data and editable string rows in step: a fixed nine-row matrix with
 * one cell per pump for up to four pumps, a solids-equipment list and a time-distribution list.
 * Load and ApplyTo capture the report's PumpReportData in _pump, which every later command edits.
 * Bind rebuilds all rows from the model, and ReadTo parses the row text back into it. Edits in the
 * watched collections run OnLiveEdit, which reads the rows back, recalculates with
 * PumpTotalsEngine and refreshes only the computed cells and totals. Bind and
 * UpdateCalculatedFields run inside _live.Suppress() scopes while they rewrite rows.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Localization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using App.Core.Data;

namespace App.Client.Maui.ViewModels;

/// <summary>Pump tab — UI draft + live recalc (logic in engines).</summary>
public partial class PumpTabViewModel : ObservableObject, global::App.Core.Data.IReportTab
{
    private readonly ILocalizationService _loc;
    /// <summary>
    /// Null until Load or ApplyTo runs, and every editing path returns early while it is null.
    /// </summary>
    private PumpReportData? _pump;
    private readonly LiveRecalc _live;

    public PumpTabViewModel(ILocalizationService loc)
    {
        _loc = loc;
        // Saves pending text, unless read-only, and then rebuilds every row so labels, On/Off
        // options and insight text come out in the new language.
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        _live = new LiveRecalc((s, p) => OnLiveEdit(s, p));
        // Both collections are watched while still empty, before Bind fills them.
        _live.WatchCollection(PumpMatrixRows);
        _live.WatchCollection(SolidsRows);
    }

    /// <summary>
    /// Edits to calculated matrix rows are ignored, as are solids edits to any property but Hours,
    /// so typing in Screen, Underflow, Overflow or ScreensRemaining triggers no recalculation.
    /// </summary>
    private void OnLiveEdit(object sender, string property)
    {
        if (IsReadOnly || _pump is null)
            return;
        if (sender is PumpMatrixRowVm { IsCalcRow: true })
            return;
        if (sender is SolidsEquipmentRowVm && property != nameof(SolidsEquipmentRowVm.Hours))
            return;

        ReadTo(_pump);
        PumpTotalsEngine.Recalculate(_pump, preserveReportedTotalWhenNoPumps: true);
        // Only the DisplacementBblPerStroke and RateGpm rows are rewritten, so text in the input
        // rows stays exactly as typed.
        foreach (var row in PumpMatrixRows.Where(r => r.IsCalcRow))
            for (var i = 0; i < 4 && i < _pump.Pumps.Count; i++)
                SetMatrixCell(row, i, GetPumpDisplayValue(_pump.Pumps[i], row.RowKey));
        TotalRateGpm = F(_pump.TotalRateGpm);
        InsightText = PumpTabLocalization.FormatInsight(_loc, _pump);
        // Rows and model entries are paired by index, and any extra entries on either side are
        // skipped.
        for (var i = 0; i < SolidsRows.Count && i < _pump.SolidsEquipment.Count; i++)
            SolidsRows[i].CumulativeHours = F(SolidsControlEngine.DisplayCumulativeHours(_pump.SolidsEquipment[i]));
    }

    /// <summary>
    /// Holds one row per MatrixDefs entry, in that order, with cells P1 to P4 for pump columns 0 to
    /// 3.
    /// </summary>
    public ObservableCollection<PumpMatrixRowVm> PumpMatrixRows { get; } = [];
    public ObservableCollection<SolidsEquipmentRowVm> SolidsRows { get; } = [];
    public ObservableCollection<TimeDistributionRowVm> TimeRows { get; } = [];

    [ObservableProperty]
    private string _totalRateGpm = "";

    [ObservableProperty]
    private string _pumpPressurePsi = "";

    [ObservableProperty]
    private string _insightText = "";

    public void Load(DailyReport report, Well? well)
    {
        // Creates the pump section when the report has none, so later code can assume _pump is
        // set.
        report.Pump ??= new PumpReportData();
        _pump = report.Pump;
        // Normalizing comes before Recalculate and Bind, because both walk the Pumps,
        // SolidsEquipment and TimeDistribution lists.
        PumpReportDataNormalizer.EnsureStructure(_pump);
        PumpTotalsEngine.Recalculate(report.Pump, preserveReportedTotalWhenNoPumps: true);
        // The using scope lasts to the end of the method, so it covers the whole of Bind.
        using var _ = _live.Suppress();
        Bind(report.Pump);
    }

    /// <summary>
    /// Runs in the opposite direction from Load: row text is parsed into the report first, then
    /// normalized and recalculated, and only the computed fields are refreshed, without rebuilding
    /// any rows.
    /// </summary>
    public void ApplyTo(DailyReport report)
    {
        report.Pump ??= new PumpReportData();
        _pump = report.Pump;
        ReadTo(report.Pump);
        PumpReportDataNormalizer.EnsureStructure(report.Pump);
        PumpTotalsEngine.Recalculate(report.Pump, preserveReportedTotalWhenNoPumps: true);
        UpdateCalculatedFields(report.Pump);
    }

    [RelayCommand]
    private async Task RecalculateAsync()
    {
        if (_pump is null)
            return;
        // Commits the focused entry, then yields once so queued work can run before ReadTo reads
        // the rows.
        global::App.Client.Maui.Controls.SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        ReadTo(_pump);
        // Only this explicit command recalculates with preserveReportedTotalWhenNoPumps: false. Load, ApplyTo and live
        // edits all pass true.
        PumpTotalsEngine.Recalculate(_pump, preserveReportedTotalWhenNoPumps: false);
        UpdateCalculatedFields(_pump);
    }

    public void RefreshLocalization()
    {
        if (_pump is null)
            return;
        // A read-only tab skips ReadTo, so its displayed text is never written back into the
        // model.
        if (!IsReadOnly)
            ReadTo(_pump);
        using var _ = _live.Suppress();
        Bind(_pump);
    }

    /// <summary>
    /// Unlike the live-edit path, this also rewrites Hours and ScreensRemaining from the model in
    /// their formatted form.
    /// </summary>
    private void UpdateCalculatedFields(PumpReportData pump)
    {
        using var _ = _live.Suppress();
        foreach (var row in PumpMatrixRows.Where(r => r.IsCalcRow))
            for (var i = 0; i < 4 && i < pump.Pumps.Count; i++)
                SetMatrixCell(row, i, GetPumpDisplayValue(pump.Pumps[i], row.RowKey));
        TotalRateGpm = F(pump.TotalRateGpm);
        InsightText = PumpTabLocalization.FormatInsight(_loc, pump);
        for (var i = 0; i < SolidsRows.Count && i < pump.SolidsEquipment.Count; i++)
        {
            SolidsRows[i].Hours = F(pump.SolidsEquipment[i].Hours);
            SolidsRows[i].CumulativeHours = F(SolidsControlEngine.DisplayCumulativeHours(pump.SolidsEquipment[i]));
            SolidsRows[i].ScreensRemaining = F(pump.SolidsEquipment[i].ScreensRemaining);
        }
    }

    /// <summary>
    /// Replaces every row view model instance, so references to old rows held elsewhere stop
    /// matching SolidsRows.
    /// </summary>
    private void Bind(PumpReportData pump)
    {
        BindMatrix(pump);

        SolidsRows.Clear();
        foreach (var s in pump.SolidsEquipment)
            SolidsRows.Add(new SolidsEquipmentRowVm
            {
                RowNumber = SolidsRows.Count + 1,
                EquipmentKey = s.Equipment,
                Equipment = PumpTabLocalization.Equipment(_loc, s.Equipment),
                Screen = s.Screen ?? "",
                Underflow = F(s.UnderflowPpg),
                Overflow = F(s.OverflowPpg),
                Hours = F(s.Hours),
                CumulativeHours = F(SolidsControlEngine.DisplayCumulativeHours(s)),
                ScreensRemaining = F(s.ScreensRemaining),
            });

        TimeRows.Clear();
        foreach (var t in pump.TimeDistribution)
            TimeRows.Add(new TimeDistributionRowVm
            {
                OperationKey = t.Operation,
                Operation = PumpTabLocalization.Operation(_loc, t.Operation),
                Hours = F(t.Hours),
            });

        TotalRateGpm = F(pump.TotalRateGpm);
        PumpPressurePsi = F(pump.PumpPressurePsi);
        InsightText = PumpTabLocalization.FormatInsight(_loc, pump);
    }

    /// <summary>
    /// The order gives the matrix row order. IsCalc rows are engine outputs that ReadTo skips and
    /// recalculation refreshes. Each key must match a case in GetPumpValue and SetPumpValue,
    /// because an unknown key reads as "" and writes nothing.
    /// </summary>
    private static readonly (string Key, bool IsCalc)[] MatrixDefs =
    [
        ("InUse", false),
        ("Model", false),
        ("LinerIdIn", false),
        ("RodOdIn", false),
        ("StrokeLengthIn", false),
        ("EfficiencyPercent", false),
        ("StrokePerMin", false),
        ("DisplacementBblPerStroke", true),
        ("RateGpm", true),
    ];

    private void BindMatrix(PumpReportData pump)
    {
        PumpMatrixRows.Clear();
        foreach (var def in MatrixDefs)
        {
            var key = def.Key;
            var isCalc = def.IsCalc;
            var row = new PumpMatrixRowVm
            {
                RowKey = key,
                InUseOptions = [_loc.Get("Pump_On"), _loc.Get("Pump_Off")],
                IsCalcRow = isCalc,
                Label = PumpTabLocalization.MatrixRow(_loc, key),
            };
            // Only the first four pumps are shown. Pumps past index 3 are neither displayed nor
            // written by ReadTo, and cells for absent pumps stay unset.
            for (var i = 0; i < 4 && i < pump.Pumps.Count; i++)
                SetMatrixCell(row, i, GetPumpDisplayValue(pump.Pumps[i], key));
            PumpMatrixRows.Add(row);
        }
    }

    /// <summary>
    /// Parses every non-calculated matrix cell into its pump, copies Screen as raw text and parses
    /// the other solids fields. Only Hours is read from the time rows.
    /// </summary>
    private void ReadTo(PumpReportData pump)
    {
        foreach (var row in PumpMatrixRows.Where(r => !r.IsCalcRow))
        {
            for (var i = 0; i < 4 && i < pump.Pumps.Count; i++)
            {
                var cell = GetMatrixCell(row, i);
                SetPumpValue(pump.Pumps[i], row.RowKey, cell);
            }
        }

        for (var i = 0; i < pump.SolidsEquipment.Count && i < SolidsRows.Count; i++)
        {
            var r = SolidsRows[i];
            var t = pump.SolidsEquipment[i];
            t.Screen = r.Screen;
            t.UnderflowPpg = P(r.Underflow);
            t.OverflowPpg = P(r.Overflow);
            t.Hours = P(r.Hours);
            t.ScreensRemaining = P(r.ScreensRemaining);
        }

        for (var i = 0; i < pump.TimeDistribution.Count && i < TimeRows.Count; i++)
            pump.TimeDistribution[i].Hours = P(TimeRows[i].Hours);

        // Text that DecimalText.Parse rejects is stored as whatever it returns, not checked here.
        pump.PumpPressurePsi = P(PumpPressurePsi);
    }

    /// <summary>
    /// InUse is shown as a localized boolean label, and SetPumpValue parses it back with ParseBool
    /// using the same localization service.
    /// </summary>
    private string GetPumpDisplayValue(PumpColumn p, string key) =>
        key == "InUse" ? PumpTabLocalization.FormatBool(_loc, p.InUse) : GetPumpValue(p, key);

    private static string GetPumpValue(PumpColumn p, string key) => key switch
    {
        "Model" => p.Model ?? "",
        "LinerIdIn" => F(p.LinerIdIn),
        "RodOdIn" => F(p.RodOdIn),
        "StrokeLengthIn" => F(p.StrokeLengthIn),
        "EfficiencyPercent" => F(p.EfficiencyPercent),
        "StrokePerMin" => F(p.StrokePerMin),
        "DisplacementBblPerStroke" => F(p.DisplacementBblPerStroke),
        "RateGpm" => F(p.RateGpm),
        _ => "",
    };

    private void SetPumpValue(PumpColumn p, string key, string? text)
    {
        switch (key)
        {
            case "InUse": p.InUse = PumpTabLocalization.ParseBool(_loc, text); break;
            case "Model": p.Model = text; break;
            case "LinerIdIn": p.LinerIdIn = P(text); break;
            case "RodOdIn": p.RodOdIn = P(text); break;
            case "StrokeLengthIn": p.StrokeLengthIn = P(text); break;
            case "EfficiencyPercent": p.EfficiencyPercent = P(text); break;
            case "StrokePerMin": p.StrokePerMin = P(text); break;
            case "DisplacementBblPerStroke": p.DisplacementBblPerStroke = P(text); break;
            case "RateGpm": p.RateGpm = P(text); break;
        }
    }

    /// <summary>
    /// A column outside 0 to 3 reads as "", and SetMatrixCell ignores it.
    /// </summary>
    private static string GetMatrixCell(PumpMatrixRowVm row, int col) => col switch
    {
        0 => row.P1,
        1 => row.P2,
        2 => row.P3,
        3 => row.P4,
        _ => ""
    };

    private static void SetMatrixCell(PumpMatrixRowVm row, int col, string? value)
    {
        switch (col)
        {
            case 0: row.P1 = value; break;
            case 1: row.P2 = value; break;
            case 2: row.P3 = value; break;
            case 3: row.P4 = value; break;
        }
    }

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    [ObservableProperty]
    private bool _isReadOnly;

    /// <summary>Picker: localized labels bound to canonical equipment types.</summary>
    public IReadOnlyList<(string Canonical, string Label)> EquipmentAddChoices =>
        SolidsEquipmentCatalog.Types
            .Select(t => (t, PumpTabLocalization.EquipmentType(_loc, t)))
            .ToList();

    /// <summary>
    /// Saves edits first, because Bind discards the rows, then inserts a row with a generated name
    /// at the position the catalog chooses for that type.
    /// </summary>
    public void AddEquipmentOfType(string type)
    {
        if (IsReadOnly || _pump is null || string.IsNullOrWhiteSpace(type))
            return;
        ReadTo(_pump);
        var idx = SolidsEquipmentCatalog.InsertIndex(_pump.SolidsEquipment, type);
        _pump.SolidsEquipment.Insert(idx, new SolidsEquipmentRow
        {
            Equipment = SolidsEquipmentCatalog.NextName(_pump.SolidsEquipment, type),
        });
        Bind(_pump);
    }

    [RelayCommand]
    private void RemoveEquipment(object? parameter)
    {
        if (IsReadOnly || _pump is null)
            return;
        ReadTo(_pump);
        // A row found in SolidsRows gives the model index directly, since Bind creates one row per
        // model entry in the same order. Without such a row, the catalog picks the last removable
        // entry.
        var row = global::App.Client.Maui.Ui.CommandArg.Of<SolidsEquipmentRowVm>(parameter);
        var idx = row is not null && SolidsRows.Contains(row)
            ? SolidsRows.IndexOf(row)
            : SolidsEquipmentCatalog.FindLastRemovableIndex(_pump.SolidsEquipment);
        // Catches the -1 returned when nothing can be removed, and any index past the model list.
        if (idx < 0 || idx >= _pump.SolidsEquipment.Count)
            return;
        _pump.SolidsEquipment.RemoveAt(idx);
        Bind(_pump);
    }

    /// <summary>
    /// Formats with up to 28 decimal places and no trailing zeros in the current culture, so 12.500
    /// shows as 12.5 and 3 as 3. A null value gives "".
    /// </summary>
    private static string F(decimal? v) => v?.ToString("0.############################") ?? "";
    private static decimal? P(string? t) => DecimalText.Parse(t);
}
