/*
 * Backs the volume tab of a daily report. It keeps live references to the report's volume data,
 * well sheet, mud, inventory and depth, and shows them as observable pit rows, line rows and
 * formatted summary strings. Load prepares and recalculates the volume data, then binds it. After
 * that, each row edit raises a handler that reads the rows back into the volume data and queues a
 * recalculation that runs on the main thread. Calculator commands prompt for inputs, write a
 * result into an additions or losses line, rebind those rows and sync. ConnectReportTabs must run
 * before RefreshLiveContext can pull current well, mud and inventory values from the sibling tabs.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using App.Core.Data;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class VolumeTabViewModel : ObservableObject, IReportTab
{
    /// <summary>Positions in Additions of the lines that carry the product-addition and cuttings-gain buttons.</summary>
    private const int ProductAdditionLine = 3;
    private const int CuttingsGainLine = 6;
    private readonly ILocalizationService _loc;
    private readonly ProductAdditionSession _productAddition;
    /// <summary>
    /// The three sibling tabs stay null until ConnectReportTabs runs, and RefreshLiveContext does
    /// nothing while any of them is null.
    /// </summary>
    private InventoryTabViewModel? _inventoryTab;
    private WellTabViewModel? _wellTab;
    private global::App.Client.Maui.ViewModels.MudTabViewModel? _mudTab;
    private readonly IShellOverlayService _overlay;
    [ObservableProperty]
    private bool _isReadOnly;
    /// <summary>
    /// The report's own VolumeReportData object, not a copy, so every ReadTo and engine call
    /// changes the report directly. Load and ApplyTo reassign it.
    /// </summary>
    private VolumeReportData? _volume;
    private WellReportData? _sheet;
    private VeldaNex.Core.Entities.MudProperties? _mud;
    /// <summary>
    /// Measured depth from the report, or the mud depth when the report has none. For example, null
    /// and 8500 give 8500, and null and null give null.
    /// </summary>
    private decimal? _md;
    private InventoryReportData? _inventory;
    private Well? _well;
    private DateOnly? _reportDate;
    /// <summary>
    /// True only inside Load. Syncs, recalculations, row handlers, flushes and OnStartVolChanged
    /// return early while it is set, so BindSummary setting StartVol during Load does not write
    /// back into the summary.
    /// </summary>
    private bool _loading;

    public ObservableCollection<PitRowVm> ActivePitRows { get; } = [];
    public ObservableCollection<PitRowVm> StoragePitRows { get; } = [];
    /// <summary>
    /// Seeded from the catalog, then replaced by BindPitsFromModel with the catalog options plus
    /// the mud types found on the pits.
    /// </summary>
    public ObservableCollection<string> MudTypeOptions { get; } =
        new(MudTypeCatalog.All);
    public ObservableCollection<LabelValueRowVm> AdditionRows { get; } = [];
    public ObservableCollection<LabelValueRowVm> LossRows { get; } = [];
    public ObservableCollection<LabelValueRowVm> TransferRows { get; } = [];
    public ObservableCollection<LabelValueRowVm> LeaseRows { get; } = [];

    [ObservableProperty]
    private string _volumeInsight = "";

    [ObservableProperty]
    private string _holeBbl = "";

    [ObservableProperty]
    private string _pitVol = "";

    [ObservableProperty]
    private string _circulatingVol = "";

    [ObservableProperty]
    private string _startVol = "";

    [ObservableProperty]
    private string _additionBbl = "";

    [ObservableProperty]
    private string _lossBbl = "";

    [ObservableProperty]
    private string _fromStorage = "";

    [ObservableProperty]
    private string _toStorage = "";

    [ObservableProperty]
    private string _endVol = "";

    [ObservableProperty]
    private string _endMinusCirc = "";

    [ObservableProperty]
    private string _totalStorageVol = "";

    [ObservableProperty]
    private string _totalOnLocation = "";

    [ObservableProperty]
    private string _cumulativeLeased = "";

    [ObservableProperty]
    private string _volumeDiff = "";

    /// <summary>
    /// Merges bursts of row edits into one RecalculateBalance run. The callback checks which thread
    /// it is on before touching bound properties.
    /// </summary>
    private readonly DebouncedWork _recalcDebounce = new(40);
    /// <summary>
    /// For each pit row, the row collection and model list it was bound to, plus its handler, so
    /// that rebinding can detach the old handler. Entries are removed in UnwirePitRows.
    /// </summary>
    private readonly Dictionary<PitRowVm, (ObservableCollection<PitRowVm> Rows, List<PitEntry> Pits, System.ComponentModel.PropertyChangedEventHandler Handler)> _pitRowWires = [];
    /// <summary>
    /// Handlers attached to line rows, keyed by row, so that clearing a collection can detach them
    /// first.
    /// </summary>
    private readonly Dictionary<LabelValueRowVm, System.ComponentModel.PropertyChangedEventHandler> _trackingRowWires = [];

    public VolumeTabViewModel(
        ILocalizationService loc,
        ProductAdditionSession productAddition,
        IShellOverlayService overlay)
    {
        _loc = loc;
        _productAddition = productAddition;
        _overlay = overlay;
        // Labels are translated when rows are built, so a language change rebuilds every row
        // through RefreshLocalization.
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
    }

    /// <summary>
    /// All three tabs are needed: RefreshLiveContext skips its work if any of them is missing.
    /// </summary>
    public void ConnectReportTabs(
        WellTabViewModel wellTab,
        global::App.Client.Maui.ViewModels.MudTabViewModel mudTab,
        InventoryTabViewModel inventoryTab)
    {
        _wellTab = wellTab;
        _mudTab = mudTab;
        _inventoryTab = inventoryTab;
    }

    /// <summary>
    /// Rebuilds all rows from _volume. Row edits are pushed into _volume as they happen, so the
    /// rebuild keeps them and shows them with the model's rounding.
    /// </summary>
    public void RefreshLocalization()
    {
        if (_volume is null || _loading)
            return;
        BindVolume(_volume);
    }

    public void Load(DailyReport report, Well well)
    {
        // Set first and cleared in finally, so a failure in any engine call still re-enables the
        // handlers.
        _loading = true;
        try
        {
            _well = well;
            _reportDate = report.ReportDate;
            // Because of ??=, the new object is stored on the report, so edits made through
            // _volume reach the report.
            report.Volume ??= new VolumeReportData();
            // Runs only when the report has no inventory, so null is passed in and the result
            // becomes the report's inventory.
            report.Inventory ??= InventoryCatalogSync.EnsureReportInventory(well, report.Inventory, report.ReportDate);
            _volume = report.Volume;
            _sheet = report.WellSheet;
            _mud = report.Mud;
            _md = report.MeasuredDepthFt ?? report.Mud?.DepthFt;
            _inventory = report.Inventory;
            // Default pits must exist before the default mud weight and hole volume are applied to
            // them.
            EnsureDefaultPitsIfBlank();
            VolumeCalcEngine.ApplyDefaultPitMudWeight(_volume, _mud);
            VolumeCalcEngine.SyncHoleVolume(_volume, _sheet, _md);
            VolumeActiveTrackingEngine.RecalculateWithRepairIfNeeded(_volume);
            VolumeReportRounding.ApplyWholeNumbers(_volume);
            // Binding comes last, so the rows show the repaired, recalculated and rounded values.
            Bind(report);
        }
        finally
        {
            _loading = false;
        }
    }

    public void ApplyTo(DailyReport report)
    {
        // A call made during Load would read rows that are only half built.
        if (_loading)
            return;
        report.Volume ??= new VolumeReportData();
        // If a different report is passed, later edits go into that report's volume object.
        _volume = report.Volume;
        // Commits text still sitting in a focused editor, so the read below includes it.
        SheetEditHelper.CommitFocusedEntries();
        SyncFromUi(rebindPits: false);
    }

    [RelayCommand]
    private async Task RecalculateAsync()
    {
        if (_volume is null || _loading)
            return;
        SheetEditHelper.CommitFocusedEntries();
        // Yields once between committing focused entries and reading the rows, so the read happens
        // in a later turn than the commit.
        await Task.Yield();
        SyncFromUi(rebindPits: false);
    }

    public void RefreshFromOtherTabs()
    {
        // A read-only report is not recalculated from the other tabs' values.
        if (_volume is null || _loading || IsReadOnly)
            return;
        SyncFromUi(rebindPits: false);
    }

    /// <summary>
    /// The order matters. Live context comes first so hole volume uses the latest well sheet and
    /// depth, then rows are read into the model, then the balance is recalculated. Every caller in
    /// this class passes false for rebindPits.
    /// </summary>
    private void SyncFromUi(bool rebindPits)
    {
        if (_volume is null || _loading)
            return;
        RefreshLiveContext();
        ReadTo(_volume);
        RecalculateBalance();
        if (rebindPits)
            BindPitsFromModel(_volume);
    }

    /// <summary>
    /// Reruns the same engine chain as Load, but uses Recalculate instead of the repair variant.
    /// Only the summary fields and the insight are rebound; pit and line rows keep their current
    /// text.
    /// </summary>
    private void RecalculateBalance()
    {
        if (_volume is null || _loading)
            return;
        VolumeActiveTrackingEngine.EnsureDefaultLines(_volume);
        VolumeCalcEngine.ApplyDefaultPitMudWeight(_volume, _mud);
        VolumeCalcEngine.SyncHoleVolume(_volume, _sheet, _md);
        VolumeActiveTrackingEngine.Recalculate(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        BindSummary(_volume);
        VolumeInsight = VolumeTabLocalization.FormatInsight(
            _loc,
            VolumeBalanceEngine.Analyze(_volume));
    }

    private void ScheduleRecalculateBalance()
    {
        if (_loading)
            return;
        // Row handlers call this, so a quick series of typed characters leads to one
        // recalculation.
        _recalcDebounce.Run(() =>
        {
            if (Microsoft.Maui.ApplicationModel.MainThread.IsMainThread)
                RecalculateBalance();
            else
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(RecalculateBalance);
        });
    }

    private void Bind(DailyReport report)
    {
        BindVolume(report.Volume);
    }

    /// <summary>
    /// Rebuilds every row collection. Each rebuild detaches the old rows' handlers first, so
    /// discarded rows stop writing into the model.
    /// </summary>
    private void BindVolume(VolumeReportData vol)
    {
        BindPitsFromModel(vol);
        BindAdditionLines(vol.Additions);
        BindLossLines(vol.Losses);
        BindLines(TransferRows, vol.Transfers);
        UnwireTrackingRows(LeaseRows);
        LeaseRows.Clear();
        // Each entry holds a key, a getter and a setter. ReadTo pairs the setters with the rows by
        // position, so this order must match.
        foreach (var (key, get, _) in LeaseVolume.Rows())
        {
            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, key),
                Value = F(get(vol.Lease))
            };
            WireTrackingRow(row);
            LeaseRows.Add(row);
        }

        BindSummary(vol);
        VolumeInsight = VolumeTabLocalization.FormatInsight(
            _loc,
            VolumeBalanceEngine.Analyze(vol));
    }

    /// <summary>
    /// Options are refreshed before the rows are built, so any mud type already on a pit is offered
    /// when its row binds.
    /// </summary>
    private void BindPitsFromModel(VolumeReportData vol)
    {
        var types = vol.ActivePits.Select(p => p.MudType)
            .Concat(vol.StoragePits.Select(p => p.MudType));
        OptionList.Replace(MudTypeOptions, MudTypeCatalog.OptionsWith(types));
        BindPits(ActivePitRows, vol.ActivePits);
        BindPits(StoragePitRows, vol.StoragePits);
    }

    private void EnsureDefaultPitsIfBlank()
    {
        if (_volume is null)
            return;
        // Only lists that the mapper reports as unset are replaced; pits the user entered are
        // kept.
        if (VolumePitMapper.PitsAreUnset(_volume.ActivePits))
            _volume.ActivePits = PitEntry.DefaultActive();
        if (VolumePitMapper.PitsAreUnset(_volume.StoragePits))
            _volume.StoragePits = PitEntry.DefaultStorage();
    }

    private void BindAdditionLines(List<VolumeLine> lines)
    {
        UnwireTrackingRows(AdditionRows);
        AdditionRows.Clear();
        for (var i = 0; i < lines.Count; i++)
        {
            // Actions are tied to a line's position in Additions, not to its label, and they write
            // their result to that line. If the default line order changes, these indexes must
            // change with it.
            IRelayCommand? action = i switch
            {
                ProductAdditionLine => CalcProductAdditionCommand,
                CuttingsGainLine => CalcCuttingsGainCommand,
                _ => null
            };
            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, lines[i].Label),
                Value = F(lines[i].Bbl),
                HasRowAction = action is not null,
                RowActionCommand = action
            };
            WireTrackingRow(row);
            AdditionRows.Add(row);
        }
    }

    private void BindLossLines(List<VolumeLine> lines)
    {
        UnwireTrackingRows(LossRows);
        LossRows.Clear();
        for (var i = 0; i < lines.Count; i++)
        {
            // Loss actions are also tied to positions. CalcCuttingsRetention writes to the first
            // loss line whose label contains "Cuttings", not to position 0.
            IRelayCommand? action = i switch
            {
                0 => CalcCuttingsRetentionCommand,
                1 => SeepageHelpCommand,
                6 => PitCleaningHelpCommand,
                7 => CalcFormationLossCommand,
                _ => null
            };
            // Positions 1 and 6 only show help, so they get the question icon instead of a
            // calculator.
            var help = i is 1 or 6;
            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, lines[i].Label),
                Value = F(lines[i].Bbl),
                HasRowAction = action is not null,
                IsQuestionIcon = help,
                RowActionCommand = action
            };
            WireTrackingRow(row);
            LossRows.Add(row);
        }
    }

    /// <summary>
    /// Values come only from the model, so this must run after the engine recalculates.
    /// </summary>
    private void BindSummary(VolumeReportData v)
    {
        HoleBbl = F(v.Summary.HoleBbl);
        PitVol = F(v.Summary.PitBbl);
        CirculatingVol = F(v.Summary.CirculatingBbl);
        StartVol = F(v.Summary.StartVolBbl);
        AdditionBbl = F(v.Summary.AdditionBbl);
        LossBbl = F(v.Summary.LossBbl);
        FromStorage = F(v.Summary.FromStorageBbl);
        ToStorage = F(v.Summary.ToStorageBbl);
        EndVol = F(v.Summary.EndVolBbl);
        EndMinusCirc = F(v.Summary.EndMinusCircBbl);
        TotalStorageVol = F(v.Footer.TotalStorageVolBbl);
        TotalOnLocation = F(v.Footer.TotalOnLocationBbl);
        CumulativeLeased = F(v.Footer.CumulativeLeasedBbl);
        VolumeDiff = F(v.Footer.VolumeDifferenceBbl);
    }

    /// <summary>
    /// A start volume typed on the tab goes into the summary and the balance runs again; the
    /// values BindSummary writes already match the summary and change nothing.
    /// </summary>
    partial void OnStartVolChanged(string value)
    {
        if (_loading || _volume is null || P(value) == _volume.Summary.StartVolBbl)
            return;
        _volume.Summary.StartVolBbl = P(value);
        ScheduleRecalculateBalance();
    }

    /// <summary>
    /// Lines and rows are paired by position up to the shorter of the two, so extra rows or extra
    /// lines are left untouched.
    /// </summary>
    private void ReadTo(VolumeReportData volume)
    {
        FlushPitRows(ActivePitRows, volume.ActivePits);
        FlushPitRows(StoragePitRows, volume.StoragePits);
        ReadLines(AdditionRows, volume.Additions);
        ReadLines(LossRows, volume.Losses);
        ReadLines(TransferRows, volume.Transfers);
        var leaseSetters = LeaseVolume.Rows().ToList();
        // Stops at the shorter of the setter list and the lease rows.
        for (var i = 0; i < leaseSetters.Count && i < LeaseRows.Count; i++)
            leaseSetters[i].Set(volume.Lease, P(LeaseRows[i].Value));
    }

    /// <summary>
    /// RowNumber is 1-based: target.Count is 0 before the first Add, so the first pit gets 1. Rows
    /// follow the list order, which RemoveTank relies on.
    /// </summary>
    private void BindPits(ObservableCollection<PitRowVm> target, List<PitEntry> pits)
    {
        UnwirePitRows(target);
        target.Clear();
        foreach (var p in pits)
        {
            var vm = new PitRowVm
            {
                RowNumber = target.Count + 1,
                Name = p.Name,
                Volume = F(p.VolumeBbl),
                MudWeight = FMw(p.MudWeightPpg),
                MudType = p.MudType ?? string.Empty
            };
            target.Add(vm);
            WirePitRow(vm, target, pits);
        }
    }

    private void WirePitRow(PitRowVm vm, ObservableCollection<PitRowVm> rows, List<PitEntry> pits)
    {
        if (_pitRowWires.TryGetValue(vm, out var old))
            vm.PropertyChanged -= old.Handler;
        // The handler captures this collection and model list, so it writes into the list that was
        // current at bind time.
        System.ComponentModel.PropertyChangedEventHandler handler = (_, e) =>
        {
            // Other property changes, such as RowNumber, do not touch the model.
            if (e.PropertyName is not (nameof(PitRowVm.Volume)
                or nameof(PitRowVm.MudWeight)
                or nameof(PitRowVm.Name)
                or nameof(PitRowVm.MudType)))
                return;
            // The whole collection is flushed, not only the changed row.
            FlushPitRows(rows, pits);
            ScheduleRecalculateBalance();
        };
        vm.PropertyChanged += handler;
        _pitRowWires[vm] = (rows, pits, handler);
    }

    private void UnwirePitRows(ObservableCollection<PitRowVm> rows)
    {
        foreach (var vm in rows.ToList())
        {
            if (!_pitRowWires.Remove(vm, out var wire))
                continue;
            vm.PropertyChanged -= wire.Handler;
        }
    }

    /// <summary>
    /// Volumes are parsed and rounded by P, while mud weights are parsed without rounding by PMw.
    /// Nothing is written while loading.
    /// </summary>
    private void FlushPitRows(ObservableCollection<PitRowVm> source, List<PitEntry> pits)
    {
        if (_loading)
            return;
        VolumePitMapper.ReadRows(
            source.Select(vm => new VolumePitMapper.PitRow(
                vm.Name,
                P(vm.Volume),
                PMw(vm.MudWeight),
                vm.MudType)),
            pits,
            pits);
    }

    private void BindLines(ObservableCollection<LabelValueRowVm> target, List<VolumeLine> lines)
    {
        UnwireTrackingRows(target);
        target.Clear();
        foreach (var l in lines)
        {
            // Any line with "storage" in its label shows an absolute value: -25 on such a line
            // shows as 25.
            var valueText = l.Label.Contains("storage", StringComparison.OrdinalIgnoreCase)
                ? FTransfer(l.Bbl)
                : F(l.Bbl);
            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, l.Label),
                Value = valueText
            };
            WireTrackingRow(row);
            target.Add(row);
        }
    }

    private void WireTrackingRow(LabelValueRowVm vm)
    {
        if (_trackingRowWires.TryGetValue(vm, out var old))
            vm.PropertyChanged -= old;
        // Any change to a row's Value reads every row back into the model, then queues the balance
        // recalculation.
        System.ComponentModel.PropertyChangedEventHandler handler = (_, e) =>
        {
            if (e.PropertyName != nameof(LabelValueRowVm.Value) || _volume is null || _loading)
                return;
            ReadTo(_volume);
            ScheduleRecalculateBalance();
        };
        vm.PropertyChanged += handler;
        _trackingRowWires[vm] = handler;
    }

    private void UnwireTrackingRows(ObservableCollection<LabelValueRowVm> rows)
    {
        foreach (var vm in rows.ToList())
        {
            if (!_trackingRowWires.Remove(vm, out var handler))
                continue;
            vm.PropertyChanged -= handler;
        }
    }

    private static void ReadLines(ObservableCollection<LabelValueRowVm> source, List<VolumeLine> lines)
    {
        for (var i = 0; i < lines.Count && i < source.Count; i++)
        {
            var bbl = P(source[i].Value);
            // Storage lines are kept positive, so typing -12 on a "From storage" line stores 12.
            if (lines[i].Label.Contains("storage", StringComparison.OrdinalIgnoreCase) && bbl.HasValue)
                bbl = Math.Abs(bbl.Value);
            lines[i].Bbl = bbl;
        }
    }

    /// <summary>
    /// Formats like F, but takes the absolute value first, to match what ReadLines stores for
    /// storage lines.
    /// </summary>
    private static string FTransfer(decimal? v)
        => NumberDisplay.Format(VolumeReportRounding.Round(v.HasValue ? Math.Abs(v.Value) : null), 0);

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    [RelayCommand]
    private void AddActiveTank() => AddTank(ActivePitRows, _volume?.ActivePits, "TANK");

    [RelayCommand]
    private void RemoveActiveTank(object? parameter)
        => RemoveTank(ActivePitRows, _volume?.ActivePits, parameter);

    [RelayCommand]
    private void AddStorageTank() => AddTank(StoragePitRows, _volume?.StoragePits, "TANK");

    [RelayCommand]
    private void RemoveStorageTank(object? parameter)
        => RemoveTank(StoragePitRows, _volume?.StoragePits, parameter);

    /// <summary>
    /// Flushes first, so edits that are in the rows but not yet in the model survive the rebind.
    /// The name uses the count before adding, so three pits give "TANK 4".
    /// </summary>
    private void AddTank(ObservableCollection<PitRowVm> rows, List<PitEntry>? pits, string prefix)
    {
        if (IsReadOnly || _volume is null || pits is null)
            return;
        FlushPitRows(rows, pits);
        pits.Add(new PitEntry { Name = $"{prefix} {pits.Count + 1}" });
        BindPitsFromModel(_volume);
        RecalculateBalance();
    }

    /// <summary>
    /// The row's index is used as the pit index because BindPits keeps both in the same order. With
    /// no row, or a row from another list, the last pit is removed: four pits and no argument
    /// remove index 3.
    /// </summary>
    private void RemoveTank(ObservableCollection<PitRowVm> rows, List<PitEntry>? pits, object? parameter)
    {
        if (IsReadOnly || _volume is null || pits is null || pits.Count == 0)
            return;
        FlushPitRows(rows, pits);
        var vm = CommandArg.Of<PitRowVm>(parameter);
        var index = vm is not null && rows.Contains(vm) ? rows.IndexOf(vm) : pits.Count - 1;
        // Guards against the rows and the pits having different lengths.
        if (index < 0 || index >= pits.Count)
            return;
        pits.RemoveAt(index);
        BindPitsFromModel(_volume);
        RecalculateBalance();
    }

    [RelayCommand]
    private async Task CalcHoleVolumeAsync()
    {
        // Uses the cached well sheet and depth and does not refresh them from the other tabs. A
        // missing sheet becomes an empty WellReportData.
        if (Shell.Current is null || _volume is null)
            return;
        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        ReadTo(_volume);
        var breakdown = VolumeCalcEngine.CalculateHoleVolumes(_sheet ?? new WellReportData(), _volume, _md);
        var results = $"Displacement: {F(breakdown.DisplacementBbl)} bbl\n" +
                      $"String: {F(breakdown.StringBbl)} bbl\nAnnulus: {F(breakdown.AnnulusBbl)} bbl\n" +
                      $"Below bit: {F(breakdown.BelowBitBbl)} bbl\nHole: {F(breakdown.HoleBbl)} bbl\n" +
                      $"Active pits: {F(breakdown.ActivePitsBbl)} bbl\nCirculating: {F(breakdown.CirculatingBbl)} bbl";
        // Nothing in the model changes unless the user picks Apply.
        if (!await ShellUi.ConfirmAsync("Hole volume", results, "Apply", "Close"))
            return;
        VolumeCalcEngine.ApplyHoleVolumes(_volume, breakdown);
        VolumeActiveTrackingEngine.Recalculate(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        BindSummary(_volume);
        VolumeInsight = VolumeTabLocalization.FormatInsight(
            _loc,
            VolumeBalanceEngine.Analyze(_volume));
    }

    /// <summary>
    /// The footage default is the saved setting, then the sheet's depth drilled, then 500. For
    /// example, a null setting and 320 on the sheet give 320.
    /// </summary>
    [RelayCommand]
    private async Task CalcCuttingsGainAsync()
    {
        if (Shell.Current is null || _volume is null)
            return;
        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        ReadTo(_volume);
        var s = _volume.CalcSettings;
        var defaultFootage = s.FootageDrilledFt ?? _sheet?.General.DepthDrilledFt ?? 500m;
        var footage = await PromptDecimalAsync("Cuttings gain", "Footage drilled (ft)", defaultFootage);
        // A cancelled prompt returns before any setting is changed.
        if (footage is null)
            return;
        var bypass = await PromptDecimalAsync("Cuttings gain", "Bypass (%)", s.BypassPercent);
        if (bypass is null)
            return;
        var eff = await PromptDecimalAsync("Cuttings gain", "Solids efficiency (%)", s.CuttingsEfficiencyPercent);
        if (eff is null)
            return;
        // The settings are saved before the confirmation, so choosing Cancel there keeps the new
        // inputs but not the result.
        s.FootageDrilledFt = footage;
        s.BypassPercent = bypass.Value;
        s.CuttingsEfficiencyPercent = eff.Value;
        var bbl = VolumeCalcEngine.CalculateCuttingsGain(_sheet ?? new WellReportData(), _md, s);
        if (!await ShellUi.ConfirmAsync("Cuttings gain", $"{F(bbl)} bbl", "Apply", "Cancel"))
            return;
        // The gain goes to the additions line that carries this button (BindAdditionLines).
        SetLineBbl(_volume.Additions, CuttingsGainLine, bbl);
        // The lines are bound before the sync, which reads the rows back into the volume sheet.
        BindAdditionLines(_volume.Additions);
        SyncFromUi(rebindPits: false);
    }

    [RelayCommand]
    private async Task CalcCuttingsRetentionAsync()
    {
        if (Shell.Current is null || _volume is null)
            return;
        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        ReadTo(_volume);
        // The gain is taken from the additions line the cuttings-gain button writes, or 0 if blank.
        var cuttings = _volume.Additions.ElementAtOrDefault(CuttingsGainLine)?.Bbl ?? 0m;
        // As in the cuttings gain, the loss percent is kept even if the result is cancelled.
        var loss = await PromptDecimalAsync("Cuttings retention", "Mud loss (%)", _volume.CalcSettings.MudLossPercent);
        if (loss is null)
            return;
        _volume.CalcSettings.MudLossPercent = loss.Value;
        var bbl = VolumeCalcEngine.CalculateCuttingsRetention(cuttings, _volume.CalcSettings);
        if (!await ShellUi.ConfirmAsync("Cuttings retention", $"{F(bbl)} bbl loss", "Apply", "Cancel"))
            return;
        SetLineBbl(_volume.Losses, "Cuttings", bbl);
        BindLossLines(_volume.Losses);
        SyncFromUi(rebindPits: false);
    }

    /// <summary>
    /// Builds a throwaway report from the cached objects and lets each sibling tab write its
    /// current values into it, then adopts the result. The inventory tab writes only when it
    /// validates; otherwise the cached inventory stays and a warning is logged.
    /// </summary>
    private void RefreshLiveContext()
    {
        if (_wellTab is null || _mudTab is null || _inventoryTab is null)
            return;
        var probe = new DailyReport
        {
            WellSheet = _sheet ?? new WellReportData(),
            Mud = _mud ?? new MudProperties(),
            Inventory = _inventory ?? new InventoryReportData(),
            Volume = _volume
        };
        _wellTab.ApplyTo(probe);
        _mudTab.ApplyTo(probe);
        if (_inventoryTab.GetValidationError() is null)
            _inventoryTab.ApplyTo(probe);
        else
            global::App.Infrastructure.Diagnostics.AppDiagnostics.Warn(
                "Inventory",
                "Volume calculations are using the last valid inventory values until invalid entries are corrected.",
                null);
        _sheet = probe.WellSheet;
        _mud = probe.Mud;
        _inventory = probe.Inventory;
        // Recomputed the same way as in Load, so depth typed on another tab feeds the next
        // hole-volume sync.
        _md = probe.MeasuredDepthFt ?? probe.Mud?.DepthFt;
    }

    [RelayCommand]
    private async Task CalcProductAdditionAsync()
    {
        // Invalid inventory stops the dialog with an alert, before any context is refreshed.
        if (_volume is null || _well is null)
            return;
        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        var inventoryError = _inventoryTab?.GetValidationError();
        if (inventoryError is not null)
        {
            await ShellUi.AlertAsync("Inventory", inventoryError, "OK");
            return;
        }
        RefreshLiveContext();
        // Keeps the report's inventory object, because EnsureReportInventory may return a
        // different one. The specific gravity is then copied into both.
        var reportInventory = _inventory;
        var inv = InventoryCatalogSync.EnsureReportInventory(
            _well,
            _inventory ?? new InventoryReportData(),
            _reportDate);
        _inventory = inv;
        _productAddition.Products = ProductAdditionCatalog.RowsForDialog(inv, _well.InventoryTemplate);
        // Runs later, when the dialog is accepted through the shared session. It copies used
        // amounts and specific gravity into the inventory, then writes the total to the
        // product-addition line.
        _productAddition.OnAccepted = total =>
        {
            foreach (var dialogRow in _productAddition.Products)
            {
                // A row matches on a positive Id or on the product name, ignoring case; the first
                // match wins. Unmatched dialog rows are skipped.
                var row = inv.Products.FirstOrDefault(p =>
                    (dialogRow.Id > 0 && p.Id == dialogRow.Id)
                    || string.Equals(p.Product, dialogRow.Product, StringComparison.OrdinalIgnoreCase));
                if (row is null)
                    continue;
                row.Used = dialogRow.Used;
                if (!inv.CountByUsed)
                {
                    // Final is derived only when the inventory is not counted by usage. For
                    // example, initial 100, received 20, returned 5, adjusted 0 and used 30 give a
                    // final of 85. Missing values count as 0.
                    row.Final = (row.Initial ?? 0) + (row.Received ?? 0)
                        - (row.Returned ?? 0) + (row.Adjusted ?? 0) - (row.Used ?? 0);
                }
                row.SpecificGravity = dialogRow.SpecificGravity;
                var reportRow = reportInventory?.Products.FirstOrDefault(p =>
                    (dialogRow.Id > 0 && p.Id == dialogRow.Id)
                    || string.Equals(p.Product, dialogRow.Product, StringComparison.OrdinalIgnoreCase));
                // Only when the two inventories are separate objects, so the report's copy gets
                // the same gravity.
                if (reportRow is not null && !ReferenceEquals(reportRow, row))
                    reportRow.SpecificGravity = dialogRow.SpecificGravity;
            }
            _inventoryTab?.RefreshFromInventory(inv);
            ReadTo(_volume);
            SetLineBbl(_volume.Additions, ProductAdditionLine, total);
            BindAdditionLines(_volume.Additions);
            SyncFromUi(rebindPits: false);
        };
        await _overlay.PushAsync<global::App.Client.Maui.Views.ProductAdditionPage>(null);
    }

    [RelayCommand]
    private async Task CalcFormationLossAsync()
    {
        if (Shell.Current is null || _volume is null)
            return;
        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        ReadTo(_volume);
        // The engine fills the formation-loss line from the balance. It applies with no
        // confirmation and then shows an alert.
        VolumeActiveTrackingEngine.ApplyFormationLoss(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        BindLossLines(_volume.Losses);
        RecalculateBalance();
        await ShellUi.AlertAsync("Formation loss", "Formation loss line updated from volume balance.", "OK");
    }

    [RelayCommand]
    private async Task SeepageHelpAsync()
    {
        // Help only; it changes no data.
        if (Shell.Current is null)
            return;
        await ShellUi.AlertAsync(
            "Seepage loss",
            "Enter seepage volume manually in the Vol (bbl) column.\r\nVeldaNex tracks seepage as a direct pit loss.",
            "OK");
    }

    [RelayCommand]
    private async Task PitCleaningHelpAsync()
    {
        if (Shell.Current is null)
            return;
        await ShellUi.AlertAsync(
            "Pit cleaning",
            "Enter pit cleaning volume manually in the Vol (bbl) column.",
            "OK");
    }

    /// <summary>
    /// An index past the end does nothing: with five lines, index 6 leaves them as they are.
    /// </summary>
    private static void SetLineBbl(List<VolumeLine> lines, int index, decimal bbl)
    {
        if (lines.ElementAtOrDefault(index) is { } line)
            line.Bbl = bbl;
    }

    /// <summary>
    /// Writes to the first line whose label contains labelPart, ignoring case. If no label matches,
    /// nothing changes.
    /// </summary>
    private static void SetLineBbl(List<VolumeLine> lines, string labelPart, decimal bbl)
    {
        var line = lines.FirstOrDefault(l => l.Label.Contains(labelPart, StringComparison.OrdinalIgnoreCase));
        if (line is not null)
            line.Bbl = bbl;
    }

    /// <summary>
    /// Callers treat null as a cancel. Null comes back when there is no shell, or otherwise
    /// whatever DecimalText.Parse returns for the reply. The current value is pre-filled, so 500
    /// shows as "500" and 12.5 as "12.5".
    /// </summary>
    private static async Task<decimal?> PromptDecimalAsync(string title, string prompt, decimal current)
    {
        if (Shell.Current is null)
            return null;
        return DecimalText.Parse(await ShellUi.PromptAsync(
            title,
            prompt,
            "OK",
            "Cancel",
            null,
            -1,
            Keyboard.Numeric,
            current.ToString("0.##")));
    }

    /// <summary>
    /// Rounds with the same rule the model uses before formatting, so the displayed text matches
    /// the stored number.
    /// </summary>
    private static string F(decimal? v)
        => NumberDisplay.Format(VolumeReportRounding.Round(v), 0);
    /// <summary>
    /// Parses and then rounds, so values read from rows use the same rounding as the model.
    /// </summary>
    private static decimal? P(string t)
        => VolumeReportRounding.Round(DecimalText.Parse(t));
    /// <summary>
    /// Invariant culture with up to ten decimals and no rounding: 9.6 shows as "9.6" and null as
    /// "".
    /// </summary>
    private static string FMw(decimal? v) => v?.ToString("0.##########", CultureInfo.InvariantCulture) ?? "";
    /// <summary>
    /// Not rounded, so mud weights keep their decimals, unlike volumes.
    /// </summary>
    private static decimal? PMw(string t) => DecimalText.Parse(t);
}
