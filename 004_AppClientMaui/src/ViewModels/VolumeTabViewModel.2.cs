/*
 * Keeps the volume sheet of a daily report in step with editable row collections for active pits,
 * storage pits, additions, losses, transfers and lease volumes. Load takes the report's own
 * VolumeReportData, fills in defaults, runs the calculation engines and builds the rows while the
 * _loading flag blocks write-back. After that, a row edit raises a PropertyChanged handler that
 * writes row text back into the model and queues a debounced RecalculateTotals, which refreshes
 * the summary and footer strings. ApplyTo, Recalculate and RefreshFromOtherTabs first pull well,
 * mud and inventory data from the sibling tabs, then recompute. The calculator commands ask for
 * input through shell dialogs, write accepted results into named lines, and rebuild the affected
 * rows.
 */
using App.Core.Data;
using App.Bootstrap;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Infrastructure.Diagnostics;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.ViewModels;

public partial class VolumeTabViewModel : ObservableObject, IReportTab
{
    /// <summary>
    /// Row edits send their recalculation through this object instead of calling RecalculateTotals
    /// directly; see QueueRecalculate.
    /// </summary>
    private readonly DebouncedWork _recalcDebounce = new(40);
    /// <summary>
    /// Holds, for each bound pit row, the collection and pit list its handler writes into and the
    /// handler delegate itself. The handler is a lambda, so keeping it here is the only way
    /// BindPitRow and DetachPitRows can remove that exact delegate again.
    /// </summary>
    private readonly Dictionary<PitRowVm, (ObservableCollection<PitRowVm> Rows, List<PitEntry> Pits, PropertyChangedEventHandler Handler)> _pitRowSubs = [];
    /// <summary>
    /// Every line row subscribes the same OnVolumeLineChanged method, but only rows recorded here
    /// are unsubscribed by DetachVolumeLineRows.
    /// </summary>
    private readonly Dictionary<LabelValueRowVm, PropertyChangedEventHandler> _volumeLineSubs = [];

    private readonly ILocalizationService _loc;
    private readonly ProductAdditionSession _productAddition;
    private readonly InventoryTabViewModel _inventoryTab;
    private readonly WellTabViewModel _wellTab;
    private readonly MudTabViewModel _mudTab;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Blocks tank add and remove and makes RefreshFromOtherTabs return early; the edit handlers on
    /// rows do not check it.
    /// </summary>
    [ObservableProperty]
    private bool _isReadOnly;

    /// <summary>
    /// Set from VolumeBalanceEngine.Analyze each time totals are recomputed or rows are rebuilt.
    /// </summary>
    [ObservableProperty]
    private string _volumeInsight = TextCatalog.Empty;

    /// <summary>
    /// This and the other total strings are written only by ApplyVolumeToTotals, which formats
    /// model values through Bbl.
    /// </summary>
    [ObservableProperty]
    private string _holeBbl = TextCatalog.Empty;

    [ObservableProperty]
    private string _pitVol = TextCatalog.Empty;

    [ObservableProperty]
    private string _circulatingVol = TextCatalog.Empty;

    [ObservableProperty]
    private string _startVol = TextCatalog.Empty;

    [ObservableProperty]
    private string _additionBbl = TextCatalog.Empty;

    [ObservableProperty]
    private string _lossBbl = TextCatalog.Empty;

    [ObservableProperty]
    private string _fromStorage = TextCatalog.Empty;

    [ObservableProperty]
    private string _toStorage = TextCatalog.Empty;

    [ObservableProperty]
    private string _endVol = TextCatalog.Empty;

    [ObservableProperty]
    private string _endMinusCirc = TextCatalog.Empty;

    [ObservableProperty]
    private string _totalStorageVol = TextCatalog.Empty;

    [ObservableProperty]
    private string _totalOnLocation = TextCatalog.Empty;

    [ObservableProperty]
    private string _cumulativeLeased = TextCatalog.Empty;

    [ObservableProperty]
    private string _volumeDiff = TextCatalog.Empty;

    private readonly ObservableCollection<PitRowVm> _activePits = new();
    public ObservableCollection<PitRowVm> ActivePitRows => _activePits;

    private readonly ObservableCollection<PitRowVm> _storagePits = new();
    public ObservableCollection<PitRowVm> StoragePitRows => _storagePits;

    /// <summary>
    /// Seeded from the catalog; SyncPitRows replaces its contents with the catalog options plus the
    /// mud types currently on the pits.
    /// </summary>
    private readonly ObservableCollection<string> _mudTypeOptions = new(MudTypeCatalog.All);
    public ObservableCollection<string> MudTypeOptions => _mudTypeOptions;

    private readonly ObservableCollection<LabelValueRowVm> _additionRows = new();
    public ObservableCollection<LabelValueRowVm> AdditionRows => _additionRows;

    private readonly ObservableCollection<LabelValueRowVm> _lossRows = new();
    public ObservableCollection<LabelValueRowVm> LossRows => _lossRows;

    private readonly ObservableCollection<LabelValueRowVm> _transferRows = new();
    public ObservableCollection<LabelValueRowVm> TransferRows => _transferRows;

    private readonly ObservableCollection<LabelValueRowVm> _leaseRows = new();
    public ObservableCollection<LabelValueRowVm> LeaseRows => _leaseRows;
    /// <summary>
    /// The same instance as report.Volume, edited in place, so changes made through the rows end up
    /// in the report.
    /// </summary>
    private VolumeReportData? _volume;
    private WellReportData? _well;
    private MudProperties? _mud;
    /// <summary>
    /// The report's measured depth, or the mud depth when the report has none; used for hole volume
    /// and cuttings gain.
    /// </summary>
    private decimal? _measuredDepthFt;
    private InventoryReportData? _inventory;
    private Well? _wellCatalog;
    private DateOnly? _reportDate;
    /// <summary>
    /// True only while Load runs; most methods return early while it is set, so building rows does
    /// not write back into the model or start a recalculation.
    /// </summary>
    private bool _loading;

    public VolumeTabViewModel(
        ILocalizationService loc,
        ProductAdditionSession productAddition,
        InventoryTabViewModel inventoryTab,
        WellTabViewModel wellTab,
        MudTabViewModel mudTab,
        IShellOverlayService overlay)
    {
        _loc = loc;
        _productAddition = productAddition;
        _inventoryTab = inventoryTab;
        _wellTab = wellTab;
        _mudTab = mudTab;
        _overlay = overlay;
        // A language change rebuilds all rows through RefreshLocalization so their labels are
        // re-localized.
        _loc.LanguageChanged += OnLanguageChanged;
    }

    /// <summary>
    /// Rebuilds every row from the model to pick up the current language; does nothing before the
    /// first Load or while Load is running.
    /// </summary>
    public void RefreshLocalization()
    {
        if (_volume is null || _loading)
        {
            return;
        }

        SyncFromVolume(_volume);
    }

    /// <summary>
    /// The order matters: pits are normalized before the engines read them, the default mud weight
    /// and hole volume are set before tracking is recalculated, and rounding comes last. Rows are
    /// built only after that, so they show the final values. The finally block clears _loading even
    /// if an engine throws.
    /// </summary>
    public void Load(DailyReport report, Well well)
    {
        _loading = true;
        try
        {
            _wellCatalog = well;
            _reportDate = report.ReportDate;
            // Creating the volume on the report itself makes _volume and report.Volume the same
            // object.
            report.Volume ??= new VolumeReportData();
            // The returned inventory is stored back on the report and captured below, so both
            // refer to it.
            report.Inventory = InventoryCatalogSync.EnsureReportInventory(well, report.Inventory, report.ReportDate);
            _volume = report.Volume;
            _well = report.WellSheet;
            _mud = report.Mud;
            _measuredDepthFt = report.MeasuredDepthFt ?? report.Mud?.DepthFt;
            _inventory = report.Inventory;
            NormalizePits();
            VolumeCalcEngine.ApplyDefaultPitMudWeight(_volume, _mud);
            VolumeCalcEngine.SyncHoleVolume(_volume, _well, _measuredDepthFt);
            VolumeActiveTrackingEngine.RecalculateWithRepairIfNeeded(_volume);
            VolumeReportRounding.ApplyWholeNumbers(_volume);
            // Runs while _loading is still true, so any handler raised while rows are built
            // returns without acting.
            SyncFromReport(report);
        }
        finally
        {
            _loading = false;
        }
    }

    /// <summary>
    /// Writes the view state into the given report. _volume is rebound to report.Volume, which is
    /// created if missing, so row text is written into whatever instance that report holds.
    /// Committing focused entries first makes in-progress typing reach the row properties before
    /// SyncTotalsOnly reads them.
    /// </summary>
    public void ApplyTo(DailyReport report)
    {
        if (_loading)
        {
            return;
        }

        report.Volume ??= new VolumeReportData();
        _volume = report.Volume;
        SheetEditHelper.CommitFocusedEntries();
        SyncTotalsOnly();
    }

    /// <summary>
    /// Yielding after the commit lets work queued on the UI thread by the commit run before the
    /// rows are read.
    /// </summary>
    [RelayCommand]
    private async Task Recalculate()
    {
        if (_volume is null || _loading)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();
        SyncTotalsOnly();
    }

    /// <summary>
    /// Returns early when read-only, so sibling tab data does not recompute a read-only sheet's
    /// model.
    /// </summary>
    public void RefreshFromOtherTabs()
    {
        if (_volume is null || _loading || IsReadOnly)
        {
            return;
        }

        SyncTotalsOnly();
    }

    /// <summary>
    /// Sibling data is pulled first so hole volume uses the current well and depth. Rows are
    /// written into the model before recalculating, otherwise the totals would reflect the model as
    /// it was before the edits. When updateRows is true, the pit rows are then rebuilt from the
    /// recalculated model.
    /// </summary>
    private void SyncTotalsOnly(bool updateRows = false)
    {
        if (_volume is null || _loading)
        {
            return;
        }

        PullFromOtherTabs();
        ApplyVolumeFromRows(_volume);
        RecalculateTotals();
        if (updateRows)
        {
            SyncPitRows(_volume);
        }
    }

    /// <summary>
    /// Recomputes the model and refreshes only the total strings and the insight; line rows are not
    /// rebuilt here, so text the user is typing in them is left alone.
    /// </summary>
    private void RecalculateTotals()
    {
        if (_volume is null || _loading)
        {
            return;
        }

        // Default lines are ensured before the engines run because the calculators and index-based
        // row actions expect those lines to exist.
        VolumeActiveTrackingEngine.EnsureDefaultLines(_volume);
        VolumeCalcEngine.ApplyDefaultPitMudWeight(_volume, _mud);
        VolumeCalcEngine.SyncHoleVolume(_volume, _well, _measuredDepthFt);
        VolumeActiveTrackingEngine.Recalculate(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        ApplyVolumeToTotals(_volume);
        VolumeInsight = VolumeTabLocalization.FormatInsight(
            _loc,
            VolumeBalanceEngine.Analyze(_volume));
    }

    /// <summary>
    /// The debounced callback checks which thread it is on; when it is off the UI thread it posts
    /// RecalculateTotals to the main thread, because that method sets bound properties.
    /// </summary>
    private void QueueRecalculate()
    {
        if (_loading)
        {
            return;
        }

        _recalcDebounce.Run(() =>
        {
            if (MainThread.IsMainThread)
            {
                RecalculateTotals();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(RecalculateTotals);
            }
        });
    }

    private void SyncFromReport(DailyReport report)
    {
        SyncFromVolume(report.Volume);
    }

    /// <summary>
    /// Rebuilds every row collection from the model, then the totals and insight. Lease rows come
    /// from LeaseVolume.Rows(), whose tuples carry a label, a getter used here and a setter used by
    /// ApplyVolumeFromRows.
    /// </summary>
    private void SyncFromVolume(VolumeReportData v)
    {
        SyncPitRows(v);

        SyncAdditionRows(v.Additions);
        SyncLossRows(v.Losses);
        SyncLineRows(TransferRows, v.Transfers);
        // Detaching before Clear removes the old rows' handlers and their dictionary entries.
        DetachVolumeLineRows(LeaseRows);
        LeaseRows.Clear();
        foreach (var (label, read, _) in LeaseVolume.Rows())
        {
            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, label),
                Value = Bbl(read(v.Lease))
            };
            SubscribeVolumeLineRow(row);
            LeaseRows.Add(row);
        }

        ApplyVolumeToTotals(v);
        VolumeInsight = VolumeTabLocalization.FormatInsight(_loc, VolumeBalanceEngine.Analyze(v));
    }

    private void SyncPitRows(VolumeReportData v)
    {
        // The mud types on the pits are gathered so MudTypeOptions can include them alongside the
        // catalog entries.
        var activeNames = v.ActivePits.Select(p => p.MudType);
        var storageNames = v.StoragePits.Select(p => p.MudType);
        CollectionHelper.ReplaceAll(MudTypeOptions, MudTypeCatalog.OptionsWith(activeNames.Concat(storageNames)));
        BuildPits(ActivePitRows, v.ActivePits);
        BuildPits(StoragePitRows, v.StoragePits);
    }

    /// <summary>
    /// Replaces an unset active or storage pit list with its default list; a list that is already
    /// set is kept as is.
    /// </summary>
    private void NormalizePits()
    {
        if (_volume is null)
        {
            return;
        }

        if (VolumePitMapper.PitsAreUnset(_volume.ActivePits))
        {
            _volume.ActivePits = PitEntry.DefaultActive();
        }

        if (VolumePitMapper.PitsAreUnset(_volume.StoragePits))
        {
            _volume.StoragePits = PitEntry.DefaultStorage();
        }
    }

    /// <summary>
    /// Row actions are chosen by position: the addition line at index 3 gets the product addition
    /// calculator and index 6 gets the cuttings gain calculator. Any other index, or a list too
    /// short to reach them, gets no action.
    /// </summary>
    private void SyncAdditionRows(
        List<VolumeLine> lines)
    {
        DetachVolumeLineRows(AdditionRows);
        AdditionRows.Clear();

        for (var i = 0; i < lines.Count; i++)
        {
            var rowCommand = i switch
            {
                3 when CalcProductAdditionCommand is { } addCmd => addCmd,
                6 when CalcCuttingsGainCommand is { } gainCmd => gainCmd,
                _ => null
            };

            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, lines[i].Label),
                Value = Bbl(lines[i].Bbl),
                HasRowAction = rowCommand is not null,
                RowActionCommand = rowCommand
            };
            SubscribeVolumeLineRow(row);
            AdditionRows.Add(row);
        }
    }

    /// <summary>
    /// Loss row actions are chosen by index: 0 cuttings retention, 1 seepage help, 6 pit cleaning
    /// help, 7 formation loss. Indexes 1 and 6 show a question icon because their action only opens
    /// a help alert.
    /// </summary>
    private void SyncLossRows(
        List<VolumeLine> lines)
    {
        DetachVolumeLineRows(LossRows);
        LossRows.Clear();
        for (var i = 0; i < lines.Count; i++)
        {
            var rowCommand = i switch
            {
                0 when CalcCuttingsRetentionCommand is { } retentionCmd => retentionCmd,
                1 when SeepageHelpCommand is { } seepageHelp => seepageHelp,
                6 when PitCleaningHelpCommand is { } cleanHelp => cleanHelp,
                7 when CalcFormationLossCommand is { } formCmd => formCmd,
                _ => null
            };

            var isQuestionIcon = i == 1 || i == 6;

            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, lines[i].Label),
                Value = Bbl(lines[i].Bbl),
                HasRowAction = rowCommand is not null,
                IsQuestionIcon = isQuestionIcon,
                RowActionCommand = rowCommand
            };
            SubscribeVolumeLineRow(row);
            LossRows.Add(row);
        }
    }

    /// <summary>
    /// Copies summary and footer values into the bound strings; each one is rounded and formatted
    /// by Bbl.
    /// </summary>
    private void ApplyVolumeToTotals(VolumeReportData v)
    {
        HoleBbl = Bbl(v.Summary.HoleBbl);
        PitVol = Bbl(v.Summary.PitBbl);
        CirculatingVol = Bbl(v.Summary.CirculatingBbl);
        StartVol = Bbl(v.Summary.StartVolBbl);
        AdditionBbl = Bbl(v.Summary.AdditionBbl);
        LossBbl = Bbl(v.Summary.LossBbl);
        FromStorage = Bbl(v.Summary.FromStorageBbl);
        ToStorage = Bbl(v.Summary.ToStorageBbl);
        EndVol = Bbl(v.Summary.EndVolBbl);
        EndMinusCirc = Bbl(v.Summary.EndMinusCircBbl);
        TotalStorageVol = Bbl(v.Footer.TotalStorageVolBbl);
        TotalOnLocation = Bbl(v.Footer.TotalOnLocationBbl);
        CumulativeLeased = Bbl(v.Footer.CumulativeLeasedBbl);
        VolumeDiff = Bbl(v.Footer.VolumeDifferenceBbl);
    }

    /// <summary>
    /// Writes all row text back into the model. Line rows are paired with model lines by index up
    /// to the shorter of the two lists. Lease rows go to the setter at the same position in
    /// LeaseVolume.Rows().
    /// </summary>
    private void ApplyVolumeFromRows(VolumeReportData v)
    {
        SyncPitRows(ActivePitRows, v.ActivePits);
        SyncPitRows(StoragePitRows, v.StoragePits);
        SyncLinesToReport(AdditionRows, v.Additions);
        SyncLinesToReport(LossRows, v.Losses);
        SyncLinesToReport(TransferRows, v.Transfers);

        var leaseColumns = LeaseVolume.Rows().ToList();
        for (var i = 0; i < leaseColumns.Count && i < LeaseRows.Count; i++)
        {
            leaseColumns[i].Item3(v.Lease, Bbl(LeaseRows[i].Value));
        }
    }

    /// <summary>
    /// Pit rows are numbered from 1 in list order, and a missing mud type shows as empty text. Each
    /// row is bound only after it is added, so the property setters in the initializer raise
    /// nothing that this class handles.
    /// </summary>
    private void BuildPits(
        ObservableCollection<PitRowVm> target,
        List<PitEntry> pits)
    {
        DetachPitRows(target);
        target.Clear();
        foreach (var pit in pits)
        {
            var row = new PitRowVm
            {
                RowNumber = target.Count + 1,
                Name = pit.Name,
                Volume = Bbl(pit.VolumeBbl),
                MudWeight = Weight(pit.MudWeightPpg),
                MudType = pit.MudType ?? TextCatalog.Empty
            };
            target.Add(row);
            BindPitRow(row, target, pits);
        }
    }

    private void BindPitRow(
        PitRowVm row,
        ObservableCollection<PitRowVm> rows,
        List<PitEntry> pits)
    {
        // A row that is already bound has its old handler removed first, so one edit never runs
        // two handlers.
        if (_pitRowSubs.TryGetValue(row, out var existing))
        {
            row.PropertyChanged -= existing.Handler;
        }

        // Reacts only to the four editable pit properties. On any of them it writes the whole
        // collection into the pit list it captured, then queues a recalculation.
        PropertyChangedEventHandler handler = (_, e) =>
        {
            if (e.PropertyName is nameof(PitRowVm.Name)
                or nameof(PitRowVm.Volume)
                or nameof(PitRowVm.MudWeight)
                or nameof(PitRowVm.MudType))
            {
                SyncPitRows(rows, pits);
                QueueRecalculate();
            }
        };

        row.PropertyChanged += handler;
        _pitRowSubs[row] = (rows, pits, handler);
    }

    private void DetachPitRows(ObservableCollection<PitRowVm> rows)
    {
        // Iterates a snapshot so the loop does not depend on the collection while handlers are
        // being removed.
        foreach (var row in rows.ToList())
        {
            if (_pitRowSubs.Remove(row, out var sub))
            {
                row.PropertyChanged -= sub.Handler;
            }
        }
    }

    /// <summary>
    /// Converts each row back to pit data: volume is parsed and rounded through Bbl, mud weight is
    /// parsed without rounding. Returns early during Load.
    /// </summary>
    private void SyncPitRows(ObservableCollection<PitRowVm> rows, List<PitEntry> pits)
    {
        if (_loading)
        {
            return;
        }

        VolumePitMapper.ReadRows(
            rows.Select(r => new VolumePitMapper.PitRow(
                r.Name,
                Bbl(r.Volume),
                Number(r.MudWeight),
                r.MudType)),
            pits,
            pits);
    }

    private void SyncLineRows(
        ObservableCollection<LabelValueRowVm> rows,
        List<VolumeLine> lines)
    {
        DetachVolumeLineRows(rows);
        rows.Clear();
        foreach (var line in lines)
        {
            // Lines whose label contains the removals text are shown without a sign;
            // SyncLinesToReport also stores them as absolute values. For example, a stored -12
            // displays as 12, and a typed -12 is saved as 12.
            Func<decimal?, string> format = line.Label.Contains(TextCatalog.Removals, StringComparison.OrdinalIgnoreCase)
                ? AbsBbl
                : Bbl;

            var row = new LabelValueRowVm
            {
                Label = VolumeTabLocalization.Line(_loc, line.Label),
                Value = format(line.Bbl)
            };
            SubscribeVolumeLineRow(row);
            rows.Add(row);
        }
    }

    /// <summary>
    /// Any handler already recorded for the row is removed before adding OnVolumeLineChanged, so a
    /// row is never subscribed twice.
    /// </summary>
    private void SubscribeVolumeLineRow(LabelValueRowVm row)
    {
        if (_volumeLineSubs.TryGetValue(row, out var existing))
        {
            row.PropertyChanged -= existing;
        }

        PropertyChangedEventHandler handler = OnVolumeLineChanged;
        row.PropertyChanged += handler;
        _volumeLineSubs[row] = handler;
    }

    private void DetachVolumeLineRows(ObservableCollection<LabelValueRowVm> rows)
    {
        foreach (var row in rows.ToList())
        {
            if (_volumeLineSubs.Remove(row, out var handler))
            {
                row.PropertyChanged -= handler;
            }
        }
    }

    /// <summary>
    /// Pairs rows and lines by index up to the shorter count; extra rows or lines are left
    /// untouched.
    /// </summary>
    private static void SyncLinesToReport(
        ObservableCollection<LabelValueRowVm> rows,
        List<VolumeLine> lines)
    {
        for (var i = 0; i < lines.Count && i < rows.Count; i++)
        {
            var parsed = Bbl(rows[i].Value);
            if (lines[i].Label.Contains(TextCatalog.Removals, StringComparison.OrdinalIgnoreCase)
                && parsed.HasValue)
            {
                parsed = Math.Abs(parsed.Value);
            }

            lines[i].Bbl = parsed;
        }
    }

    /// <summary>
    /// Same as Bbl except the sign is dropped before rounding; null stays null.
    /// </summary>
    private static string AbsBbl(decimal? v) =>
        NumberDisplay.Format(VolumeReportRounding.Round(v.HasValue ? Math.Abs(v.Value) : null), 0);

    public void SetReadOnly(bool readOnly)
    {
        IsReadOnly = readOnly;
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void AddActiveTank()
    {
        AddTank(ActivePitRows, _volume?.ActivePits, TextCatalog.TankPrefix);
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void RemoveActiveTank(object? parameter) =>
        RemoveTank(ActivePitRows, _volume?.ActivePits, parameter);

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void AddStorageTank()
    {
        AddTank(StoragePitRows, _volume?.StoragePits, TextCatalog.TankPrefix);
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void RemoveStorageTank(object? parameter) =>
        RemoveTank(StoragePitRows, _volume?.StoragePits, parameter);

    /// <summary>
    /// Current row edits are written into the pit list first, because the rows are rebuilt from
    /// that list right after. The new name uses the count before the add, so with 3 pits the new
    /// tank is the prefix followed by 4.
    /// </summary>
    private void AddTank(
        ObservableCollection<PitRowVm> rows,
        List<PitEntry>? pits,
        string namePrefix)
    {
        if (IsReadOnly || _volume is null || pits is null)
        {
            return;
        }

        SyncPitRows(rows, pits);
        pits.Add(new PitEntry { Name = $"{namePrefix} {pits.Count + 1}" });

        SyncPitRows(_volume);
        RecalculateTotals();
    }

    /// <summary>
    /// Removes the pit behind the row given as the command parameter, or the last pit when no
    /// matching row is found. For example, with 3 pits and a null parameter, index 2 is removed.
    /// The bounds check guards against the rows and the pit list differing in length.
    /// </summary>
    private void RemoveTank(
        ObservableCollection<PitRowVm> rows,
        List<PitEntry>? pits,
        object? parameter)
    {
        if (IsReadOnly || _volume is null || pits is null || pits.Count == 0)
        {
            return;
        }

        SyncPitRows(rows, pits);
        var row = ContextResolver.ResolveContext<PitRowVm>(parameter);
        var index = row is not null && rows.Contains(row)
            ? rows.IndexOf(row)
            : pits.Count - 1;
        if (index < 0 || index >= pits.Count)
        {
            return;
        }

        pits.RemoveAt(index);
        SyncPitRows(_volume);
        RecalculateTotals();
    }

    /// <summary>
    /// Sibling tabs write into a temporary report built around the current sections, and this tab
    /// then adopts the sections that come back. Inventory is applied only when the inventory tab
    /// reports no validation error; otherwise a warning is logged and the previous inventory is
    /// kept. Depth is derived again, the same way Load derives it.
    /// </summary>
    private void PullFromOtherTabs()
    {
        var report = new DailyReport
        {
            WellSheet = _well ?? new WellReportData(),
            Mud = _mud ?? new MudProperties(),
            Inventory = _inventory ?? new InventoryReportData(),
            Volume = _volume
        };
        _wellTab.ApplyTo(report);
        _mudTab.ApplyTo(report);
        if (_inventoryTab.GetValidationError() is null)
        {
            _inventoryTab.ApplyTo(report);
        }
        else
        {
            AppDiagnostics.Warn(TextCatalog.Volume, TextCatalog.InventoryValidationSkipped, null);
        }

        _well = report.WellSheet;
        _mud = report.Mud;
        _inventory = report.Inventory;
        _measuredDepthFt = report.MeasuredDepthFt ?? report.Mud?.DepthFt;
    }

    /// <summary>
    /// Both Bbl overloads round through VolumeReportRounding, so displayed values and stored values
    /// use the same rounding.
    /// </summary>
    private static string Bbl(decimal? v) =>
        NumberDisplay.Format(VolumeReportRounding.Round(v), 0);

    private static decimal? Bbl(string? v) =>
        VolumeReportRounding.Round(DecimalText.Parse(v));

    /// <summary>
    /// Uses the invariant culture so the edit text does not depend on the device locale; null
    /// becomes empty text.
    /// </summary>
    private static string Weight(decimal? v) => v.HasValue ? v.Value.ToString(NumberDisplay.EditFormat, CultureInfo.InvariantCulture) : TextCatalog.Empty;

    private static decimal? Number(string? v) => DecimalText.Parse(v);

    /// <summary>
    /// Returns null when there is no shell, or when the entered text does not parse as a decimal in
    /// the current culture.
    /// </summary>
    private static async Task<decimal?> PromptNumber(string title, string message, decimal initial)
    {
        if (Shell.Current is null)
        {
            return null;
        }

        var text = await ShellDialogs.ShowPrompt(
            title,
            message,
            TextCatalog.OkButton,
            TextCatalog.CancelButton,
            null,
            -1,
            Keyboard.Numeric,
            initial.ToString(NumberDisplay.EditFormat));

        return decimal.TryParse(text, out var value) ? value : null;
    }

    /// <summary>
    /// The breakdown is computed and shown without changing the model; it is applied only if the
    /// user accepts. Accepting refreshes the totals and insight but does not rebuild the line rows.
    /// </summary>
    [RelayCommand]
    private async Task CalcHoleVolume()
    {
        if (Shell.Current is null || _volume is null)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        ApplyVolumeFromRows(_volume);

        var well = _well ?? new WellReportData();
        var breakdown = VolumeCalcEngine.CalculateHoleVolumes(well, _volume, _measuredDepthFt);
        var message =
            $"{TextCatalog.HoleVolumeDisplacement}{Bbl(breakdown.DisplacementBbl)}{TextCatalog.HoleVolumeLineEnd}" +
            $"{TextCatalog.HoleVolumeString}{Bbl(breakdown.StringBbl)}{TextCatalog.HoleVolumeAnnulus}{Bbl(breakdown.AnnulusBbl)}{TextCatalog.HoleVolumeLineEnd}" +
            $"{TextCatalog.HoleVolumeBelowBit}{Bbl(breakdown.BelowBitBbl)}{TextCatalog.HoleVolumeHole}{Bbl(breakdown.HoleBbl)}{TextCatalog.HoleVolumeLineEnd}" +
            $"{TextCatalog.HoleVolumeActivePits}{Bbl(breakdown.ActivePitsBbl)}{TextCatalog.HoleVolumeCirculating}{Bbl(breakdown.CirculatingBbl)}{TextCatalog.FormattedAdditionBblSuffix}";

        var apply = await ShellDialogs.ShowConfirm(
            TextCatalog.HoleVolumeTitle,
            message,
            TextCatalog.AcceptButton,
            TextCatalog.DeclineButton);
        if (!apply)
        {
            return;
        }

        VolumeCalcEngine.ApplyHoleVolumes(_volume, breakdown);
        VolumeActiveTrackingEngine.Recalculate(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        ApplyVolumeToTotals(_volume);
        VolumeInsight = VolumeTabLocalization.FormatInsight(_loc, VolumeBalanceEngine.Analyze(_volume));
    }

    /// <summary>
    /// The input is the value of the first addition line whose label contains the cuttings text, or
    /// 0 when there is no such line or it has no value.
    /// </summary>
    [RelayCommand]
    private async Task CalcCuttingsRetention()
    {
        if (Shell.Current is null || _volume is null)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        ApplyVolumeFromRows(_volume);

        var pitLossFact = _volume.Additions.FirstOrDefault(x =>
            x.Label.Contains(TextCatalog.Cuttings, StringComparison.OrdinalIgnoreCase))?.Bbl ?? 0;

        var newLoss = await PromptNumber(
            TextCatalog.MudLossAndBypassTitle,
            TextCatalog.MudLossAndBypassPrompt,
            _volume.CalcSettings.MudLossPercent);
        if (newLoss is null)
        {
            return;
        }

        // The new percent is stored before the confirmation, so it stays in the settings even if
        // the user then cancels.
        _volume.CalcSettings.MudLossPercent = newLoss.Value;

        var retention = VolumeCalcEngine.CalculateCuttingsRetention(
            pitLossFact,
            _volume.CalcSettings);

        var add = await ShellDialogs.ShowConfirm(
            TextCatalog.MudLossAndBypassTitle,
            Bbl(retention) + TextCatalog.FormattedLossBblSuffix,
            TextCatalog.AcceptButton,
            TextCatalog.CancelButton);
        if (!add)
        {
            return;
        }

        // The model is set first and the loss rows are rebuilt before the totals are refreshed, so
        // the rows carry the new value. They are rebuilt again last so they show the rounded values.
        SetLine(_volume.Losses, TextCatalog.Cuttings, retention);
        SyncLossRows(_volume.Losses);
        SyncTotalsOnly();
        SyncLossRows(_volume.Losses);
    }

    /// <summary>
    /// Returns early when the inventory tab has a validation error, after showing that error. It
    /// then pulls sibling data, makes sure the inventory matches the well and report date, and
    /// hands the dialog rows to the shared session. The page pushed at the end calls OnAccepted
    /// with the total.
    /// </summary>
    [RelayCommand]
    private async Task CalcProductAddition()
    {
        if (_volume is null || _wellCatalog is null)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        var validationError = _inventoryTab.GetValidationError();
        if (validationError is not null)
        {
            await ShellDialogs.ShowAlert(TextCatalog.Volume, validationError, TextCatalog.OkButton);
            return;
        }

        PullFromOtherTabs();

        var inv = InventoryCatalogSync.EnsureReportInventory(
            _wellCatalog,
            _inventory ?? new InventoryReportData(),
            _reportDate);
        _inventory = inv;
        _productAddition.Products = ProductAdditionCatalog.RowsForDialog(
            inv,
            _wellCatalog.InventoryTemplate);
        _productAddition.OnAccepted = total =>
        {
            foreach (var row in _productAddition.Products)
            {
                // Matches an inventory product by Id when the dialog row has a positive Id, or
                // else by product name, ignoring case; dialog rows with no match are skipped.
                var dst = inv.Products.FirstOrDefault(p =>
                    (row.Id > 0 && p.Id == row.Id)
                    || string.Equals(p.Product, row.Product, StringComparison.OrdinalIgnoreCase));
                if (dst is null)
                {
                    continue;
                }

                dst.Used = row.Used;
                if (!inv.CountByUsed)
                {
                    // Final is recomputed only when the inventory is not counted by usage. For
                    // example, Initial 10, Received 5, Returned 2, Adjusted 1 and Used 4 give a
                    // Final of 10; a missing value counts as 0.
                    dst.Final = (dst.Initial ?? 0) + (dst.Received ?? 0)
                                - (dst.Returned ?? 0) + (dst.Adjusted ?? 0) - (dst.Used ?? 0);
                }

                dst.SpecificGravity = row.SpecificGravity;
            }

            // The inventory tab is refreshed from the updated inventory, so its screen shows the
            // new Used and Final values.
            _inventoryTab.RefreshFromInventory(inv);

            // Current row edits are saved before the line is set, and the rows are rebuilt before
            // SyncTotalsOnly, so it does not overwrite the model with stale row text.
            ApplyVolumeFromRows(_volume);
            SetLine(_volume.Additions, TextCatalog.ProductAddition, total);
            SyncAdditionRows(_volume.Additions);
            SyncTotalsOnly();
            SyncAdditionRows(_volume.Additions);
        };

        await _overlay.PushAsync<ProductAdditionPage>();
    }

    /// <summary>
    /// The loss rows are rebuilt before RecalculateTotals so they show the formation loss the
    /// engine just applied; the alert is shown only after the model and rows are updated.
    /// </summary>
    [RelayCommand]
    private async Task CalcFormationLoss()
    {
        if (Shell.Current is null || _volume is null)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        ApplyVolumeFromRows(_volume);

        VolumeActiveTrackingEngine.ApplyFormationLoss(_volume);
        VolumeReportRounding.ApplyWholeNumbers(_volume);
        SyncLossRows(_volume.Losses);
        RecalculateTotals();

        await ShellDialogs.ShowAlert(
            TextCatalog.FormationLossTitle,
            TextCatalog.FormationLossMessage,
            TextCatalog.OkButton);
    }

    [RelayCommand]
    private async Task SeepageHelp()
    {
        if (Shell.Current is null)
        {
            return;
        }

        await ShellDialogs.ShowAlert(
            TextCatalog.SeepageHelpTitle,
            TextCatalog.SeepageHelpMessage,
            TextCatalog.OkButton);
    }

    [RelayCommand]
    private async Task PitCleaningHelp()
    {
        if (Shell.Current is null)
        {
            return;
        }

        await ShellDialogs.ShowAlert(
            TextCatalog.PitCleaningHelpTitle,
            TextCatalog.PitCleaningHelpMessage,
            TextCatalog.OkButton);
    }

    /// <summary>
    /// Sets the first line whose label contains the given text, ignoring case; when no line
    /// matches, nothing changes.
    /// </summary>
    private static void SetLine(List<VolumeLine> lines, string label, decimal value)
    {
        var line = lines.FirstOrDefault(x => x.Label.Contains(label, StringComparison.OrdinalIgnoreCase));
        if (line is not null)
        {
            line.Bbl = value;
        }
    }

    [RelayCommand]
    private async Task CalcCuttingsGain()
    {
        if (Shell.Current is null || _volume is null)
        {
            return;
        }

        SheetEditHelper.CommitFocusedEntries();
        await Task.Yield();

        ApplyVolumeFromRows(_volume);

        var settings = _volume.CalcSettings;
        // The default footage comes from the saved settings, then the well's depth drilled, and
        // falls back to 500 when neither is set.
        var defaultFt = settings.FootageDrilledFt ?? _well?.General.DepthDrilledFt ?? 500m;

        var newFt = await PromptNumber(
            TextCatalog.CuttingsGainTitle,
            TextCatalog.FootageDrilledPrompt,
            defaultFt);
        if (newFt is null)
        {
            return;
        }

        var newBypass = await PromptNumber(
            TextCatalog.CuttingsGainTitle,
            TextCatalog.PitBypassPrompt,
            settings.BypassPercent);
        if (newBypass is null)
        {
            return;
        }

        var newCuttings = await PromptNumber(
            TextCatalog.CuttingsGainTitle,
            TextCatalog.CuttingsEfficiencyPrompt,
            settings.CuttingsEfficiencyPercent);
        if (newCuttings is null)
        {
            return;
        }

        // The settings are written only after all three prompts are answered, so cancelling any
        // prompt leaves them unchanged.
        settings.FootageDrilledFt = newFt.Value;
        settings.BypassPercent = newBypass.Value;
        settings.CuttingsEfficiencyPercent = newCuttings.Value;

        var well = _well ?? new WellReportData();
        var gain = VolumeCalcEngine.CalculateCuttingsGain(well, _measuredDepthFt, settings);

        var add = await ShellDialogs.ShowConfirm(
            TextCatalog.CuttingsGainTitle,
            Bbl(gain) + TextCatalog.FormattedAdditionBblSuffix,
            TextCatalog.AcceptButton,
            TextCatalog.CancelButton);
        if (!add)
        {
            return;
        }

        // Targets the addition line with the cuttings label; CalcCuttingsRetention writes its
        // value to a loss line with the same label text.
        SetLine(_volume.Additions, TextCatalog.Cuttings, gain);
        SyncAdditionRows(_volume.Additions);
        SyncTotalsOnly();
        SyncAdditionRows(_volume.Additions);
    }

    private void OnLanguageChanged(object? sender, EventArgs e) => RefreshLocalization();

    /// <summary>
    /// Acts only on changes to the line value property, and only after Load has finished. It writes
    /// all rows back into the model and then queues a recalculation.
    /// </summary>
    private void OnVolumeLineChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != TextCatalog.LineValueProperty || _volume is null || _loading)
        {
            return;
        }

        ApplyVolumeFromRows(_volume);
        QueueRecalculate();
    }
}
