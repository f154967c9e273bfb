/*
 * Backs the well sheet of a daily report as editable text fields and row tables. Load copies a
 * report's WellReportData, and the Well's plan, into string properties and row collections under a
 * binding guard. Edits flow back through the Read* methods and are recalculated by
 * WellSheetEngines. ApplyTo writes everything back and syncs the report. Live edits on watched
 * rows arrive in OnLiveEdit, which derives casing length, Weight or Id and nozzle TFA as the user
 * types. `_data`, `_well` and the row collections must stay index-aligned, so every add or remove
 * touches both sides.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Core.Settings;
using App.Client.Maui.Views;
using App.Client.Maui.Ui;
using Microsoft.Maui.Controls;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Core.Survey;

namespace App.Client.Maui.ViewModels;

public partial class WellTabViewModel : ObservableObject, IReportTab
{
    private readonly TubularPickSession _tubularPick;
    private readonly IShellOverlayService _overlay;
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _loc;
    /// <summary>
    /// Each Code is what gets stored in DrillingInterval and the report data; each LabelKey is only
    /// looked up through the localization service to build the picker labels.
    /// </summary>
    private static readonly (string Code, string LabelKey)[] DrillingIntervalDefs =
    [
        ("WORK OVER", "Well_Int_WorkOver"),
        ("DRILLING", "Well_Int_Drilling"),
        ("RIG DOWN", "Well_Int_RigDown"),
        ("TRIPPING", "Well_Int_Tripping"),
        ("CIRCULATING", "Well_Int_Circulating"),
        ("LOGGING", "Well_Int_Logging"),
        ("CEMENTING", "Well_Int_Cementing"),
        ("OTHER", "Well_Int_Other")
    ];

    /// <summary>
    /// Points at the report's own WellSheet object after Load or ApplyTo, so Read* methods mutate
    /// the report in place rather than a copy.
    /// </summary>
    private WellReportData _data = new();
    /// <summary>
    /// Set by LoadCore; ReadWellPlan writes plan rows into this Well, and ApplyTo passes it to
    /// ReportContextSync.
    /// </summary>
    private Well _well = null!;
    /// <summary>
    /// Stays false until the first Load completes, which keeps ApplyTo from overwriting a report
    /// with the default empty field values.
    /// </summary>
    private bool _hasLoadedReport;
    private readonly LiveRecalc _live;
    /// <summary>
    /// True only while Load runs; OnLiveEdit and most of OnMdChanged return early on it, so
    /// property setters fired during binding do not write back or derive values.
    /// </summary>
    private bool _binding;

    /// <summary>Previous report MD (ft) for auto drill length — from host.</summary>
    public Func<decimal?>? PreviousReportMd { get; set; }

    /// <summary>
    /// Gates every editing path: OnLiveEdit, OnMdChanged, and each add, remove and adjust command
    /// return early when set.
    /// </summary>
    [ObservableProperty]
    private bool _isReadOnly;

    // General
    [ObservableProperty] private string _reportNo = "";
    [ObservableProperty] private string _userReportNo = "";
    [ObservableProperty] private DateTime _reportDate = DateTime.Today;
    [ObservableProperty] private string _reportTime = "00:00";
    [ObservableProperty] private string _activity = "";
    [ObservableProperty] private string _engineer = "";
    [ObservableProperty] private string _cell = "";
    [ObservableProperty] private string _office = "";
    [ObservableProperty] private string _email = "";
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
    /// <summary>
    /// Default shown before any report is loaded; LoadCore uses the same code when the stored
    /// interval is null.
    /// </summary>
    [ObservableProperty] private string _drillingInterval = "WORK OVER";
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
    /// <summary>
    /// True only when calculation warnings are enabled in settings and the total string length
    /// differs from a positive MD.
    /// </summary>
    [ObservableProperty] private bool _drillStringStatusIsWarning;
    [ObservableProperty] private string _wellSheetInsight = "";

    [ObservableProperty]
    private CasedHoleRowVm? _selectedCasedHoleRow;

    [ObservableProperty]
    private DrillStringRowVm? _selectedDrillStringRow;

    public ObservableCollection<CasedHoleRowVm> CasedHoleRows { get; } = [];
    public ObservableCollection<OpenHoleRowVm> OpenHoleRows { get; } = [];
    public ObservableCollection<DrillStringRowVm> DrillStringRows { get; } = [];
    public ObservableCollection<NozzleRowVm> NozzleRows { get; } = [];
    public ObservableCollection<WellPlanRowVm> WellPlanRows { get; } = [];
    public ObservableCollection<string> MudTypeOptions { get; } = new(MudTypeCatalog.All);
    public ObservableCollection<string> BitTypeOptions { get; } = new(BitTypeCatalog.All);
    /// <summary>
    /// Holds 48 half-hour slots from 00:00 to 23:30; EnsureReportTimeOption inserts any other
    /// stored time so the picker can still show it.
    /// </summary>
    public ObservableCollection<string> ReportTimeOptions { get; } =
        new(Enumerable.Range(0, 24).SelectMany(h => new[] { $"{h:D2}:00", $"{h:D2}:30" }));
    /// <summary>
    /// Rebuilt from DrillingIntervalDefs on every language change, plus one extra entry for any
    /// stored code not in that table.
    /// </summary>
    public ObservableCollection<LocalizedOptionVm> DrillingIntervalOptions { get; } = new();

    [ObservableProperty]
    private LocalizedOptionVm? _selectedDrillingInterval;

    /// <summary>
    /// All dependencies come from the host; the interval options are built before the LiveRecalc
    /// exists. Only the four table collections are watched, so well plan edits never reach
    /// OnLiveEdit.
    /// </summary>
    public WellTabViewModel(
        TubularPickSession tubularPick,
        IShellOverlayService overlay,
        IAppSettingsStore settings,
        ILocalizationService loc)
    {
        _tubularPick = tubularPick;
        _overlay = overlay;
        _settings = settings;
        _loc = loc;
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        RefreshDrillingIntervalOptions();
        // OnLiveEdit receives the edited row object and the name of the changed property.
        _live = new LiveRecalc(OnLiveEdit);
        _live.WatchCollection(CasedHoleRows);
        _live.WatchCollection(OpenHoleRows);
        _live.WatchCollection(DrillStringRows);
        _live.WatchCollection(NozzleRows);
    }

    /// <summary>
    /// Keeps ReportTimeOptions in ordinal order. Example: "07:15" is missing, the loop stops at
    /// "07:30", the first entry comparing greater, and inserts it just after "07:00". Blank or
    /// already listed times are ignored.
    /// </summary>
    private void EnsureReportTimeOption(string? time)
    {
        if (string.IsNullOrWhiteSpace(time) || ReportTimeOptions.Contains(time))
            return;

        var insertAt = 0;
        while (insertAt < ReportTimeOptions.Count &&
               string.CompareOrdinal(ReportTimeOptions[insertAt], time) < 0)
            insertAt++;

        ReportTimeOptions.Insert(insertAt, time);
    }

    /// <summary>
    /// The _binding flag and the Suppress scope both span the whole rebind. _binding is cleared in
    /// finally so a failing load cannot leave the tab ignoring edits.
    /// </summary>
    public void Load(DailyReport report, Well well)
    {
        _binding = true;
        try
        {
            using (_live.Suppress())
            {
                // Derived Weight and Id markers are keyed by row object identity. The old rows are
                // about to be replaced, so their markers are dropped.
                _derivedDiameter.Clear();
                LoadCore(report, well);
                _hasLoadedReport = true;
            }
        }
        finally
        {
            _binding = false;
        }
    }

    /// <summary>
    /// Normalizes and recalculates the data before anything is copied into fields, so tables and
    /// TFA show engine results. Text fields fall back from the well sheet to the report metadata,
    /// then to the Well's contact fields, then to empty.
    /// </summary>
    private void LoadCore(DailyReport report, Well well)
    {
        _well = well;
        // A report without a well sheet gets a new one attached here; Load therefore mutates the
        // report it is given.
        report.WellSheet ??= new WellReportData();
        _data = report.WellSheet;
        WellReportDataNormalizer.EnsureStructure(_data);
        ReportContextSync.SyncMeasuredDepth(report);
        WellSheetEngines.Recalculate(_data);
        var g = _data.General;
        ReportNo = report.ReportNumber.ToString();
        UserReportNo = g.UserReportNumber ?? "";
        ReportDate = report.ReportDate.ToDateTime(TimeOnly.MinValue);
        // Falls back to the report's CALVORIX metadata, then to midnight.
        var rt = g.ReportTime ?? report.CalvorixMeta?.ReportTime ?? "00:00";
        // Must run before ReportTime is assigned so the picker already contains the stored value.
        EnsureReportTimeOption(rt);
        ReportTime = rt;
        Activity = g.Activity ?? report.CalvorixMeta?.Activity ?? "";
        Engineer = g.Engineer ?? report.CalvorixMeta?.EngineerName ?? "";
        Cell = g.CellPhone ?? "";
        Office = g.OfficePhone ?? well.MudCompanyPhone ?? "";
        Email = g.Email ?? report.CalvorixMeta?.EngineerEmail ?? well.MudCompanyEmail ?? "";
        // Uses the sheet's MD first and the report's MeasuredDepthFt only when the sheet has none.
        Md = LengthText(g.MdFt ?? report.MeasuredDepthFt);
        Tvd = F(g.TvdFt);
        Inc = F(g.IncDeg);
        Azi = F(g.AziDeg);
        Wob = F(g.WobLbf);
        RotWeight = F(g.RotatingWeightLbf);
        SoWeight = F(g.SlackOffWeightLbf);
        PuWeight = F(g.PickUpWeightLbf);
        Rpm = F(g.Rpm);
        Rop = F(g.RopFtPerHr);
        DrillingInterval = g.DrillingInterval ?? "WORK OVER";
        // Selecting the matching option writes its Code back through
        // OnSelectedDrillingIntervalChanged, so a stored "drilling" becomes "DRILLING".
        SyncSelectedDrillingInterval();
        Formation = g.Formation ?? "";
        DepthDrilled = F(g.DepthDrilledFt);
        // Rows are rebuilt from `_data` after EnsureStructure, so each view row index matches a
        // data row index.
        BindCasedHole();
        BindOpenHole();
        BindDrillString();
        BindBit();
        BindNozzles();
        BindWellPlan(well);
        Tfa = F(_data.TfaIn2);
        // Status and insight are computed last because they read the MD field and the freshly
        // bound tables.
        UpdateDrillStringStatus();
        UpdateWellSheetInsight(report);
    }

    /// <summary>Reflects in-memory well sheet; then writes CALVORIX-linked columns on the daily report.</summary>
    public void ApplyTo(DailyReport report)
    {
        // Skipped until Load has run, so an untouched tab never writes blank values over a report.
        if (!_hasLoadedReport)
            return;

        // Re-points `_data` at the target report's sheet, so the Read* calls below write into this
        // report even if it differs from the loaded one.
        report.WellSheet ??= new WellReportData();
        _data = report.WellSheet;

        ReadGeneral();
        ReadCasedHole();
        ReadOpenHole();
        ReadDrillString();
        ReadBit();
        ReadNozzles();
        ReadWellPlan();
        // Recalculation runs after every table is read, so derived values such as TFA reflect the
        // current field text.
        WellSheetEngines.Recalculate(_data);
        Tfa = F(_data.TfaIn2);
        UpdateDrillStringStatus();
        // The report's MD is taken from the parsed sheet value; a blank MD field sets it to null.
        report.MeasuredDepthFt = _data.General.MdFt;
        report.ReportDate = DateOnly.FromDateTime(ReportDate);
        // Runs last, after the sheet and report MD and date are final, so the sync sees the values
        // just written.
        ReportContextSync.ApplyWellSheetToReport(report, _well);
    }

    /// <summary>Follow daily report MD when MD changes (well tab tables only).</summary>
    public void SyncMeasuredDepth(decimal mdFt)
    {
        // Setting Md also runs OnMdChanged, which outside binding stores the MD and updates depth
        // drilled, TVD and the insight.
        Md = LengthText(mdFt);
        _data.General.MdFt = mdFt;
        UpdateDrillStringStatus();
    }

    public void SyncReportDate(DateOnly date) =>
        ReportDate = date.ToDateTime(TimeOnly.MinValue);

    /// <summary>
    /// Reads the general fields and the four tables, excluding the well plan, normalizes and
    /// recalculates, then pushes engine results back to the view inside a Suppress scope.
    /// </summary>
    [RelayCommand]
    private void Recalculate()
    {
        ReadGeneral();
        ReadCasedHole();
        ReadOpenHole();
        ReadDrillString();
        ReadBit();
        ReadNozzles();

        // Counts are captured before EnsureStructure because it may add or remove rows, and a
        // changed count means the view tables no longer line up with the data.
        var rowCounts = (_data.CasedHole.Count, _data.OpenHole.Count, _data.DrillString.Count);
        WellReportDataNormalizer.EnsureStructure(_data);
        WellSheetEngines.Recalculate(_data);

        using (_live.Suppress())
        {
            // When counts change the three tables are fully rebound. Otherwise only cased-hole
            // lengths are refreshed, which keeps the existing row objects and the user's
            // selection.
            if (rowCounts != (_data.CasedHole.Count, _data.OpenHole.Count, _data.DrillString.Count))
            {
                BindCasedHole();
                BindOpenHole();
                BindDrillString();
            }
            else
            {
                for (var i = 0; i < CasedHoleRows.Count; i++)
                    CasedHoleRows[i].Length = F(_data.CasedHole[i].LengthFt);
            }

            Tfa = F(_data.TfaIn2);
            // TVD is only overwritten when the engine produced a value, so a blank result does not
            // erase the typed TVD.
            if (_data.General.TvdFt != null)
                Tvd = F(_data.General.TvdFt);
        }

        // Done outside the Suppress scope since these only set status properties and read the
        // data.
        UpdateDrillStringStatus();
        UpdateWellSheetInsightFromData();
    }

    /// <summary>
    /// Each edit writes only the affected table back into `_data` before the insight is refreshed.
    /// Edits from an unknown sender return without refreshing.
    /// </summary>
    private void OnLiveEdit(object? sender, string property)
    {
        if (_binding || IsReadOnly) return;

        if (sender is CasedHoleRowVm c)
        {
            // Editing Top or Shoe recomputes Length; the new Length text raises its own live edit,
            // which changes neither Top nor Shoe and so does not loop.
            if (property is "Top" or "Shoe")
                c.Length = F(WellSheetEngines.CasingLength(P(c.Top), P(c.Shoe)));
            else if (property is "Od" or "Weight" or "Id")
                DeriveDiameter(c, property, c.Od, c.Weight, c.Id, v => c.Weight = v, v => c.Id = v);
            // The row edit is saved into `_data` immediately so the insight below is computed from
            // current text.
            ReadCasedHole();
        }
        else if (sender is DrillStringRowVm d)
        {
            // Drill string rows also affect the total string length, hence the status update after
            // reading them.
            if (property is "Od" or "Weight" or "Id")
                DeriveDiameter(d, property, d.Od, d.Weight, d.Id, v => d.Weight = v, v => d.Id = v);
            ReadDrillString();
            UpdateDrillStringStatus();
        }
        else if (sender is OpenHoleRowVm)
            ReadOpenHole();
        else if (sender is NozzleRowVm)
        {
            // TFA is computed here directly from the nozzle sizes, without a full recalculation.
            ReadNozzles();
            _data.TfaIn2 = WellSheetEngines.ComputeTfaIn2(_data.Nozzles32nd);
            Tfa = F(_data.TfaIn2);
        }
        else
            return;
        UpdateWellSheetInsightFromData();
    }

    // Per-row record of which diameter field (Weight or Id) was last auto-computed.
    private readonly Dictionary<object, string?> _derivedDiameter = new(ReferenceEqualityComparer.Instance);

    /// <summary>
    /// Keeps one of Weight or Id computed from OD and the other. Example: Od "5", Weight "19.5", Id
    /// blank, user edits Od: target becomes Id, Id is computed and recorded as derived. Editing
    /// Weight later recomputes Id. Editing Id instead clears the marker, makes Id a direct entry,
    /// and leaves the typed Weight alone.
    /// </summary>
    private void DeriveDiameter(
        object row,
        string property,
        string odText,
        string weightText,
        string idText,
        Action<string> setWeight,
        Action<string> setId)
    {
        var od = P(odText);
        var weight = P(weightText);
        var id = P(idText);

        // A row with no marker yields null, meaning neither field was auto-computed yet.
        _derivedDiameter.TryGetValue(row, out var last);
        // Editing the field that was auto-computed turns it into a direct entry.
        if (property == last)
        {
            _derivedDiameter.Remove(row);
            last = null;
        }

        // The most recently edited diameter field locks; the OTHER one is computed.
        var target = property switch
        {
            "Weight" => "Id",
            "Id" => "Weight",
            _ => last
                 ?? (string.IsNullOrWhiteSpace(idText) && weight != null ? "Id"
                   : string.IsNullOrWhiteSpace(weightText) && id != null ? "Weight"
                   : null),
        };
        // Null target means an OD edit with both fields filled and none derived, or neither field
        // usable, so nothing is computed.
        if (target == null) return;

        // Don't clobber a value the user typed directly into the field being computed.
        if (!string.IsNullOrWhiteSpace(target == "Id" ? idText : weightText) && last != target) return;

        // Both engine calls receive nullable inputs; a null result means the geometry could not be
        // solved.
        var computed = target == "Id"
            ? WellSheetEngines.IdFromOdWeight(od, weight)
            : WellSheetEngines.WeightFromOdId(od, id);

        // No solvable geometry: only replace a value previously auto-computed (clears it);
        // leave a fresh direct entry untouched.
        if (computed is null && last != target) return;

        // A null result prints as an empty string, clearing a previously derived value.
        if (target == "Id") setId(F(computed));
        else setWeight(F(computed));

        // Recording the target means the next edit of that same field is treated as the user
        // taking it over.
        if (computed is null) _derivedDiameter.Remove(row);
        else _derivedDiameter[row] = target;
    }

    /// <summary>
    /// Used at load time and prefers the report's MD over the sheet's.
    /// </summary>
    private void UpdateWellSheetInsight(DailyReport report)
    {
        var insight = WellSheetEngines.Analyze(_data, report.MeasuredDepthFt ?? _data.General.MdFt);
        WellSheetInsight = InsightLocalization.WellSheet(_loc, insight);
    }

    /// <summary>
    /// Used after edits and prefers the stored sheet MD, falling back to parsing the MD text field.
    /// </summary>
    private void UpdateWellSheetInsightFromData()
    {
        var md = _data.General.MdFt ?? P(Md);
        var insight = WellSheetEngines.Analyze(_data, md);
        WellSheetInsight = InsightLocalization.WellSheet(_loc, insight);
    }

    /// <summary>Re-evaluate highlight when global warning setting changes without rebinding inputs.</summary>
    public void RefreshWarningDisplay() => UpdateDrillStringStatus();

    /// <summary>
    /// Compares the drill string total with the parsed MD field, not the stored MD. Example: MD
    /// 10000 and total 9800 pick "Well_TotalStringShort" and warn when the setting is on. A blank
    /// or non-positive MD gives the neutral key and no warning.
    /// </summary>
    private void UpdateDrillStringStatus()
    {
        var total = WellSheetEngines.DrillStringTotalFt(_data);
        DrillStringTotal = LengthText(total);
        var md = P(Md);
        var showWarnings = _settings.Load().ShowCalculationWarnings;
        // Settings are reloaded on every call, which is what lets RefreshWarningDisplay pick up a
        // changed preference.
        DrillStringStatusIsWarning = showWarnings && md is > 0 && total != md;

        var key = md is > 0 && total < md ? "Well_TotalStringShort"
            : md is > 0 && total > md ? "Well_TotalStringLong"
            : md is > 0 ? "Well_TotalStringEqual"
            : "Well_TotalStringLength";
        DrillStringStatusText = _loc.Get(key);
    }

    /// <summary>
    /// Also runs from the constructor, before LiveRecalc is created and before any report is
    /// loaded.
    /// </summary>
    private void RefreshDrillingIntervalOptions()
    {
        // Captured before the list is cleared so the same code is reselected among the rebuilt,
        // relabelled options.
        var selectedCode = DrillingInterval;
        DrillingIntervalOptions.Clear();
        foreach (var (code, labelKey) in DrillingIntervalDefs)
        {
            DrillingIntervalOptions.Add(new LocalizedOptionVm
            {
                Code = code,
                Label = _loc.Get(labelKey)
            });
        }
        // Any ad-hoc option for an unknown code is lost by Clear and re-added here only if it is
        // still the current code.
        SyncSelectedDrillingInterval(selectedCode);
    }

    /// <summary>
    /// Matches codes case-insensitively. An unknown non-blank code gets an option labelled with the
    /// code itself, and a blank code selects the first option.
    /// </summary>
    private void SyncSelectedDrillingInterval(string? code = null)
    {
        code ??= DrillingInterval;
        var match = DrillingIntervalOptions.FirstOrDefault(o =>
            string.Equals(o.Code, code, StringComparison.OrdinalIgnoreCase));
        if (match == null && !string.IsNullOrWhiteSpace(code))
        {
            match = new LocalizedOptionVm { Code = code, Label = code };
            DrillingIntervalOptions.Add(match);
        }

        // The assignment writes the chosen option's Code back into DrillingInterval.
        SelectedDrillingInterval = match ?? DrillingIntervalOptions.FirstOrDefault();
    }

    /// <summary>
    /// Generated-property hook that runs on every MD change. The status update comes before the
    /// guard so it stays correct during Load, while write-back and derivations run only on user
    /// edits.
    /// </summary>
    partial void OnMdChanged(string value)
    {
        UpdateDrillStringStatus();
        if (_binding || IsReadOnly) return;

        var md = P(value);
        _data.General.MdFt = md;

        // Depth drilled is only recomputed when the host supplies a previous report MD.
        if (PreviousReportMd?.Invoke() is { } previousMd)
            DepthDrilled = F(WellSheetEngines.DepthDrilled(md, previousMd));

        // TVD is interpolated from the survey only for a positive MD with survey rows; otherwise
        // the existing TVD text is kept.
        if (md is > 0 && _data.Survey.Count > 0 &&
            SurveyCalculationEngine.TvdAtMd(_data.Survey, md.Value) is { } tvd)
            Tvd = F(tvd);

        UpdateWellSheetInsightFromData();
    }

    /// <summary>
    /// A null selection, such as while the options list is cleared, leaves DrillingInterval
    /// unchanged.
    /// </summary>
    partial void OnSelectedDrillingIntervalChanged(LocalizedOptionVm? value)
    {
        if (value != null)
            DrillingInterval = value.Code;
    }

    /// <summary>
    /// Called on every language change; it relabels the options and re-reads localized status and
    /// insight texts without rebinding data.
    /// </summary>
    public void RefreshLocalization()
    {
        RefreshDrillingIntervalOptions();
        UpdateDrillStringStatus();
        UpdateWellSheetInsightFromData();
    }

    /// <summary>
    /// Row numbers are 1-based and follow data order; null descriptions become empty text.
    /// </summary>
    private void BindCasedHole()
    {
        CasedHoleRows.Clear();
        var rn = 1;
        foreach (var c in _data.CasedHole)
            CasedHoleRows.Add(new CasedHoleRowVm
            {
                RowNumber = rn++,
                Description = c.Description ?? "",
                Od = F(c.OdIn),
                Weight = F(c.WeightLbPerFt),
                Id = F(c.IdIn),
                Top = F(c.TopFt),
                Shoe = F(c.ShoeFt),
                Length = F(c.LengthFt),
            });
    }

    private void BindOpenHole()
    {
        OpenHoleRows.Clear();
        var rn = 1;
        foreach (var o in _data.OpenHole)
            OpenHoleRows.Add(new OpenHoleRowVm
            {
                RowNumber = rn++,
                Description = o.Description ?? "",
                Id = F(o.IdIn),
                Md = F(o.MdFt),
                Washout = F(o.WashoutPercent),
            });
    }

    /// <summary>
    /// Drill string lengths use LengthText, which formats the same way as F.
    /// </summary>
    private void BindDrillString()
    {
        DrillStringRows.Clear();
        var rn = 1;
        foreach (var d in _data.DrillString)
            DrillStringRows.Add(new DrillStringRowVm
            {
                RowNumber = rn++,
                Description = d.Description ?? "",
                Od = F(d.OdIn),
                Weight = F(d.WeightLbPerFt),
                Id = F(d.IdIn),
                Length = LengthText(d.LengthFt),
            });
    }

    private void BindBit()
    {
        var b = _data.Bit;
        var bitType = b.Type ?? "";
        // The options list is rebuilt before BitType is set, using the catalog together with the
        // loaded type.
        OptionList.Replace(BitTypeOptions, BitTypeCatalog.OptionsWith([bitType]));
        BitType = bitType;
        BitSize = F(b.SizeIn);
        BitManufacturer = b.Manufacturer ?? "";
        BitNumber = b.BitNumber ?? "";
        BitDepthOut = F(b.DepthOutFt);
        BitDepthIn = F(b.DepthInFt);
    }

    private void BindWellPlan(Well well)
    {
        // Creates an empty plan on the Well if missing, so loading can mutate the Well.
        well.WellPlan ??= new WellPlanData();
        // Options are rebuilt from the catalog together with every mud type used in the plan rows.
        OptionList.Replace(
            MudTypeOptions,
            MudTypeCatalog.OptionsWith(well.WellPlan.Rows.Select(r => r.MudType)));
        WellPlanRows.Clear();
        foreach (var r in well.WellPlan.Rows)
            WellPlanRows.Add(new WellPlanRowVm
            {
                Interval = r.Interval,
                PlannedMdFt = F(r.PlannedMdFt),
                PlannedTvdFt = F(r.PlannedTvdFt),
                MudType = r.MudType ?? "",
                PlannedMwPpg = F(r.PlannedMwPpg),
                Remarks = r.Remarks ?? "",
            });
    }

    /// <summary>
    /// Called only from ApplyTo. The plan lives on the Well, not on the report sheet.
    /// </summary>
    private void ReadWellPlan()
    {
        // Guards against ApplyTo reaching here without a loaded Well.
        if (_well == null) return;
        _well.WellPlan ??= new WellPlanData();
        // Trims or pads the plan rows to the view row count so the index copy below is aligned.
        while (_well.WellPlan.Rows.Count < WellPlanRows.Count)
            _well.WellPlan.Rows.Add(new WellPlanRow());
        while (_well.WellPlan.Rows.Count > WellPlanRows.Count)
            _well.WellPlan.Rows.RemoveAt(_well.WellPlan.Rows.Count - 1);
        for (var i = 0; i < WellPlanRows.Count; i++)
        {
            var vm = WellPlanRows[i];
            var r = _well.WellPlan.Rows[i];
            r.Interval = vm.Interval;
            r.PlannedMdFt = P(vm.PlannedMdFt);
            r.PlannedTvdFt = P(vm.PlannedTvdFt);
            // Blank text is stored as null and other text is trimmed, which differs from the
            // general fields that are stored as typed.
            r.MudType = string.IsNullOrWhiteSpace(vm.MudType) ? null : vm.MudType.Trim();
            r.PlannedMwPpg = P(vm.PlannedMwPpg);
            r.Remarks = string.IsNullOrWhiteSpace(vm.Remarks) ? null : vm.Remarks.Trim();
        }
    }

    /// <summary>
    /// The nozzle count comes from the data list; the view gets one row per stored slot.
    /// </summary>
    private void BindNozzles()
    {
        NozzleRows.Clear();
        for (var i = 0; i < _data.Nozzles32nd.Count; i++)
            NozzleRows.Add(new NozzleRowVm { RowNumber = i + 1, Value = F(_data.Nozzles32nd[i]) });
    }

    private void ReadGeneral()
    {
        var g = _data.General;
        g.UserReportNumber = UserReportNo;
        // A blank report time keeps the stored value instead of clearing it.
        g.ReportTime = string.IsNullOrWhiteSpace(ReportTime) ? g.ReportTime : ReportTime;
        g.Activity = Activity;
        g.Engineer = Engineer;
        g.CellPhone = Cell;
        g.OfficePhone = Office;
        g.Email = Email;
        g.MdFt = P(Md);
        g.TvdFt = P(Tvd);
        g.IncDeg = P(Inc);
        g.AziDeg = P(Azi);
        g.WobLbf = P(Wob);
        g.RotatingWeightLbf = P(RotWeight);
        g.SlackOffWeightLbf = P(SoWeight);
        g.PickUpWeightLbf = P(PuWeight);
        g.Rpm = P(Rpm);
        g.RopFtPerHr = P(Rop);
        g.DrillingInterval = DrillingInterval;
        g.Formation = Formation;
        g.DepthDrilledFt = P(DepthDrilled);
    }

    private void ReadCasedHole()
    {
        // Resizes the data list first so each view row has a data row at the same index.
        EnsureCasedHoleRowCount();
        for (var i = 0; i < CasedHoleRows.Count; i++)
        {
            var vm = CasedHoleRows[i];
            var row = _data.CasedHole[i];
            row.Description = vm.Description;
            row.OdIn = P(vm.Od);
            row.WeightLbPerFt = P(vm.Weight);
            row.IdIn = P(vm.Id);
            row.TopFt = P(vm.Top);
            row.ShoeFt = P(vm.Shoe);
            row.LengthFt = P(vm.Length);
        }
    }

    private void ReadOpenHole()
    {
        EnsureOpenHoleRowCount();
        for (var i = 0; i < OpenHoleRows.Count; i++)
        {
            var vm = OpenHoleRows[i];
            var row = _data.OpenHole[i];
            row.Description = vm.Description;
            row.IdIn = P(vm.Id);
            row.MdFt = P(vm.Md);
            row.WashoutPercent = P(vm.Washout);
        }
    }

    /// <summary>
    /// Trailing data rows are added or dropped to match the view, never rows in the middle.
    /// </summary>
    private void EnsureCasedHoleRowCount()
    {
        while (_data.CasedHole.Count < CasedHoleRows.Count)
            _data.CasedHole.Add(new CasedHoleRow());
        while (_data.CasedHole.Count > CasedHoleRows.Count)
            _data.CasedHole.RemoveAt(_data.CasedHole.Count - 1);
    }

    private void EnsureOpenHoleRowCount()
    {
        while (_data.OpenHole.Count < OpenHoleRows.Count)
            _data.OpenHole.Add(new OpenHoleRow());
        while (_data.OpenHole.Count > OpenHoleRows.Count)
            _data.OpenHole.RemoveAt(_data.OpenHole.Count - 1);
    }

    /// <summary>
    /// Resizes the data list to the view rows, then overwrites every data row from its view row.
    /// </summary>
    private void ReadDrillString()
    {
        while (_data.DrillString.Count < DrillStringRows.Count)
            _data.DrillString.Add(new DrillStringRow());
        while (_data.DrillString.Count > DrillStringRows.Count)
            _data.DrillString.RemoveAt(_data.DrillString.Count - 1);

        for (var i = 0; i < DrillStringRows.Count; i++)
        {
            var vm = DrillStringRows[i];
            var row = _data.DrillString[i];
            row.Description = vm.Description;
            row.OdIn = P(vm.Od);
            row.WeightLbPerFt = P(vm.Weight);
            row.IdIn = P(vm.Id);
            row.LengthFt = P(vm.Length);
        }
    }

    [RelayCommand]
    private void AddCasedHoleRow()
    {
        if (IsReadOnly) return;
        _data.CasedHole.Add(new CasedHoleRow());
        // Data and view rows are added together to keep indexes aligned; the RowNumber is computed
        // before the add, giving count + 1.
        CasedHoleRows.Add(new CasedHoleRowVm { RowNumber = CasedHoleRows.Count + 1 });
    }

    [RelayCommand]
    private void AddOpenHoleRow()
    {
        if (IsReadOnly) return;
        _data.OpenHole.Add(new OpenHoleRow());
        OpenHoleRows.Add(new OpenHoleRowVm { RowNumber = OpenHoleRows.Count + 1 });
    }

    [RelayCommand]
    private void AdjustDrillStringLength()
    {
        if (IsReadOnly) return;
        var md = P(Md);
        // Needs a positive MD; otherwise there is nothing to fit the string to.
        if (md is not > 0) return;
        ReadDrillString();
        // Picks the last row with a positive length, or the last row at all when none has one.
        var last = DrillStringRows
                       .LastOrDefault(r => P(r.Length) is > 0)
                   ?? DrillStringRows.LastOrDefault();
        if (last == null) return;
        // Blank or unparsable lengths count as zero.
        var others = DrillStringRows.Where(r => r != last).Sum(r => P(r.Length) ?? 0m);
        // Makes the string sum to MD, clamped at zero. Example: MD 10000 with lengths 500, 9000
        // and blank: row two is chosen, others total 500, so its length becomes 9500.
        last.Length = LengthText(Math.Max(0m, md!.Value - others));
        ReadDrillString();
        // Recalculate reads the tables again and refreshes status and insight.
        Recalculate();
    }

    [RelayCommand]
    private void AddDrillStringRow()
    {
        if (IsReadOnly) return;
        _data.DrillString.Add(new DrillStringRow());
        DrillStringRows.Add(new DrillStringRowVm { RowNumber = DrillStringRows.Count + 1 });
        // Refreshes the status since the row set changed.
        UpdateDrillStringStatus();
    }

    [RelayCommand]
    private void RemoveDrillStringRow(object? parameter)
    {
        if (IsReadOnly) return;
        // An explicit row argument wins over the current selection.
        RemoveNumberedRow(DrillStringRows, _data.DrillString, CommandArg.Of<DrillStringRowVm>(parameter) ?? SelectedDrillStringRow,
            v => SelectedDrillStringRow = v);
        Recalculate();
    }

    [RelayCommand]
    private void RemoveCasedHoleRow(object? parameter)
    {
        if (IsReadOnly) return;
        RemoveNumberedRow(CasedHoleRows, _data.CasedHole, CommandArg.Of<CasedHoleRowVm>(parameter) ?? SelectedCasedHoleRow,
            v => SelectedCasedHoleRow = v);
        Recalculate();
    }

    [RelayCommand]
    private void RemoveOpenHoleRow(object? parameter)
    {
        if (IsReadOnly) return;
        // Only the explicit argument is used; there is no selection fallback for open-hole rows.
        var target = CommandArg.Of<OpenHoleRowVm>(parameter);
        RemoveNumberedRow(OpenHoleRows, _data.OpenHole, target, _ => { });
        Recalculate();
    }

    /// <summary>
    /// Removes a row from both the view and the data lists at the same index. The last row is never
    /// removed outright: it is replaced by a blank row and a new data object, so each table keeps
    /// at least one row.
    /// </summary>
    private static void RemoveNumberedRow<TVm, TData>(
        ObservableCollection<TVm> rows,
        List<TData> data,
        TVm? target,
        Action<TVm> setSelected)
        where TVm : class
        where TData : class, new()
    {
        // Rows not in the list are ignored, so a stale command argument does nothing.
        if (target == null || !rows.Contains(target)) return;
        var index = rows.IndexOf(target);
        if (rows.Count <= 1)
        {
            rows.RemoveAt(0);
            rows.Add(CreateBlankRow(target));
            if (data.Count > 0) data[0] = new TData();
            else data.Add(new TData());
            Renumber(rows);
            setSelected(rows[0]);
            return;
        }

        // After removal the selection moves to the row now at that index, or the new last row.
        // Example: removing index 2 of 3 selects index 1.
        rows.RemoveAt(index);
        if (index >= 0 && index < data.Count) data.RemoveAt(index);
        Renumber(rows);
        setSelected(rows[Math.Clamp(index, 0, rows.Count - 1)]);
    }

    /// <summary>
    /// Only the three table row types are renumbered; other types are left untouched.
    /// </summary>
    private static void Renumber<TVm>(ObservableCollection<TVm> rows)
        where TVm : class
    {
        for (var i = 0; i < rows.Count; i++)
        {
            switch (rows[i])
            {
                case DrillStringRowVm d: d.RowNumber = i + 1; break;
                case CasedHoleRowVm c: c.RowNumber = i + 1; break;
                case OpenHoleRowVm o: o.RowNumber = i + 1; break;
            }
        }
    }

    /// <summary>
    /// Builds a fresh row of the template's type numbered 1; any other type returns the template
    /// itself.
    /// </summary>
    private static TVm CreateBlankRow<TVm>(TVm template)
        where TVm : class => template switch
        {
            DrillStringRowVm => (TVm)(object)new DrillStringRowVm { RowNumber = 1 },
            CasedHoleRowVm => (TVm)(object)new CasedHoleRowVm { RowNumber = 1 },
            OpenHoleRowVm => (TVm)(object)new OpenHoleRowVm { RowNumber = 1 },
            _ => template,
        };

    private void ReadBit()
    {
        _data.Bit.Type = BitType;
        _data.Bit.SizeIn = P(BitSize);
        _data.Bit.Manufacturer = BitManufacturer;
        _data.Bit.BitNumber = BitNumber;
        _data.Bit.DepthOutFt = P(BitDepthOut);
        _data.Bit.DepthInFt = P(BitDepthIn);
    }

    /// <summary>
    /// Only overwrites existing slots up to the shorter of the two lists and never resizes the
    /// nozzle data.
    /// </summary>
    private void ReadNozzles()
    {
        for (var i = 0; i < _data.Nozzles32nd.Count && i < NozzleRows.Count; i++)
            _data.Nozzles32nd[i] = P(NozzleRows[i].Value);
    }

    /// <summary>
    /// Stores the target table, row and callback on the shared pick session, then opens the picker
    /// page as an overlay.
    /// </summary>
    [RelayCommand]
    private async Task OpenTubularPickerAsync(object? parameter)
    {
        // Without a Shell there is nothing to push the picker onto.
        if (Shell.Current == null)
            return;

        // Only a "drill" argument, in any case, targets the drill string; every other argument
        // targets the cased hole.
        var target = string.Equals(CommandArg.Text(parameter), "drill", StringComparison.OrdinalIgnoreCase) ? "drill" : "cased";
        // Converts the 1-based selected RowNumber to an index, defaulting to the first row when
        // nothing is selected.
        var row = target == "drill"
            ? Math.Max(0, (SelectedDrillStringRow?.RowNumber ?? 1) - 1)
            : Math.Max(0, (SelectedCasedHoleRow?.RowNumber ?? 1) - 1);

        _tubularPick.Target = target;
        _tubularPick.RowIndex = row;
        // The callback captures target and row now, so a selection change while the picker is open
        // does not redirect the result.
        _tubularPick.OnPicked = entry => ApplyTubularSelection(entry, target, row);

        await _overlay.PushAsync<TubularPickerPage>(null);
    }

    private void ApplyTubularSelection(TubularEntry entry, string target, int row)
    {
        // All four fields are set inside the Suppress scope, without a DeriveDiameter pass per
        // field.
        using (_live.Suppress())
        {
            ApplyTubularValues(entry, target, row);
        }

        // Recalculate then reads every table, including the updated row.
        Recalculate();
    }

    /// <summary>
    /// Out-of-range rows, for example after rows were removed while the picker was open, are
    /// ignored.
    /// </summary>
    private void ApplyTubularValues(TubularEntry entry, string target, int row)
    {
        if (string.Equals(target, "drill", StringComparison.OrdinalIgnoreCase))
        {
            if (row < 0 || row >= DrillStringRows.Count) return;
            var vm = DrillStringRows[row];
            // Clearing the marker treats the picked Weight and Id as direct entries, so later
            // edits do not overwrite them as derived values.
            _derivedDiameter.Remove(vm);
            vm.Description = entry.Description ?? "";
            vm.Od = F(entry.NominalOdIn);
            vm.Weight = F(entry.EffectiveWtLbPerFt);
            vm.Id = F(entry.PipeIdIn);
            return;
        }

        if (row < 0 || row >= CasedHoleRows.Count) return;
        var c = CasedHoleRows[row];
        _derivedDiameter.Remove(c);
        c.Description = entry.Description ?? "";
        c.Od = F(entry.NominalOdIn);
        c.Weight = F(entry.EffectiveWtLbPerFt);
        c.Id = F(entry.PipeIdIn);
    }

    /// <summary>
    /// Only sets the flag; the editing paths check it themselves.
    /// </summary>
    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    /// <summary>
    /// Prints up to 28 decimals without trailing zeros, using current culture; null becomes empty
    /// text. Example: 12.50 prints "12.5".
    /// </summary>
    private static string F(decimal? v) => v?.ToString("0.############################") ?? "";

    /// <summary>
    /// Same format as F, used for MD and string length values.
    /// </summary>
    private static string LengthText(decimal? value) => value?.ToString("0.############################") ?? "";

    /// <summary>
    /// Every numeric field goes through this, so blank text maps to whatever DecimalText.Parse
    /// returns for it.
    /// </summary>
    private static decimal? P(string? t) => DecimalText.Parse(t);
}
