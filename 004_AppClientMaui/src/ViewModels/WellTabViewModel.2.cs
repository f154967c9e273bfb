/*
 * Binds one daily report's well sheet to the screen and keeps its derived values current. These
 * derived values are casing length, weight or ID, TFA, TVD, depth drilled, the drill-string total
 * and status, and the insight text. Load copies the report's WellReportData and the Well into text
 * properties and row collections while row recalculation is suspended. ApplyTo and the Recalculate
 * command copy the screen back through the Save methods and then rerun
 * WellSheetEngines.Recalculate. Edits inside rows reach OnRowPropertyChanged through the
 * Recalculator callback, which saves only the touched section. _data is the shared model and is
 * replaced by Load and ApplyTo. _homeCalcField records, for each row, which of weight or ID was
 * last filled in automatically.
 */
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Client.Maui.Localization;
using App.Client.Maui.Views;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using App.Core.Data;
using VeldaNex.Core.Services;
using VeldaNex.Core.Survey;
using System.Collections.ObjectModel;
using System.Linq;

namespace App.Client.Maui.ViewModels;

public partial class WellTabViewModel : ObservableObject, IReportTab
{
    private readonly TubularPickSession _tubularPick;
    private readonly IShellOverlayService _overlay;
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _localization;

    public WellTabViewModel(
        TubularPickSession tubularPick,
        IShellOverlayService overlay,
        IAppSettingsStore settings,
        ILocalizationService localization)
    {
        _tubularPick = tubularPick;
        _overlay = overlay;
        _settings = settings;
        _localization = localization;
        // A language switch rebuilds the interval labels, the drill-string status text and the
        // insight so that all displayed strings follow the new language.
        _localization.LanguageChanged += (_, _) => RefreshLocalization();
        // This runs before any report is loaded, so it selects the default "CIP" option from the
        // initial DrillingInterval value.
        ResetDrillingIntervalOptions();
        // Every change inside a row of the four attached collections comes back through
        // OnRowPropertyChanged. WellPlanRows is not attached, so plan edits reach the Well only
        // through ApplyTo.
        _recalculator = new Recalculator(OnRowPropertyChanged);
        _recalculator.AttachCollection(CasedHoleRows);
        _recalculator.AttachCollection(OpenHoleRows);
        _recalculator.AttachCollection(DrillStringRows);
        _recalculator.AttachCollection(NozzleRows);
    }

    private WellReportData _data = new();
    private Well? _well;
    private readonly Recalculator _recalculator;
    /// <summary>
    /// Keyed by object identity, so two rows holding equal values still keep separate entries. The
    /// value is the property name, "Weight" or "Id", that was derived for that row.
    /// </summary>
    private readonly Dictionary<object, string> _homeCalcField = new(ReferenceEqualityComparer.Instance);

    public ObservableCollection<CasedHoleRowVm> CasedHoleRows { get; } = [];
    public ObservableCollection<OpenHoleRowVm> OpenHoleRows { get; } = [];
    public ObservableCollection<DrillStringRowVm> DrillStringRows { get; } = [];
    public ObservableCollection<NozzleRowVm> NozzleRows { get; } = [];
    public ObservableCollection<WellPlanRowVm> WellPlanRows { get; } = [];
    public ObservableCollection<string> MudTypeOptions { get; } =
        new(MudTypeCatalog.All);

    public ObservableCollection<string> BitTypeOptions { get; } =
        new(BitTypeCatalog.All);

    /// <summary>
    /// Yields 48 half-hour slots, from "00:00", "00:30" through "23:30".
    /// </summary>
    public IReadOnlyList<string> ReportTimeOptions { get; } = Enumerable
        .Range(0, 24)
        .SelectMany(hour =>
        {
            var h = hour.ToString("00");
            return new[] { $"{h}:00", $"{h}:30" };
        })
        .ToList();

    public ObservableCollection<LocalizedOptionVm> DrillingIntervalOptions { get; } = [];
    /// <summary>
    /// The code is what gets stored in the report, and the label key is localized for display. The
    /// first entry is the default when a report has no interval.
    /// </summary>
    private static readonly (string Code, string LabelKey)[] DrillingIntervalCodes =
    [
        ("CIP",   AppStrings.DrillingIntervalCip),
        ("KOT",   AppStrings.DrillingIntervalKot),
        ("Slide", AppStrings.DrillingIntervalSlide),
        ("Drill", AppStrings.DrillingIntervalDrill),
        ("Surv",  AppStrings.DrillingIntervalSurv),
        ("TOH",   AppStrings.DrillingIntervalToh),
        ("TRIP",  AppStrings.DrillingIntervalTrip),
        ("RIH",   AppStrings.DrillingIntervalRih),
    ];

    [ObservableProperty] private bool _isReadOnly;

    // Header
    [ObservableProperty] private string _reportNo = "";
    [ObservableProperty] private string _userReportNo = "";
    [ObservableProperty] private DateTime _reportDate = System.DateTime.Today;
    [ObservableProperty] private string _reportTime = "";
    [ObservableProperty] private string _activity = "";
    [ObservableProperty] private string _engineer = "";
    [ObservableProperty] private string _cell = "";
    [ObservableProperty] private string _office = "";
    [ObservableProperty] private string _email = "";

    // Operations
    [ObservableProperty] private string _md = "";
    [ObservableProperty] private string _tvd = "";
    [ObservableProperty] private string _inc = "";
    [ObservableProperty] private string _azi = "";
    [ObservableProperty] private string _wob = "";
    [ObservableProperty] private string _rotWeight = "";
    [ObservableProperty] private string _soWeight = "";
    [ObservableProperty] private string _puWeight = "";
    [ObservableProperty] private string _rpm = "";
    [ObservableProperty] private string _rop = "";
    [ObservableProperty] private string _drillingInterval = "CIP";
    [ObservableProperty] private string _formation = "";
    [ObservableProperty] private string _depthDrilled = "";

    // Bit
    [ObservableProperty] private string _bitType = "";
    [ObservableProperty] private string _bitSize = "";
    [ObservableProperty] private string _bitManufacturer = "";
    [ObservableProperty] private string _bitNumber = "";
    [ObservableProperty] private string _bitDepthOut = "";
    [ObservableProperty] private string _bitDepthIn = "";
    [ObservableProperty] private string _tfa = "";

    [ObservableProperty] private string _drillStringTotal = "";
    [ObservableProperty] private string _drillStringStatusText = "";
    [ObservableProperty] private bool _drillStringStatusIsWarning;
    [ObservableProperty] private string _wellSheetInsight = "";

    [ObservableProperty]
    private CasedHoleRowVm? _selectedCasedHoleRow;

    [ObservableProperty]
    private DrillStringRowVm? _selectedDrillStringRow;

    [ObservableProperty]
    private LocalizedOptionVm? _selectedDrillingInterval;

    /// <summary>
    /// A null selection, as can happen while the options are being rebuilt, leaves the stored code
    /// unchanged.
    /// </summary>
    partial void OnSelectedDrillingIntervalChanged(LocalizedOptionVm? value)
    {
        if (value is not null)
            DrillingInterval = value.Code;
    }

    /// <summary>
    /// Supplied by the owner of this tab. When it returns a value, MD edits also recompute
    /// DepthDrilled from the new and previous MD.
    /// </summary>
    public Func<decimal?>? PreviousReportMd { get; set; }

    /// <summary>
    /// The drill-string status compares the total with MD, so it is refreshed even during loading.
    /// Writing to the model and deriving other fields are skipped while populating or read-only.
    /// </summary>
    partial void OnMdChanged(string value)
    {
        RecalculateDrillStringMetrics();
        if (_isPopulating || IsReadOnly)
            return;

        var md = ParseDecimal(value);
        _data.General.MdFt = md;

        if (PreviousReportMd?.Invoke() is { } prev)
            DepthDrilled = FormatNum(WellSheetEngines.DepthDrilled(md, prev));

        // TVD is looked up from the survey only for a positive MD with at least one survey
        // station. If the engine returns null, the current Tvd text is kept.
        if (md is > 0 && _data.Survey.Count > 0 &&
            VeldaNex.Core.Survey.SurveyCalculationEngine.TvdAtMd(_data.Survey, md.Value) is { } tvdAtMd)
            Tvd = FormatNum(tvdAtMd);

        RefreshInsight();
    }

    private bool _isPopulating;

    /// <summary>
    /// The flag is cleared in finally so that an exception during population does not leave the
    /// view model ignoring every later edit.
    /// </summary>
    public void Load(DailyReport report, Well well)
    {
        _isPopulating = true;
        try
        {
            using (_recalculator.Suspend())
            {
                // The row view models are about to be recreated, so per-row derivation records for
                // the old instances are dropped.
                _homeCalcField.Clear();
                PopulateFrom(report, well);
            }
        }
        finally
        {
            _isPopulating = false;
        }
    }

    /// <summary>
    /// A missing WellSheet is created on the report itself, so _data aliases report.WellSheet from
    /// here on. The structure is normalized and recalculated before any field is read, so derived
    /// values shown on screen are current.
    /// </summary>
    private void PopulateFrom(DailyReport report, Well well)
    {
        _well = well;
        report.WellSheet ??= new WellReportData();
        _data = report.WellSheet;
        WellReportDataNormalizer.EnsureStructure(_data);
        WellSheetEngines.Recalculate(_data, true);
        var general = _data.General;

        ReportNo = report.ReportNumber.ToString();
        UserReportNo = general.UserReportNumber ?? "";
        ReportDate = report.ReportDate.ToDateTime(TimeOnly.MinValue);
        // Header fields fall back first to the report's meta data, then to the well's mud-company
        // contact, and finally to an empty string.
        ReportTime = general.ReportTime ?? report.CalvorixMeta?.ReportTime ?? "";
        Activity = general.Activity ?? report.CalvorixMeta?.Activity ?? "";
        Engineer = general.Engineer ?? report.CalvorixMeta?.EngineerName ?? "";
        Cell = general.CellPhone ?? "";
        Office = general.OfficePhone ?? well.MudCompanyPhone ?? "";
        Email = general.Email ?? report.CalvorixMeta?.EngineerEmail ?? well.MudCompanyEmail ?? "";

        Md = FormatNum(general.MdFt ?? report.MeasuredDepthFt);
        // A missing TVD shows the report's measured depth as a fallback.
        Tvd = FormatNum(general.TvdFt ?? report.MeasuredDepthFt);
        Inc = FormatNum(general.IncDeg);
        Azi = FormatNum(general.AziDeg);
        Wob = FormatNum(general.WobLbf);
        RotWeight = FormatNum(general.RotatingWeightLbf);
        SoWeight = FormatNum(general.SlackOffWeightLbf);
        PuWeight = FormatNum(general.PickUpWeightLbf);
        Rpm = FormatNum(general.Rpm);
        Rop = FormatNum(general.RopFtPerHr);
        // An unknown code selects the first option, and DrillingInterval takes that option's code
        // only if the selection actually changes.
        DrillingInterval = general.DrillingInterval ?? DrillingIntervalCodes[0].Code;
        LoadDrillingIntervalSelection(DrillingInterval);
        Formation = general.Formation ?? "";
        DepthDrilled = FormatNum(general.DepthDrilledFt);

        LoadCasedHoleRows();
        LoadOpenHoleRows();
        LoadDrillStringRows();
        LoadBit();
        LoadNozzleRows();
        SyncWellReferenceMeasurements(well);
        Tfa = FormatNum(_data.TfaIn2);
        // A final metrics pass runs once every section has been loaded, so the total and status
        // reflect the complete sheet.
        RecalculateDrillStringMetrics();
        // This overload prefers the report's MeasuredDepthFt over the sheet's own MD.
        RefreshInsight(report);
    }

    /// <summary>
    /// Writes the screen into report.WellSheet, creating it if absent, and retargets _data to that
    /// object. Well-plan rows are written to the loaded Well, not to the report.
    /// </summary>
    public void ApplyTo(DailyReport report)
    {
        report.WellSheet ??= new WellReportData();
        _data = report.WellSheet;

        SaveGeneral();
        SaveCasedHoleRows();
        SaveOpenHoleRows();
        SaveDrillStringRows();
        SaveBitWithoutMetrics();
        SaveNozzles();
        SaveWellPlanRows();

        // The recalculation runs after every section is saved, so TFA and the other computed
        // values come from the newly stored inputs.
        WellSheetEngines.Recalculate(_data, true);
        Tfa = FormatNum(_data.TfaIn2);
        RecalculateDrillStringMetrics();

        report.MeasuredDepthFt = _data.General.MdFt;
        report.ReportDate = DateOnly.FromDateTime(ReportDate);
        ReportContextSync.ApplyWellSheetToReport(report, _well);
    }

    /// <summary>
    /// Setting Md runs OnMdChanged, which may also update DepthDrilled and Tvd. MdFt is then stored
    /// directly, so it is saved even in read-only mode, where that handler stops early.
    /// </summary>
    public void SyncMeasuredDepth(decimal mdFt)
    {
        Md = FormatNum(mdFt);
        _data.General.MdFt = mdFt;
        RecalculateDrillStringMetrics();
    }

    public void SyncReportDate(DateOnly date)
    {
        ReportDate = date.ToDateTime(TimeOnly.MinValue);
    }

    /// <summary>
    /// Flushes every section except the well plan, then normalizes and recalculates. The row views
    /// are updated while the recalculator is suspended, so these writes are not treated as user
    /// edits.
    /// </summary>
    [RelayCommand]
    private void Recalculate()
    {
        SaveGeneral();
        SaveCasedHoleRows();
        SaveOpenHoleRows();
        SaveDrillStringRows();
        SaveBitWithoutMetrics();
        SaveNozzles();
        // Row counts are captured before normalization so that a change in table structure can be
        // detected. For example, counts of (2,1,3) becoming (3,1,3) cause all three tables to be
        // reloaded.
        var structureBefore = (_data.CasedHole.Count, _data.OpenHole.Count, _data.DrillString.Count);
        WellReportDataNormalizer.EnsureStructure(_data);
        WellSheetEngines.Recalculate(_data, true);
        using (_recalculator.Suspend())
        {
            if (structureBefore != (_data.CasedHole.Count, _data.OpenHole.Count, _data.DrillString.Count))
            {
                LoadCasedHoleRows();
                LoadOpenHoleRows();
                LoadDrillStringRows();
            }
            else
            {
                // Indexing _data.CasedHole by i is in range here: the save step made its count
                // equal the row count, and normalization left the count unchanged.
                for (var i = 0; i < CasedHoleRows.Count; i++)
                    CasedHoleRows[i].Length = FormatNum(_data.CasedHole[i].LengthFt);
            }

            Tfa = FormatNum(_data.TfaIn2);
            // Tvd is overwritten only when the engine produced a value.
            if (_data.General.TvdFt is { } tvdFt)
                Tvd = FormatNum(tvdFt);
        }
        RecalculateDrillStringMetrics();
        RefreshInsight();
    }

    /// <summary>
    /// Receives the changed row and property name. Each branch saves only its own section back into
    /// _data, and unknown senders return without refreshing the insight.
    /// </summary>
    private void OnRowPropertyChanged(object? sender, string? propertyName)
    {
        if (_isPopulating || IsReadOnly)
            return;

        if (sender is CasedHoleRowVm cased)
        {
            // Changing Top or Shoe recomputes Length. Changing OD, weight or ID may derive the
            // other of weight or ID.
            if (propertyName == nameof(CasedHoleRowVm.Top) || propertyName == nameof(CasedHoleRowVm.Shoe))
                cased.Length = FormatNum(WellSheetEngines.CasingLength(ParseDecimal(cased.Top), ParseDecimal(cased.Shoe)));
            else if (propertyName == nameof(CasedHoleRowVm.Od) || propertyName == nameof(CasedHoleRowVm.Weight) || propertyName == nameof(CasedHoleRowVm.Id))
            {
                ApplyHomeTabularCalc(
                    cased,
                    propertyName,
                    cased.Od,
                    cased.Weight,
                    cased.Id,
                    weight => cased.Weight = weight,
                    id => cased.Id = id);
            }

            SaveCasedHoleRows();
        }
        else if (sender is DrillStringRowVm drill)
        {
            if (propertyName == nameof(DrillStringRowVm.Od) || propertyName == nameof(DrillStringRowVm.Weight) || propertyName == nameof(DrillStringRowVm.Id))
            {
                ApplyHomeTabularCalc(
                    drill,
                    propertyName,
                    drill.Od,
                    drill.Weight,
                    drill.Id,
                    weight => drill.Weight = weight,
                    id => drill.Id = id);
            }

            SaveDrillStringRows();
            RecalculateDrillStringMetrics();
        }
        else if (sender is OpenHoleRowVm)
        {
            SaveOpenHoleRows();
        }
        else if (sender is NozzleRowVm)
        {
            SaveNozzles();
            // If no TFA can be computed from the nozzles, the previous TfaIn2 stays and is shown
            // again.
            if (WellSheetEngines.ComputeTfaIn2(_data.Nozzles32nd) is { } tfaIn2)
                _data.TfaIn2 = tfaIn2;

            Tfa = FormatNum(_data.TfaIn2);
        }
        else
        {
            return;
        }

        RefreshInsight();
    }

    /// <summary>
    /// Fills in whichever of weight or ID the user has not typed, from OD and the other value,
    /// without overwriting a value the user entered. A field this method filled earlier (the
    /// displaced field) may be recomputed or cleared. Example: OD 5, weight typed and ID blank
    /// derives ID and records "Id". A later OD edit recomputes that ID. If the user then types an
    /// ID, the record is dropped and the typed weight is kept.
    /// </summary>
    private void ApplyHomeTabularCalc(
        object row,
        string changedProperty,
        string odText,
        string weightText,
        string idText,
        Action<string> setWeight,
        Action<string> setId)
    {
        // nameof yields plain "Weight" and "Id", which are the same strings the drill-string rows
        // report, so one pair serves both row types.
        const string weightField = nameof(CasedHoleRowVm.Weight);
        const string idField = nameof(CasedHoleRowVm.Id);

        var od = ParseDecimal(odText);
        var wt = ParseDecimal(weightText);
        var id = ParseDecimal(idText);

        _homeCalcField.TryGetValue(row, out var displaced);
        // Editing the field that was derived earlier means the user now owns it, so it is no
        // longer tracked.
        if (changedProperty == displaced)
        {
            _homeCalcField.Remove(row);
            displaced = null;
        }

        string? homeField;
        if (changedProperty == weightField)
            homeField = idField;
        else if (changedProperty == idField)
            homeField = weightField;
        else
            homeField = displaced ?? (string.IsNullOrWhiteSpace(idText) && wt.HasValue
                ? idField
                : string.IsNullOrWhiteSpace(weightText) && id.HasValue
                    ? weightField
                    : null);

        if (homeField is null)
            return;

        var derivesId = homeField == idField;
        // A non-blank target is left alone unless this method filled it earlier.
        if (!string.IsNullOrWhiteSpace(derivesId ? idText : weightText) && displaced != homeField)
            return;

        var derived = derivesId
            ? WellSheetEngines.IdFromOdWeight(od, wt)
            : WellSheetEngines.WeightFromOdId(od, id);

        // A failed derivation writes nothing into a field the user never had filled automatically.
        // A previously derived field is instead cleared to "", so no stale value remains.
        if (!derived.HasValue && displaced != homeField)
            return;

        if (derivesId)
            setId(FormatNum(derived));
        else
            setWeight(FormatNum(derived));

        if (!derived.HasValue)
        {
            _homeCalcField.Remove(row);
            return;
        }

        // Recorded after the setter runs, so this entry is the final state for the row even if the
        // setter leads back into this method.
        _homeCalcField[row] = homeField;
    }

    private void RefreshInsight(DailyReport report)
    {
        var insight = WellSheetEngines.Analyze(
            _data,
            report.MeasuredDepthFt ?? _data.General.MdFt);
        WellSheetInsight = Localization.InsightLocalization.WellSheet(_localization, insight);
    }

    /// <summary>
    /// Uses the stored MD, falling back to the Md text when the stored value is null.
    /// </summary>
    private void RefreshInsight()
    {
        var md = _data.General.MdFt;
        if (!md.HasValue && decimal.TryParse(Md, out var parsedMd))
            md = parsedMd;

        WellSheetInsight = Localization.InsightLocalization.WellSheet(_localization, WellSheetEngines.Analyze(_data, md));
    }

    /// <summary>
    /// Recomputes the status, which also rereads the ShowCalculationWarnings setting.
    /// </summary>
    public void RefreshWarningDisplay()
    {
        RecalculateDrillStringMetrics();
    }

    /// <summary>
    /// The status text is always set, but the warning flag also depends on the setting. Example: MD
    /// 10000 with a total of 9950 gives the "under MD" text and a warning when warnings are
    /// enabled. A blank or zero MD gives the "add MD" text and no warning.
    /// </summary>
    private void RecalculateDrillStringMetrics()
    {
        var total = WellSheetEngines.DrillStringTotalFt(_data);
        DrillStringTotal = FormatNum(total);

        var md = ParseDecimal(Md);
        var showWarnings = _settings.Load().ShowCalculationWarnings;
        DrillStringStatusIsWarning = showWarnings && md is > 0 && total != md;

        string statusKey;
        if (md is > 0)
            statusKey = total < md
                ? AppStrings.HomeDrillStringUnderMd
                : total > md
                    ? AppStrings.HomeDrillStringOverMd
                    : AppStrings.HomeDrillStringMatchesMd;
        else
            statusKey = AppStrings.HomeDrillStringAddMd;

        DrillStringStatusText = _localization.Get(statusKey);
    }

    private void ResetDrillingIntervalOptions()
    {
        // The current code is captured before Clear so that the same interval is selected again in
        // the rebuilt list.
        var current = DrillingInterval;
        DrillingIntervalOptions.Clear();
        foreach (var (code, labelKey) in DrillingIntervalCodes)
            DrillingIntervalOptions.Add(new LocalizedOptionVm { Code = code, Label = _localization.Get(labelKey) });

        LoadDrillingIntervalSelection(current);
    }

    /// <summary>
    /// The match ignores case. With no match, the first option is selected, and with an empty list
    /// the selection becomes null.
    /// </summary>
    private void LoadDrillingIntervalSelection(string? code = null)
    {
        code ??= DrillingInterval;
        SelectedDrillingInterval =
            DrillingIntervalOptions.FirstOrDefault(o => string.Equals(o.Code, code, StringComparison.OrdinalIgnoreCase))
            ?? DrillingIntervalOptions.FirstOrDefault();
    }

    public void RefreshLocalization()
    {
        ResetDrillingIntervalOptions();
        RecalculateDrillStringMetrics();
        RefreshInsight();
    }

    [RelayCommand]
    private void AddCasedHoleRow()
    {
        if (IsReadOnly) return;
        // A model row and its view row are added together so that indices in _data and the
        // collection stay aligned. Row numbers are 1-based.
        _data.CasedHole.Add(new CasedHoleRow());
        CasedHoleRows.Add(new CasedHoleRowVm { RowNumber = CasedHoleRows.Count + 1 });
    }

    [RelayCommand]
    private void AddOpenHoleRow()
    {
        if (IsReadOnly) return;
        _data.OpenHole.Add(new OpenHoleRow());
        OpenHoleRows.Add(new OpenHoleRowVm { RowNumber = OpenHoleRows.Count + 1 });
    }

    /// <summary>
    /// Sets one row's length so the string total equals MD. Example: MD 10000 with rows of 9000,
    /// 500 and 300 targets the last positive row, subtracts the other 9500 and sets it to 500.
    /// Results below zero are floored at 0, and a missing or non-positive MD does nothing.
    /// </summary>
    [RelayCommand]
    private void AdjustDrillStringLength()
    {
        if (IsReadOnly) return;
        var md = ParseDecimal(Md);
        if (md is null || md.Value <= 0) return;
        SaveDrillStringRows();

        // The last row with a positive length is preferred; otherwise the last row is used.
        var target = DrillStringRows.LastOrDefault(r => ParseDecimal(r.Length) is > 0)
            ?? DrillStringRows.LastOrDefault();
        if (target is null) return;

        var othersTotal = DrillStringRows.Where(r => !ReferenceEquals(r, target)).Sum(r => ParseDecimal(r.Length) ?? 0);
        target.Length = FormatNum(Math.Max(0, md.Value - othersTotal));
        SaveDrillStringRows();
        Recalculate();
    }

    [RelayCommand]
    private void AddDrillStringRow()
    {
        if (IsReadOnly) return;
        _data.DrillString.Add(new DrillStringRow());
        DrillStringRows.Add(new DrillStringRowVm { RowNumber = DrillStringRows.Count + 1 });
        RecalculateDrillStringMetrics();
    }

    [RelayCommand]
    private void RemoveDrillStringRow(object? parameter)
    {
        if (IsReadOnly) return;
        // A row given as the command parameter wins over the current selection.
        var row = ContextResolver.ResolveContext<DrillStringRowVm>(parameter) ?? SelectedDrillStringRow;
        RemoveTabularRow(DrillStringRows, _data.DrillString, row, item => SelectedDrillStringRow = item);
        Recalculate();
    }

    [RelayCommand]
    private void RemoveCasedHoleRow(object? parameter)
    {
        if (IsReadOnly) return;
        var row = ContextResolver.ResolveContext<CasedHoleRowVm>(parameter) ?? SelectedCasedHoleRow;
        RemoveTabularRow(CasedHoleRows, _data.CasedHole, row, item => SelectedCasedHoleRow = item);
        Recalculate();
    }

    [RelayCommand]
    private void RemoveOpenHoleRow(object? parameter)
    {
        if (IsReadOnly) return;
        // Open-hole rows have no selection property, so only the command parameter can pick the
        // row.
        var row = ContextResolver.ResolveContext<OpenHoleRowVm>(parameter);
        RemoveTabularRow(OpenHoleRows, _data.OpenHole, row, _ => { });
        Recalculate();
    }

    /// <summary>
    /// Removes a row from both the view and the model at the same index, then renumbers the rows
    /// and selects a neighbour. The table is never left empty: removing the only row replaces it
    /// with a blank one and resets data[0].
    /// </summary>
    private static void RemoveTabularRow<TVm, T>(
        ObservableCollection<TVm> rows,
        List<T> data,
        TVm? target,
        Action<TVm> setSelected)
        where TVm : class
        where T : class, new()
    {
        if (target is null || !rows.Contains(target)) return;

        var index = rows.IndexOf(target);
        if (rows.Count <= 1)
        {
            rows.RemoveAt(0);
            rows.Add(CreateTabularRowClone(target));
            if (data.Count > 0)
                data[0] = new T();
            else
                data.Add(new T());
            SyncTabularData(rows);
            setSelected(rows[0]);
            return;
        }

        rows.RemoveAt(index);
        if (index >= 0 && index < data.Count)
            data.RemoveAt(index);
        SyncTabularData(rows);
        // The index is clamped so that removing the last row selects the new last row. For
        // example, removing index 2 of 3 selects index 1.
        setSelected(rows[Math.Clamp(index, 0, rows.Count - 1)]);
    }

    /// <summary>
    /// Renumbers rows 1, 2, 3 and so on after a removal. Collections of other row types are left
    /// untouched.
    /// </summary>
    private static void SyncTabularData<TVm>(ObservableCollection<TVm> rows)
        where TVm : class
    {
        for (var i = 0; i < rows.Count; i++)
        {
            switch (rows[i])
            {
                case DrillStringRowVm d:
                    d.RowNumber = i + 1;
                    break;
                case CasedHoleRowVm c:
                    c.RowNumber = i + 1;
                    break;
                case OpenHoleRowVm o:
                    o.RowNumber = i + 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Produces a blank row of the same type numbered 1. Unrecognized types return the source row
    /// itself.
    /// </summary>
    private static TVm CreateTabularRowClone<TVm>(TVm source)
        where TVm : class =>
        source switch
        {
            DrillStringRowVm => (TVm)(object)new DrillStringRowVm { RowNumber = 1 },
            CasedHoleRowVm => (TVm)(object)new CasedHoleRowVm { RowNumber = 1 },
            OpenHoleRowVm => (TVm)(object)new OpenHoleRowVm { RowNumber = 1 },
            _ => source
        };

    private void SaveGeneral()
    {
        var g = _data.General;
        g.UserReportNumber = UserReportNo;
        g.ReportTime = ReportTime;
        g.Activity = Activity;
        g.Engineer = Engineer;
        g.CellPhone = Cell;
        g.OfficePhone = Office;
        g.Email = Email;
        g.MdFt = ParseDecimal(Md);
        g.TvdFt = ParseDecimal(Tvd);
        g.IncDeg = ParseDecimal(Inc);
        g.AziDeg = ParseDecimal(Azi);
        g.WobLbf = ParseDecimal(Wob);
        g.RotatingWeightLbf = ParseDecimal(RotWeight);
        g.SlackOffWeightLbf = ParseDecimal(SoWeight);
        g.PickUpWeightLbf = ParseDecimal(PuWeight);
        g.Rpm = ParseDecimal(Rpm);
        g.RopFtPerHr = ParseDecimal(Rop);
        g.DrillingInterval = DrillingInterval;
        g.Formation = Formation;
        g.DepthDrilledFt = ParseDecimal(DepthDrilled);
    }

    private void SaveCasedHoleRows()
    {
        // The model list is grown or trimmed from the end first, so index i below always exists.
        EnsureCasedHoleSize();
        for (var i = 0; i < CasedHoleRows.Count; i++)
        {
            var vm = CasedHoleRows[i];
            var d = _data.CasedHole[i];
            d.Description = vm.Description;
            d.OdIn = ParseDecimal(vm.Od);
            d.WeightLbPerFt = ParseDecimal(vm.Weight);
            d.IdIn = ParseDecimal(vm.Id);
            d.TopFt = ParseDecimal(vm.Top);
            d.ShoeFt = ParseDecimal(vm.Shoe);
            d.LengthFt = ParseDecimal(vm.Length);
        }
    }

    private void SaveOpenHoleRows()
    {
        EnsureOpenHoleSize();
        for (var i = 0; i < OpenHoleRows.Count; i++)
        {
            var vm = OpenHoleRows[i];
            var d = _data.OpenHole[i];
            d.Description = vm.Description;
            d.IdIn = ParseDecimal(vm.Id);
            d.MdFt = ParseDecimal(vm.Md);
            d.WashoutPercent = ParseDecimal(vm.Washout);
        }
    }

    private void EnsureCasedHoleSize()
    {
        while (_data.CasedHole.Count < CasedHoleRows.Count)
            _data.CasedHole.Add(new CasedHoleRow());
        while (_data.CasedHole.Count > CasedHoleRows.Count)
            _data.CasedHole.RemoveAt(_data.CasedHole.Count - 1);
    }

    private void EnsureOpenHoleSize()
    {
        while (_data.OpenHole.Count < OpenHoleRows.Count)
            _data.OpenHole.Add(new OpenHoleRow());
        while (_data.OpenHole.Count > OpenHoleRows.Count)
            _data.OpenHole.RemoveAt(_data.OpenHole.Count - 1);
    }

    private void SaveDrillStringRows()
    {
        while (_data.DrillString.Count < DrillStringRows.Count)
            _data.DrillString.Add(new DrillStringRow());
        while (_data.DrillString.Count > DrillStringRows.Count)
            _data.DrillString.RemoveAt(_data.DrillString.Count - 1);

        for (var i = 0; i < DrillStringRows.Count; i++)
        {
            var vm = DrillStringRows[i];
            var d = _data.DrillString[i];
            d.Description = vm.Description;
            d.OdIn = ParseDecimal(vm.Od);
            d.WeightLbPerFt = ParseDecimal(vm.Weight);
            d.IdIn = ParseDecimal(vm.Id);
            d.LengthFt = ParseDecimal(vm.Length);
        }
    }

    private void SaveBitWithoutMetrics()
    {
        _data.Bit.Type = BitType;
        _data.Bit.SizeIn = ParseDecimal(BitSize);
        _data.Bit.Manufacturer = BitManufacturer;
        _data.Bit.BitNumber = BitNumber;
        _data.Bit.DepthOutFt = ParseDecimal(BitDepthOut);
        _data.Bit.DepthInFt = ParseDecimal(BitDepthIn);
    }

    /// <summary>
    /// Only existing nozzle slots are overwritten. The list length comes from the model and never
    /// changes here, and extra view rows are ignored.
    /// </summary>
    private void SaveNozzles()
    {
        for (var i = 0; i < _data.Nozzles32nd.Count && i < NozzleRows.Count; i++)
            _data.Nozzles32nd[i] = ParseDecimal(NozzleRows[i].Value);
    }

    /// <summary>
    /// Rebuilds every row as a new instance. Callers suspend the recalculator so these assignments
    /// are not handled as edits.
    /// </summary>
    private void LoadCasedHoleRows()
    {
        CasedHoleRows.Clear();
        var i = 1;
        foreach (var r in _data.CasedHole)
        {
            CasedHoleRows.Add(new CasedHoleRowVm
            {
                RowNumber = i++,
                Description = r.Description ?? "",
                Od = FormatNum(r.OdIn),
                Weight = FormatNum(r.WeightLbPerFt),
                Id = FormatNum(r.IdIn),
                Top = FormatNum(r.TopFt),
                Shoe = FormatNum(r.ShoeFt),
                Length = FormatNum(r.LengthFt)
            });
        }
    }

    private void LoadOpenHoleRows()
    {
        OpenHoleRows.Clear();
        var i = 1;
        foreach (var r in _data.OpenHole)
        {
            OpenHoleRows.Add(new OpenHoleRowVm
            {
                RowNumber = i++,
                Description = r.Description ?? "",
                Id = FormatNum(r.IdIn),
                Md = FormatNum(r.MdFt),
                Washout = FormatNum(r.WashoutPercent)
            });
        }
    }

    private void LoadDrillStringRows()
    {
        DrillStringRows.Clear();
        var i = 1;
        foreach (var r in _data.DrillString)
        {
            DrillStringRows.Add(new DrillStringRowVm
            {
                RowNumber = i++,
                Description = r.Description ?? "",
                Od = FormatNum(r.OdIn),
                Weight = FormatNum(r.WeightLbPerFt),
                Id = FormatNum(r.IdIn),
                Length = FormatNum(r.LengthFt)
            });
        }
    }

    private void LoadBit()
    {
        var bit = _data.Bit;
        var bitType = bit.Type ?? "";
        // The bit-type options are replaced using the report's stored type before BitType is set,
        // so the list is updated before the value is assigned.
        CollectionHelper.ReplaceCatalog(
            BitTypeOptions,
            BitTypeCatalog.OptionsWith(new SingleItemList<string>(bitType)));
        BitType = bitType;
        BitSize = FormatNum(bit.SizeIn);
        BitManufacturer = bit.Manufacturer ?? "";
        BitNumber = bit.BitNumber ?? "";
        BitDepthOut = FormatNum(bit.DepthOutFt);
        BitDepthIn = FormatNum(bit.DepthInFt);
    }

    private void SyncWellReferenceMeasurements(Well well)
    {
        // A missing plan is created on the Well itself, so loading can change the well object.
        well.WellPlan ??= new WellPlanData();
        CollectionHelper.ReplaceCatalog(
            MudTypeOptions,
            MudTypeCatalog.OptionsWith(well.WellPlan.Rows.Select(r => r.MudType)));

        WellPlanRows.Clear();
        foreach (var r in well.WellPlan.Rows)
            WellPlanRows.Add(new WellPlanRowVm
            {
                Interval = r.Interval,
                PlannedMdFt = FormatNum(r.PlannedMdFt),
                PlannedTvdFt = FormatNum(r.PlannedTvdFt),
                MudType = r.MudType ?? "",
                PlannedMwPpg = FormatNum(r.PlannedMwPpg),
                Remarks = r.Remarks ?? ""
            });
    }

    /// <summary>
    /// Does nothing when no well has been loaded. Blank mud types and remarks are stored as null,
    /// and other text is trimmed.
    /// </summary>
    private void SaveWellPlanRows()
    {
        if (_well is null)
            return;

        _well.WellPlan ??= new WellPlanData();

        while (_well.WellPlan.Rows.Count < WellPlanRows.Count)
            _well.WellPlan.Rows.Add(new WellPlanRow());

        while (_well.WellPlan.Rows.Count > WellPlanRows.Count)
            _well.WellPlan.Rows.RemoveAt(_well.WellPlan.Rows.Count - 1);

        for (var i = 0; i < WellPlanRows.Count; i++)
        {
            var v = WellPlanRows[i];
            var r = _well.WellPlan.Rows[i];
            r.Interval = v.Interval;
            r.PlannedMdFt = ParseDecimal(v.PlannedMdFt);
            r.PlannedTvdFt = ParseDecimal(v.PlannedTvdFt);
            r.MudType = string.IsNullOrWhiteSpace(v.MudType) ? null : v.MudType.Trim();
            r.PlannedMwPpg = ParseDecimal(v.PlannedMwPpg);
            r.Remarks = string.IsNullOrWhiteSpace(v.Remarks) ? null : v.Remarks.Trim();
        }
    }

    /// <summary>
    /// One row is created for each model nozzle slot, so the model sets the number of nozzle rows.
    /// </summary>
    private void LoadNozzleRows()
    {
        NozzleRows.Clear();
        for (var i = 0; i < _data.Nozzles32nd.Count; i++)
            NozzleRows.Add(new NozzleRowVm { RowNumber = i + 1, Value = FormatNum(_data.Nozzles32nd[i]) });
    }

    [RelayCommand]
    private async Task OpenTubularPickerAsync(object? parameter)
    {
        // Without a Shell there is nothing to push the picker onto, so the command returns.
        if (Shell.Current is null)
            return;

        // Only a parameter matching the drill-string key targets drill pipe. Any other value
        // targets cased hole.
        var isPipe = string.Equals(ContextResolver.ResolveKey(parameter), TubularSections.DrillString, StringComparison.OrdinalIgnoreCase);
        var section = isPipe ? TubularSections.DrillString : TubularSections.CasedHole;
        // The row comes from the selection's 1-based RowNumber and defaults to index 0 when
        // nothing is selected.
        var rowIndex = isPipe
            ? Math.Max(0, (SelectedDrillStringRow?.RowNumber ?? 1) - 1)
            : Math.Max(0, (SelectedCasedHoleRow?.RowNumber ?? 1) - 1);

        _tubularPick.Target = section;
        _tubularPick.RowIndex = rowIndex;
        // Section and row index are captured now, so changing the selection while the picker is
        // open does not redirect the pick.
        _tubularPick.OnPicked = entry => ApplyTubularPick(entry, section, rowIndex);
        await _overlay.PushAsync<TubularPickerPage>();
    }

    private void ApplyTubularPick(TubularEntry entry, string section, int rowIndex)
    {
        // Suspended so the four property writes do not each trigger weight and ID derivation. A
        // single full Recalculate follows.
        using (_recalculator.Suspend())
            ApplyTubularPickInternal(entry, section, rowIndex);
        Recalculate();
    }

    private void ApplyTubularPickInternal(TubularEntry entry, string section, int rowIndex)
    {
        if (string.Equals(section, TubularSections.DrillString, StringComparison.OrdinalIgnoreCase))
        {
            // An index out of range, as after the row was removed while the picker was open, is
            // ignored.
            if (rowIndex < 0 || rowIndex >= DrillStringRows.Count)
                return;
            var drill = DrillStringRows[rowIndex];
            // The picked weight and ID are treated as entered values, so no derived-field record
            // is kept for the row.
            _homeCalcField.Remove(drill);
            drill.Description = entry.Description ?? "";
            drill.Od = FormatNum(entry.NominalOdIn);
            drill.Weight = FormatNum(entry.EffectiveWtLbPerFt);
            drill.Id = FormatNum(entry.PipeIdIn);
        }
        else
        {
            if (rowIndex < 0 || rowIndex >= CasedHoleRows.Count)
                return;
            var cased = CasedHoleRows[rowIndex];
            _homeCalcField.Remove(cased);
            cased.Description = entry.Description ?? "";
            cased.Od = FormatNum(entry.NominalOdIn);
            cased.Weight = FormatNum(entry.EffectiveWtLbPerFt);
            cased.Id = FormatNum(entry.PipeIdIn);
        }
    }

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    /// <summary>
    /// Null formats as "". Values use invariant formatting, matching the DecimalText parsing used
    /// for input.
    /// </summary>
    private static string FormatNum(decimal? v) =>
        v?.ToString(DecimalText.Invariant) ?? "";

    private static string FormatNum(decimal v) => v.ToString(DecimalText.Invariant);

    private static decimal? ParseDecimal(string? value) => DecimalText.Parse(value);
}
