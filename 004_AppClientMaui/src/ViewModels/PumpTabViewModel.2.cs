/*
 * Backs a pump report tab by copying a PumpReportData object into observable rows for the pump
 * matrix, solids equipment and time distribution, and writing edited row text back into it. Load
 * sets the shared _pump reference, normalizes and recalculates it, then builds every row; ApplyTo
 * and the Recalculate command flush the rows into _pump, recalculate, and refresh only the
 * computed cells and totals. Edits reported through the Recalculator run the same
 * flush-and-recalculate cycle per change. Row rebuilding runs inside a _recalculator.Suspend()
 * scope, and most edit paths return early until Load or ApplyTo has set _pump.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Bootstrap;
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;

namespace App.Client.Maui.ViewModels;

public partial class PumpTabViewModel : ObservableObject, IReportTab
{
    private readonly ILocalizationService _localization;
    /// <summary>
    /// These collections are never replaced, only cleared and refilled by FillView, so bindings and
    /// the Recalculator attachments made in the constructor keep pointing at the live instances.
    /// </summary>
    private readonly ObservableCollection<PumpMatrixRowVm> _pumpMatrixRows = new();
    private readonly ObservableCollection<SolidsEquipmentRowVm> _solidsRows = new();
    private readonly ObservableCollection<TimeDistributionRowVm> _timeRows = new();
    /// <summary>
    /// Null until Load or ApplyTo runs; edit handlers, commands and RefreshLocalization return
    /// early while it is null.
    /// </summary>
    private PumpReportData? _pump;

    [ObservableProperty] private bool _isReadOnly;
    [ObservableProperty] private string _totalRateGpm = "";
    [ObservableProperty] private string _pumpPressurePsi = "";
    [ObservableProperty] private string _insightText = "";

    public ObservableCollection<PumpMatrixRowVm> PumpMatrixRows => _pumpMatrixRows;
    public ObservableCollection<SolidsEquipmentRowVm> SolidsRows => _solidsRows;
    public ObservableCollection<TimeDistributionRowVm> TimeRows => _timeRows;

    private readonly Recalculator _recalculator;

    /// <summary>
    /// Order here is the row order of the matrix. Rows marked Calc are computed output:
    /// FlushRowsToPump skips them and Entry_DelayedTextChanged ignores edits to them.
    /// </summary>
    private static readonly (string Key, bool Calc)[] PumpMatrixKeys =
    [
        (PumpKeys.InUse, false),
        (PumpKeys.Model, false),
        (PumpKeys.LinerIdIn, false),
        (PumpKeys.RodOdIn, false),
        (PumpKeys.StrokeLengthIn, false),
        (PumpKeys.EfficiencyPercent, false),
        (PumpKeys.StrokePerMin, false),
        (PumpKeys.DisplacementBblPerStroke, true),
        (PumpKeys.RateGpm, true),
    ];

    public PumpTabViewModel(ILocalizationService localization)
    {
        _localization = localization;
        _localization.LanguageChanged += (_, _) => RefreshLocalization();
        // The Recalculator reports changes in rows of the attached collections through this
        // callback; the time distribution rows are not attached, so their edits are only read on a
        // later flush.
        _recalculator = new Recalculator(Entry_DelayedTextChanged);
        _recalculator.AttachCollection(PumpMatrixRows);
        _recalculator.AttachCollection(SolidsRows);
    }

    /// <summary>
    /// Runs one edit cycle: copy all row text into _pump, recalculate, then write back only
    /// computed matrix cells, the total rate, the insight text and cumulative hours, leaving input
    /// cells as the user typed them.
    /// </summary>
    private void Entry_DelayedTextChanged(object sender, string text)
    {
        if (IsReadOnly || _pump == null) return;
        if (sender is PumpMatrixRowVm { IsCalcRow: true }) return;
        // For solids rows only a change whose text equals ReportFields.Screen triggers
        // recalculation; other solids edits wait for the next flush.
        if (sender is SolidsEquipmentRowVm && text != ReportFields.Screen) return;

        FlushRowsToPump(_pump);
        PumpTotalsEngine.Recalculate(_pump, true);
        // Columns are capped at four because a matrix row only has cells P1 to P4; pumps past the
        // fourth are neither shown nor written.
        foreach (var row in PumpMatrixRows.Where(static r => r.IsCalcRow))
            for (var i = 0; i < 4 && i < _pump.Pumps.Count; i++)
                SetCell(row, i, GetPumpValue(_pump.Pumps[i], row.RowKey));
        TotalRateGpm = FormatDouble(_pump.TotalRateGpm);
        InsightText = PumpTabLocalization.FormatInsight(_localization, _pump);
        for (var i = 0; i < SolidsRows.Count && i < _pump.SolidsEquipment.Count; i++)
            SolidsRows[i].CumulativeHours = FormatDouble(SolidsControlEngine.DisplayCumulativeHours(_pump.SolidsEquipment[i]));
    }

    /// <summary>
    /// Normalization runs before recalculation so the engine sees the expected pumps and equipment
    /// lists, and the rows are built from the recalculated data.
    /// </summary>
    public void Load(DailyReport report, Well well)
    {
        report.Pump ??= new PumpReportData();
        _pump = report.Pump;
        PumpReportDataNormalizer.EnsureStructure(_pump);
        PumpTotalsEngine.Recalculate(report.Pump, true);
        using (_recalculator.Suspend())
            FillView(report.Pump);
    }

    /// <summary>
    /// Rows are flushed before EnsureStructure so the user's current text reaches the data first;
    /// afterwards only computed values are pushed to the view, not a full rebuild.
    /// </summary>
    public void ApplyTo(DailyReport report)
    {
        report.Pump ??= new PumpReportData();
        _pump = report.Pump;
        FlushRowsToPump(report.Pump);
        PumpReportDataNormalizer.EnsureStructure(report.Pump);
        PumpTotalsEngine.Recalculate(report.Pump, true);
        ApplyToView(report.Pump);
    }

    [RelayCommand]
    private async Task RecalculateAsync()
    {
        if (_pump == null) return;
        SheetEditHelper.CommitFocusedEntries();
        // Let XAML controls record text the user typed before Calculate.
        await System.Threading.Tasks.Task.Yield();
        FlushRowsToPump(_pump);
        // Load, ApplyTo and the edit callback pass true here; this explicit command passes false.
        PumpTotalsEngine.Recalculate(_pump, false);
        ApplyToView(_pump);
    }

    public void RefreshLocalization()
    {
        if (_pump == null) return;
        // Matrix cells hold text in the previous language and are flushed on each edit, so only the
        // other input fields are written back before the rows are rebuilt; in read-only mode nothing
        // is written back.
        if (!IsReadOnly) FlushInputFieldsToPump(_pump);
        // The rebuild gives every label, equipment name, operation name and InUse text the new
        // language.
        using (_recalculator.Suspend()) FillView(_pump);
    }

    /// <summary>
    /// Updates computed matrix cells, totals and the hours, cumulative hours and screens remaining
    /// of solids rows in place, pairing rows and equipment by position up to the shorter list.
    /// </summary>
    private void ApplyToView(PumpReportData r)
    {
        using (_recalculator.Suspend())
        {
            foreach (var row in PumpMatrixRows.Where(static r => r.IsCalcRow))
                for (var i = 0; i < 4 && i < r.Pumps.Count; i++)
                    SetCell(row, i, GetPumpValue(r.Pumps[i], row.RowKey));
            TotalRateGpm = FormatDouble(r.TotalRateGpm);
            InsightText = PumpTabLocalization.FormatInsight(_localization, r);

            for (var i = 0; i < SolidsRows.Count && i < r.SolidsEquipment.Count; i++)
            {
                var row = SolidsRows[i];
                var eq = r.SolidsEquipment[i];
                row.Hours = FormatDouble(eq.Hours);
                row.CumulativeHours = FormatDouble(SolidsControlEngine.DisplayCumulativeHours(eq));
                row.ScreensRemaining = FormatDouble(eq.ScreensRemaining);
            }
        }
    }

    /// <summary>
    /// Rebuilds all three row lists from the data; the raw keys are kept beside the localized
    /// labels so later flushes and relabeling do not depend on display text.
    /// </summary>
    private void FillView(PumpReportData r)
    {
        _pumpMatrixRows.Clear();
        foreach (var (key, calc) in PumpMatrixKeys)
        {
            var vm = new PumpMatrixRowVm { RowKey = key, IsCalcRow = calc, Label = PumpTabLocalization.MatrixRow(_localization, key) };
            for (var i = 0; i < 4 && i < r.Pumps.Count; i++)
                SetCell(vm, i, GetPumpValue(r.Pumps[i], key));
            _pumpMatrixRows.Add(vm);
        }

        _solidsRows.Clear();
        foreach (var eq in r.SolidsEquipment)
        {
            _solidsRows.Add(new SolidsEquipmentRowVm
            {
                RowNumber = _solidsRows.Count + 1,
                EquipmentKey = eq.Equipment,
                Equipment = PumpTabLocalization.Equipment(_localization, eq.Equipment),
                Screen = eq.Screen ?? "",
                Underflow = FormatDouble(eq.UnderflowPpg),
                Overflow = FormatDouble(eq.OverflowPpg),
                Hours = FormatDouble(eq.Hours),
                CumulativeHours = FormatDouble(SolidsControlEngine.DisplayCumulativeHours(eq)),
                ScreensRemaining = FormatDouble(eq.ScreensRemaining),
            });
        }
        _timeRows.Clear();
        foreach (var tr in r.TimeDistribution)
            _timeRows.Add(new TimeDistributionRowVm
            {
                OperationKey = tr.Operation,
                Operation = PumpTabLocalization.Operation(_localization, tr.Operation),
                Hours = FormatDouble(tr.Hours),
            });

        TotalRateGpm = FormatDouble(r.TotalRateGpm);
        PumpPressurePsi = FormatDouble(r.PumpPressurePsi);
        InsightText = PumpTabLocalization.FormatInsight(_localization, r);
    }

    /// <summary>
    /// Writes input matrix cells only, cell P(i+1) into Pumps[i], then the remaining input fields.
    /// </summary>
    private void FlushRowsToPump(PumpReportData r)
    {
        foreach (var row in PumpMatrixRows.Where(static r => !r.IsCalcRow))
            for (var i = 0; i < 4 && i < r.Pumps.Count; i++)
            {
                var value = GetCell(row, i);
                SetValue(r.Pumps[i], row.RowKey, value);
            }
        FlushInputFieldsToPump(r);
    }

    private void FlushInputFieldsToPump(PumpReportData r)
    {
        // Rows and data entries are paired by index and the loop stops at the shorter list, so a
        // length mismatch leaves the extra entries untouched instead of throwing.
        for (var i = 0; i < r.SolidsEquipment.Count && i < SolidsRows.Count; i++)
        {
            var row = SolidsRows[i];
            var eq = r.SolidsEquipment[i];
            eq.Screen = row.Screen;
            eq.UnderflowPpg = ParseNullableDouble(row.Underflow);
            eq.OverflowPpg = ParseNullableDouble(row.Overflow);
            eq.Hours = ParseNullableDouble(row.Hours);
            eq.ScreensRemaining = ParseNullableDouble(row.ScreensRemaining);
        }
        for (var i = 0; i < r.TimeDistribution.Count && i < TimeRows.Count; i++)
        {
            var tr = r.TimeDistribution[i];
            tr.Hours = ParseNullableDouble(TimeRows[i].Hours);
        }
        // The pressure field is written on every flush, also when it is empty.
        r.PumpPressurePsi = ParseNullableDouble(PumpPressurePsi);
    }

    private string GetPumpValue(PumpColumn p, string key)
    {
        // InUse is the one value shown as localized text, so its display depends on the current
        // language; GetValue has no case for it and would return empty text.
        if (key == PumpKeys.InUse)
            return PumpTabLocalization.FormatBool(_localization, p.InUse);
        return GetValue(p, key);
    }

    private static string GetValue(PumpColumn p, string key)
    {
        // Unknown keys, including InUse, yield empty text.
        return key switch
        {
            PumpKeys.Model => p.Model ?? "",
            PumpKeys.LinerIdIn => FormatDouble(p.LinerIdIn),
            PumpKeys.RodOdIn => FormatDouble(p.RodOdIn),
            PumpKeys.StrokeLengthIn => FormatDouble(p.StrokeLengthIn),
            PumpKeys.EfficiencyPercent => FormatDouble(p.EfficiencyPercent),
            PumpKeys.StrokePerMin => FormatDouble(p.StrokePerMin),
            PumpKeys.DisplacementBblPerStroke => FormatDouble(p.DisplacementBblPerStroke),
            PumpKeys.RateGpm => FormatDouble(p.RateGpm),
            _ => "",
        };
    }

    /// <summary>
    /// Unknown keys are ignored; the computed keys have cases but FlushRowsToPump never passes
    /// them.
    /// </summary>
    private void SetValue(PumpColumn p, string key, string? text)
    {
        switch (key)
        {
            case PumpKeys.InUse:
                // Read back with the current language, the same one used by FormatBool to write
                // the cell.
                p.InUse = PumpTabLocalization.ParseBool(_localization, text);
                break;
            case PumpKeys.Model:
                p.Model = text;
                break;
            case PumpKeys.LinerIdIn:
                p.LinerIdIn = ParseNullableDouble(text);
                break;
            case PumpKeys.RodOdIn:
                p.RodOdIn = ParseNullableDouble(text);
                break;
            case PumpKeys.StrokeLengthIn:
                p.StrokeLengthIn = ParseNullableDouble(text);
                break;
            case PumpKeys.EfficiencyPercent:
                p.EfficiencyPercent = ParseNullableDouble(text);
                break;
            case PumpKeys.StrokePerMin:
                p.StrokePerMin = ParseNullableDouble(text);
                break;
            case PumpKeys.DisplacementBblPerStroke:
                p.DisplacementBblPerStroke = ParseNullableDouble(text);
                break;
            case PumpKeys.RateGpm:
                p.RateGpm = ParseNullableDouble(text);
                break;
        }
    }

    /// <summary>
    /// Indexes outside 0 to 3 give empty text, matching SetCell, which ignores them.
    /// </summary>
    private static string GetCell(PumpMatrixRowVm row, int idx) => idx switch
    {
        0 => row.P1, 1 => row.P2, 2 => row.P3, 3 => row.P4, _ => "",
    };

    private static void SetCell(PumpMatrixRowVm row, int idx, string value)
    {
        switch (idx)
        {
            case 0: row.P1 = value; break;
            case 1: row.P2 = value; break;
            case 2: row.P3 = value; break;
            case 3: row.P4 = value; break;
        }
    }

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    /// <summary>
    /// A new list is built on each read, pairing each catalog type with its localized label.
    /// </summary>
    public IReadOnlyList<(string Key, string Label)> EquipmentAddChoices =>
        SolidsEquipmentCatalog.Types.Select(ToEquipmentChoice).ToList();

    public void AddEquipmentOfType(string? type)
    {
        if (IsReadOnly || _pump == null || string.IsNullOrWhiteSpace(type)) return;
        // Pending row text is flushed first because FillView rebuilds the rows from _pump and
        // would otherwise drop unsaved edits.
        FlushRowsToPump(_pump);
        var idx = SolidsEquipmentCatalog.InsertIndex(_pump.SolidsEquipment, type);
        // The catalog picks both the insert position and the name for the new entry from the
        // current list.
        _pump.SolidsEquipment.Insert(idx, new SolidsEquipmentRow
        {
            Equipment = SolidsEquipmentCatalog.NextName(_pump.SolidsEquipment, type),
        });
        FillView(_pump);
    }

    [RelayCommand]
    private void RemoveEquipment(object? parameter)
    {
        if (IsReadOnly || _pump == null) return;
        FlushRowsToPump(_pump);
        var row = ContextResolver.ResolveContext<SolidsEquipmentRowVm>(parameter);
        // FillView creates one row per equipment entry in order, so a row's index in SolidsRows is
        // its index in the data; without a resolvable row the catalog's last removable entry is
        // used.
        var idx = row != null && SolidsRows.Contains(row) ? SolidsRows.IndexOf(row) : SolidsEquipmentCatalog.FindLastRemovableIndex(_pump.SolidsEquipment);
        // A negative index from the catalog or a stale row position ends the command without
        // changes.
        if (idx < 0 || idx >= _pump.SolidsEquipment.Count) return;
        _pump.SolidsEquipment.RemoveAt(idx);
        FillView(_pump);
    }

    private static string FormatDouble(decimal? v)
    {
        // Null gives empty text; other values use the report's rate format.
        return v?.ToString(ReportFields.RateFormat) ?? "";
    }

    private static decimal? ParseNullableDouble(string? s) => DecimalText.Parse(s);

    /// <summary>
    /// The raw type stays as the key so a selection can be passed straight to AddEquipmentOfType.
    /// </summary>
    private (string EquipmentKey, string Label) ToEquipmentChoice(string type) => (type, PumpTabLocalization.EquipmentType(_localization, type));
}
