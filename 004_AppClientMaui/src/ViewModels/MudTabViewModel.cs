/*
 * Edits a daily report's mud data through three observable grids (property, rheology,
 * specification) and several scalar fields. Load binds the view model to the report's
 * MudProperties object, recalculates it with MudSheetEngines and fills the rows and fields from
 * it. Later edits flow back through ReadFromUi into that same object, MudSheetEngines.Recalculate
 * recomputes it, and BindCalculated writes back only the calculated cells. The shared _loading
 * flag stops recalculation while Load or BindCalculated is writing values, so those writes do not
 * set off another edit cycle. The Fann chart drawable is rebuilt after each recalculation, sample
 * change or theme change.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Localization;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class MudTabViewModel : ObservableObject, global::App.Core.Data.IReportTab
{
    /// <summary>
    /// Source of the row labels, the sample picker labels and the insight text; a LanguageChanged
    /// event from it refreshes them in place.
    /// </summary>
    private readonly global::App.Client.Maui.Localization.ILocalizationService _loc;
    /// <summary>
    /// Set by the first Load; until then ApplyTo does nothing, so empty default rows are never
    /// written into a report.
    /// </summary>
    private bool _hasLoadedReport;
    /// <summary>
    /// True while Load or BindCalculated is writing values; OnLiveEdit, OnSolidsContextChanged,
    /// Recalculate, RefreshLocalization and the rheology-mode hook return early while it is set.
    /// </summary>
    private bool _loading;
    [ObservableProperty]
    private bool _isReadOnly;

    /// <summary>
    /// The height is kept so UpdateRowHeight can be rerun later when rows are rebuilt or the
    /// insight text appears or disappears.
    /// </summary>
    public void SetViewportHeight(double height)
    {
        _viewportHeight = height;
        UpdateRowHeight();
    }

    private void UpdateRowHeight()
    {
        // With no height or no rows yet, RowHeight keeps its previous value, 28 at start.
        if (_viewportHeight <= 0 || PropertyRows.Count == 0) return;
        // Example: an 800 high viewport with insight text and 30 rows gives (800 - 194) / 30 - 2 =
        // 18.2, floored to 18 and clamped up to 20; with 10 rows it gives 58.6, clamped down to
        // 28.
        var chromeHeight = 150 + (string.IsNullOrEmpty(MudInsight) ? 0 : 44);
        const double rowMargin = 2; // vertical margin per row
        var rowHeight = (_viewportHeight - chromeHeight) / PropertyRows.Count - rowMargin;
        RowHeight = Math.Clamp(Math.Floor(rowHeight), 20d, 28d);
    }

    public Microsoft.Maui.Graphics.IDrawable FannChart => _fannChart;

    /// <summary>
    /// UpdateFannChart replaces this instance rather than changing it, then raises FannChart so the
    /// view picks up the new drawable.
    /// </summary>
    private Output.FannChartDrawable _fannChart = new();
    /// <summary>
    /// After Load or ApplyTo this is the same object as report.Mud, so ReadFromUi writes straight
    /// into the report.
    /// </summary>
    private MudProperties _data = new();

    [ObservableProperty] private string _mudSystemType = "Water-based";
    [ObservableProperty] private string _baseOilSg = "";
    [ObservableProperty] private bool _weightedMud = true;
    /// <summary>
    /// Zero-based index of the sample drawn in the Fann chart, kept within 0..3 by
    /// RefreshSampleOptions.
    /// </summary>
    [ObservableProperty] private int _calculationSampleIndex;
    [ObservableProperty] private bool _useAllRheologyReadings;
    [ObservableProperty] private string _shaleCec = "15";
    [ObservableProperty] private string _bentoniteCec = "65";
    [ObservableProperty] private string _hgsSg = "4.2";
    [ObservableProperty] private string _lgsSg = "2.6";
    [ObservableProperty] private string _mudInsight = "";
    [ObservableProperty] private double _rowHeight = 28;
    private double _viewportHeight;
    private readonly LiveRecalc _live;

    public ObservableCollection<MudPropertyRowVm> PropertyRows { get; } = new();
    public ObservableCollection<MudRheologyRowVm> RheologyRows { get; } = new();
    public ObservableCollection<MudSpecRowVm> SpecRows { get; } = new();

    public IReadOnlyList<string> MudSystemTypes { get; } =
    [
        "Water-based", "Oil-based", "Synthetic",
    ];

    public ObservableCollection<string> CalculationSampleOptions { get; } = new();
    /// <summary>
    /// Property row keys whose manual entry marks the edited sample's solids as coming from the
    /// retort.
    /// </summary>
    private static readonly HashSet<string> RetortKeys = ["mudWeight", "solids", "oil", "water", "chloride", "brineMw"];

    public MudTabViewModel(global::App.Client.Maui.Localization.ILocalizationService loc)
    {
        _loc = loc;
        // The constructor fills the sample picker before any Load and hooks language, theme and
        // row edit notifications.
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        RefreshSampleOptions();
        // BeginInvokeOnMainThread queues the chart rebuild on the UI thread, so the FannChart
        // change is raised there.
        MudAppTheme.Changed += (_, _) =>
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(UpdateFannChart);

        // The same OnLiveEdit handler receives edits from all three collections, with the edited
        // row as sender and the changed property name.
        _live = new LiveRecalc(OnLiveEdit);
        _live.WatchCollection(PropertyRows);
        _live.WatchCollection(RheologyRows);
        _live.WatchCollection(SpecRows);
    }

    private void OnLiveEdit(object? sender, string? property)
    {
        // Edits made while loading or in read-only mode never recalculate.
        if (_loading || IsReadOnly) return;
        switch (sender)
        {
            // A change on a calculated row does not start a recalculation.
            case MudPropertyRowVm row when row.IsCalculated:
                return;
            // Matches only sample cells S0..S3; e.g. typing a mud weight into S2 flags Samples[2].
            // Any other property name on a retort row skips this case and still falls through to
            // Recalculate.
            case MudPropertyRowVm row when RetortKeys.Contains(row.Key) && SampleIndex(property) is int i:
                // Physical retort entry means solids and water are retort-derived.
                _data.Samples[i].SolidsFromRetort = true;
                break;
            // PV and YP come from the engine and are filled in by BindCalculated, so changes to
            // them do not start a recalculation.
            case MudRheologyRowVm row when row.Key is "PV (cP)" or "YP (lbf/100ft²)":
                return;
        }

        Recalculate();
    }

    /// <summary>
    /// Maps a grid cell property name to its sample index; any other name gives null.
    /// </summary>
    private static int? SampleIndex(string? property) => property switch
    {
        nameof(MudPropertyRowVm.S0) => 0,
        nameof(MudPropertyRowVm.S1) => 1,
        nameof(MudPropertyRowVm.S2) => 2,
        nameof(MudPropertyRowVm.S3) => 3,
        _ => null,
    };

    // Oil/Brine/Weighted/SG etc. are calculation parameters that change the
    // result even with no grid cell under focus, so this can't sit on a cell exit.
    private void OnSolidsContextChanged()
    {
        if (_loading || IsReadOnly) return;
        // Values are read first so the retort check below sees what the user has just typed.
        ReadFromUi();
        // Re-derive the category fractions from the retort (LGS = solids - HGS) and
        // keep them while this context changes — changing oil/brine/SG must not wipe
        // solids the user entered. Applies to any sample with retort core data.
        foreach (var s in _data.Samples)
        {
            // A sample needs mud weight, solids and water; oil is not part of this check.
            if (s.MudWeightPpg is not null && s.SolidsPercent is not null && s.WaterPercent is not null)
                s.SolidsFromRetort = true;
        }
        Recalculate();
    }

    partial void OnMudSystemTypeChanged(string value) => OnSolidsContextChanged();

    partial void OnBaseOilSgChanged(string value) => OnSolidsContextChanged();

    partial void OnWeightedMudChanged(bool value) => OnSolidsContextChanged();

    partial void OnHgsSgChanged(string value) => OnSolidsContextChanged();

    partial void OnLgsSgChanged(string value) => OnSolidsContextChanged();

    /// <summary>
    /// Changing the charted sample only redraws the chart; no values are recalculated.
    /// </summary>
    partial void OnCalculationSampleIndexChanged(int value) => UpdateFannChart();

    /// <summary>
    /// The rheology mode is stored in the mud data and feeds the chart, so a change runs the full
    /// recalculation.
    /// </summary>
    partial void OnUseAllRheologyReadingsChanged(bool value)
    {
        if (!_loading)
            Recalculate();
    }

    /// <summary>
    /// Insight text adds 44 to the chrome height, so row heights are recomputed.
    /// </summary>
    partial void OnMudInsightChanged(string value) => UpdateRowHeight();

    [RelayCommand]
    private void SetMudSystem(string system)
    {
        // Assigning the property runs OnMudSystemTypeChanged, which recalculates through
        // OnSolidsContextChanged.
        MudSystemType = system;
    }

    [RelayCommand]
    private void SetRheologyMode(string? mode)
    {
        // Only the exact, case-sensitive "all" selects all readings; null or any other text
        // selects false.
        UseAllRheologyReadings = string.Equals(mode, "all", StringComparison.Ordinal);
    }

    public void Load(DailyReport report, Well well)
    {
        // Held for the whole load so the change hooks set off by the assignments below do not
        // recalculate part-way.
        _loading = true;
        _hasLoadedReport = true;
        // A missing mud section is created and attached first, so _data and report.Mud are one
        // object.
        report.Mud ??= new();
        _data = report.Mud;
        _data.EnsureStructure();
        // Recalculating before binding makes the calculated cells show current results.
        MudSheetEngines.Recalculate(_data);
        MudSystemType = _data.MudSystemType;
        BaseOilSg = F(_data.BaseOilSg);
        WeightedMud = _data.WeightedMud;
        // RefreshSampleOptions below clamps this to 0..3.
        CalculationSampleIndex = _data.CalculationSampleIndex;
        UseAllRheologyReadings = _data.UseAllRheologyReadings;

        BindRows();
        UpdateRowHeight();
        RefreshSampleOptions();

        // The solids constants are set after the rows; the HgsSg and LgsSg change hooks return
        // early while _loading is set.
        var c = _data.SolidsConstants;
        ShaleCec = F(c.ShaleCecLbPerBbl);
        BentoniteCec = F(c.BentoniteCecLbPerBbl);
        HgsSg = F(c.HgsSpecificGravity);
        LgsSg = F(c.LgsSpecificGravity);

        UpdateMudInsight();
        UpdateFannChart();
        // Cleared last; Load itself runs no further recalculation after the chart is drawn.
        _loading = false;
    }

    public void RefreshLocalization()
    {
        // During Load the labels are built by BindRows, so there is nothing to refresh yet.
        if (_loading) return;

        RefreshSampleOptions();
        RefreshRowLabels();
        UpdateMudInsight();
    }

    private void BindRows()
    {
        // Rows are rebuilt from the definition lists in order; reading Samples[0] to [3] needs at
        // least four samples.
        PropertyRows.Clear();
        foreach (var def in MudPropertyDefinitions.Properties)
        {
            PropertyRows.Add(new MudPropertyRowVm
            {
                Key = def.Key,
                Label = MudTabLocalization.Property(_loc, def.Key),
                IsCalculated = def.Calculated,
                S0 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[0], def.Key)),
                S1 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[1], def.Key)),
                S2 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[2], def.Key)),
                S3 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[3], def.Key)),
            });
        }

        RheologyRows.Clear();
        foreach (var label in MudPropertyDefinitions.RheologyRows)
        {
            RheologyRows.Add(new MudRheologyRowVm
            {
                Key = label,
                Label = MudTabLocalization.Rheology(_loc, label),
                S0 = F(MudSheetEngines.GetFann(_data.Samples[0], label)),
                S1 = F(MudSheetEngines.GetFann(_data.Samples[1], label)),
                S2 = F(MudSheetEngines.GetFann(_data.Samples[2], label)),
                S3 = F(MudSheetEngines.GetFann(_data.Samples[3], label)),
            });
        }

        // The text MudType row is always first, followed by the numeric specification rows.
        SpecRows.Clear();
        // MudType is an editable category.
        var mudType = _data.Specifications.MudType ?? "";
        SpecRows.Add(new MudSpecRowVm
        {
            Label = _loc.Get("Vol_MudType"),
            Key = "MudType",
            IsText = true,
            ChoiceOptions = VeldaNex.Core.Services.MudTypeCatalog.OptionsWith([mudType]),
            Value = mudType,
        });
        foreach (var (label, key) in MudPropertyDefinitions.SpecificationRows)
        {
            SpecRows.Add(new MudSpecRowVm
            {
                Label = MudTabLocalization.Spec(_loc, key),
                Key = key,
                Value = F(GetSpec(key)),
            });
        }
    }

    private void RefreshRowLabels()
    {
        foreach (var row in PropertyRows)
            row.Label = MudTabLocalization.Property(_loc, row.Key);
        foreach (var row in RheologyRows)
            row.Label = MudTabLocalization.Rheology(_loc, row.Key);
        foreach (var row in SpecRows)
            row.Label = row.Key == "MudType"
                ? _loc.Get("Vol_MudType")
                : MudTabLocalization.Spec(_loc, row.Key);
    }

    private void RefreshSampleOptions()
    {
        // The index is saved before the list is cleared and clamped back afterwards, e.g. -1
        // becomes 0 and 5 becomes 3.
        var selected = CalculationSampleIndex;
        CalculationSampleOptions.Clear();
        for (var i = 1; i <= 4; i++)
            CalculationSampleOptions.Add(MudTabLocalization.Sample(_loc, i));
        CalculationSampleIndex = Math.Clamp(selected, 0, CalculationSampleOptions.Count - 1);
    }

    public void ApplyTo(DailyReport report)
    {
        if (!_hasLoadedReport)
            return;
        report.Mud ??= new();
        // Rebinding here makes ApplyTo write into the report it is given.
        _data = report.Mud;
        ReadFromUi();
        MudSheetEngines.Recalculate(_data);
        report.Mud = _data;
    }

    [RelayCommand]
    private void Recalculate()
    {
        // Calls made during a load are ignored; Load draws the chart itself at the end.
        if (_loading)
            return;
        ReadFromUi();
        MudSheetEngines.Recalculate(_data);
        // Only calculated cells are rewritten, so input cells keep the text exactly as typed.
        BindCalculated();
        UpdateMudInsight();
        UpdateFannChart();
    }

    private void UpdateFannChart()
    {
        // The clamp keeps an out-of-range index, e.g. -1, on a valid sample.
        var index = Math.Clamp(CalculationSampleIndex, 0, _data.Samples.Count - 1);
        var sample = _data.Samples[index];
        _fannChart = new Output.FannChartDrawable();
        _fannChart.SetSample(sample, UseAllRheologyReadings);
        OnPropertyChanged(nameof(FannChart));
    }

    private void ReadFromUi()
    {
        _data.MudSystemType = MudSystemType;
        _data.BaseOilSg = P(BaseOilSg);
        _data.WeightedMud = WeightedMud;
        // A negative index from a picker with no selection is not stored, so the saved sample is
        // kept.
        if (CalculationSampleIndex >= 0)
            _data.CalculationSampleIndex = CalculationSampleIndex;
        _data.UseAllRheologyReadings = UseAllRheologyReadings;

        // Rows and definitions are matched by position, bounded by the shorter of the two lists.
        for (var i = 0; i < PropertyRows.Count
            && i < MudPropertyDefinitions.Properties.Count; i++)
        {
            var def = MudPropertyDefinitions.Properties[i];
            var row = PropertyRows[i];
            MudSheetEngines.SetSampleValue(_data.Samples[0], def.Key, row.S0);
            MudSheetEngines.SetSampleValue(_data.Samples[1], def.Key, row.S1);
            MudSheetEngines.SetSampleValue(_data.Samples[2], def.Key, row.S2);
            MudSheetEngines.SetSampleValue(_data.Samples[3], def.Key, row.S3);
        }

        for (var i = 0; i < RheologyRows.Count; i++)
        {
            var label = RheologyRows[i].Key;
            // PV and YP are outputs and are never read back from the grid.
            if (label is "PV (cP)" or "YP (lbf/100ft²)")
                continue;
            var row = RheologyRows[i];
            MudSheetEngines.SetFann(_data.Samples[0], label, P(row.S0));
            MudSheetEngines.SetFann(_data.Samples[1], label, P(row.S1));
            MudSheetEngines.SetFann(_data.Samples[2], label, P(row.S2));
            MudSheetEngines.SetFann(_data.Samples[3], label, P(row.S3));
        }

        foreach (var spec in SpecRows)
        {
            // MudType is text, not numeric — keep the selected/typed value.
            if (spec.IsText)
                _data.Specifications.MudType =
                    string.IsNullOrWhiteSpace(spec.Value) ? null : spec.Value.Trim();
            else
                SetSpec(spec.Key, P(spec.Value));
        }

        // The solids constants are parsed from text on every read, so a cleared field is written
        // back as whatever P returns for it.
        _data.SolidsConstants.ShaleCecLbPerBbl = P(ShaleCec);
        _data.SolidsConstants.BentoniteCecLbPerBbl = P(BentoniteCec);
        _data.SolidsConstants.HgsSpecificGravity = P(HgsSg);
        _data.SolidsConstants.LgsSpecificGravity = P(LgsSg);
    }

    private void BindCalculated()
    {
        // Setting _loading keeps the row writes below from starting another recalculation through
        // OnLiveEdit.
        _loading = true;
        for (var i = 0; i < PropertyRows.Count
            && i < MudPropertyDefinitions.Properties.Count; i++)
        {
            var def = MudPropertyDefinitions.Properties[i];
            // Input rows are skipped, so only engine results overwrite cells.
            if (!def.Calculated)
                continue;
            var row = PropertyRows[i];
            row.S0 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[0], def.Key));
            row.S1 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[1], def.Key));
            row.S2 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[2], def.Key));
            row.S3 = FormatValue(MudSheetEngines.GetSampleValue(_data.Samples[3], def.Key));
        }

        for (var i = 0; i < RheologyRows.Count; i++)
        {
            var label = RheologyRows[i].Key;
            // Only the PV and YP rows are written back, mirroring the skip in ReadFromUi.
            if (label is not ("PV (cP)" or "YP (lbf/100ft²)"))
                continue;
            var row = RheologyRows[i];
            row.S0 = F(MudSheetEngines.GetFann(_data.Samples[0], label));
            row.S1 = F(MudSheetEngines.GetFann(_data.Samples[1], label));
            row.S2 = F(MudSheetEngines.GetFann(_data.Samples[2], label));
            row.S3 = F(MudSheetEngines.GetFann(_data.Samples[3], label));
        }

        _loading = false;
    }

    /// <summary>
    /// The spec rows carry the keys of MudPropertyDefinitions.SpecificationRows; each is stored in
    /// the MudSpecificationData field of the same quantity. An unknown key yields null and shows as
    /// an empty cell.
    /// </summary>
    private decimal? GetSpec(string name) => name switch
    {
        "MudType" => null, // MudType is text, not numeric
        "MudMwPpg" => _data.Specifications.MudMwPpg,
        "BrineMwPpg" => _data.Specifications.BrineMwPpg,
        "MudFunnelViscSec" or "funnelViscosity" => _data.Specifications.MudFunnelViscSec,
        "BrineFunnelViscSec" => _data.Specifications.BrineFunnelViscSec,
        "MudYieldPoint" or "yp" => _data.Specifications.MudYieldPoint,
        "BrineYieldPoint" => _data.Specifications.BrineYieldPoint,
        "MudApiFiltrateMl" or "apiFiltrate" => _data.Specifications.MudApiFiltrateMl,
        "BrineApiFiltrateMl" => _data.Specifications.BrineApiFiltrateMl,
        "MudPh" => _data.Specifications.MudPh,
        "BrinePh" => _data.Specifications.BrinePh,
        "MudHthpFiltrateMl" or "hthpFiltrate" => _data.Specifications.MudHthpFiltrateMl,
        "BrineHthpFiltrateMl" => _data.Specifications.BrineHthpFiltrateMl,
        "MudLgsPercent" => _data.Specifications.MudLgsPercent,
        "BrineLgsPercent" => _data.Specifications.BrineLgsPercent,
        "MudOwrOil" => _data.Specifications.MudOwrOil,
        "BrineOwrOil" => _data.Specifications.BrineOwrOil,
        "changeOver" => _data.Specifications.MudChangeOverPercent,
        "pour" => _data.Specifications.MudPourPointF,
        "calculatedSolidsDryPct" => _data.Specifications.MudSolidsPercent,
        "calculatedHgsPct" => _data.Specifications.MudHgsPercent,
        _ => null,
    };

    /// <summary>
    /// Mirrors GetSpec, including the alternate keys; "MudType" and unknown keys change nothing,
    /// since the MudType text is stored separately in ReadFromUi.
    /// </summary>
    private void SetSpec(string name, decimal? value)
    {
        switch (name)
        {
            case "MudMwPpg": _data.Specifications.MudMwPpg = value; break;
            case "BrineMwPpg": _data.Specifications.BrineMwPpg = value; break;
            case "MudFunnelViscSec" or "funnelViscosity": _data.Specifications.MudFunnelViscSec = value; break;
            case "BrineFunnelViscSec": _data.Specifications.BrineFunnelViscSec = value; break;
            case "MudYieldPoint" or "yp": _data.Specifications.MudYieldPoint = value; break;
            case "BrineYieldPoint": _data.Specifications.BrineYieldPoint = value; break;
            case "MudApiFiltrateMl" or "apiFiltrate": _data.Specifications.MudApiFiltrateMl = value; break;
            case "BrineApiFiltrateMl": _data.Specifications.BrineApiFiltrateMl = value; break;
            case "MudPh": _data.Specifications.MudPh = value; break;
            case "BrinePh": _data.Specifications.BrinePh = value; break;
            case "MudHthpFiltrateMl" or "hthpFiltrate": _data.Specifications.MudHthpFiltrateMl = value; break;
            case "BrineHthpFiltrateMl": _data.Specifications.BrineHthpFiltrateMl = value; break;
            case "MudLgsPercent": _data.Specifications.MudLgsPercent = value; break;
            case "BrineLgsPercent": _data.Specifications.BrineLgsPercent = value; break;
            case "MudOwrOil": _data.Specifications.MudOwrOil = value; break;
            case "BrineOwrOil": _data.Specifications.BrineOwrOil = value; break;
            case "changeOver": _data.Specifications.MudChangeOverPercent = value; break;
            case "pour": _data.Specifications.MudPourPointF = value; break;
            case "calculatedSolidsDryPct": _data.Specifications.MudSolidsPercent = value; break;
            case "calculatedHgsPct": _data.Specifications.MudHgsPercent = value; break;
        }
    }

    /// <summary>
    /// Decimals use the shared number format; other values use ToString, and null shows as an empty
    /// cell.
    /// </summary>
    private static string FormatValue(object? val) => val switch
    {
        decimal d => NumberDisplay.Format(d),
        _ => val?.ToString() ?? "",
    };

    private void UpdateMudInsight()
    {
        // The insight text also changes the chrome height used by UpdateRowHeight.
        MudInsight = MudTabLocalization.FormatInsight(_loc, _data);
    }

    /// <summary>
    /// Read-only mode blocks the live-edit and context-change recalculations.
    /// </summary>
    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    /// <summary>
    /// F and P are the format and parse pair used for every numeric text field.
    /// </summary>
    private static string F(decimal? v) => NumberDisplay.Format(v);

    private static decimal? P(string? t) => global::App.Core.Data.DecimalText.Parse(t);
}
