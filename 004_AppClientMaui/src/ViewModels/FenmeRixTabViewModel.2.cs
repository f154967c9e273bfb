/*
 * Edits the FenmeRix sheet of one daily report. Row collections are copied from the report's
 * FenmeRix packet, written back from the grids, and refreshed with derived values and localized
 * totals. Load fills the grids while grid sync is suspended and then calls Recalculate. Edits to
 * attached rows reach OnRowPropertyChanged, which runs Recompute: store rows into the packet,
 * compute a summary from the report, then hydrate the rows and totals. ApplyTo only writes the
 * grids back and computes nothing. On a waste row, a blank volume, density or weight is filled
 * from computed data; _wasteLastComputed remembers which field was filled so the next Recompute
 * can blank it again.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
namespace App.Client.Maui.ViewModels;
public partial class FenmeRixTabViewModel : ObservableObject, global::App.Core.Data.IReportTab
{
    /// <summary>
    /// The order here is the order of the section tabs. RebuildSections makes one tab per key and
    /// looks up its label under Loc.SectionPrefix plus the key.
    /// </summary>
    public static readonly string[] SectionKeys =
    {
        Loc.FenmeRix, Loc.Solids, Loc.Screens, Loc.Losses, Loc.Benchmarks,
        Loc.Retention, Loc.Waste, Loc.StorageCompletion,
    };
    /// <summary>
    /// Used for tab labels, summary labels and totals text. It is also the source of
    /// LanguageChanged, which the constructor subscribes to.
    /// </summary>
    private readonly ILocalizationService _loc;
    /// <summary>
    /// Holds the report passed to the latest Load or ApplyTo. While it is null, every recompute
    /// path returns early.
    /// </summary>
    private DailyReport? _report;
    /// <summary>
    /// True only while Load repopulates the grids. Row changes, Recalculate, RefreshFromOtherTabs
    /// and ApplyTo all bail out while it is set, so half-filled collections are never computed or
    /// written back.
    /// </summary>
    private bool _suspendGridSync;
    /// <summary>
    /// Built with OnRowPropertyChanged as its callback. ExtraRows is the one row collection the
    /// constructor does not attach to it.
    /// </summary>
    private readonly Recalculator _gridSync;
    [ObservableProperty]
    private bool _isReadOnly;
    /// <summary>
    /// Maps a waste row to the field name that the last Recompute filled in on it. The reference
    /// comparer keeps two rows with equal contents as separate keys.
    /// </summary>
    private readonly Dictionary<FenmeRixWasteRowVm, string> _wasteLastComputed = new(ReferenceEqualityComparer.Instance);
    public FenmeRixTabViewModel(ILocalizationService loc)
    {
        _loc = loc;
        // RebuildSections runs before _gridSync is created; it touches only Sections.
        _loc.LanguageChanged += OnLocalizationChanged;
        RebuildSections();
        // Attaching the row collections lets changes in the rows reach OnRowPropertyChanged
        // through the Recalculator.
        _gridSync = new Recalculator(OnRowPropertyChanged);
        _gridSync.AttachCollection(SolidsRows);
        _gridSync.AttachCollection(ScreenRows);
        _gridSync.AttachCollection(ScreenStockRows);
        _gridSync.AttachCollection(LossRows);
        _gridSync.AttachCollection(BenchmarkRows);
        _gridSync.AttachCollection(RetentionRows);
        _gridSync.AttachCollection(WasteRows);
        _gridSync.AttachCollection(DisplacementRows);
        _gridSync.AttachCollection(SpacerRows);
        _gridSync.AttachCollection(FiltrationRows);
        _gridSync.AttachCollection(TankRows);
    }
    private void OnLocalizationChanged(object? sender, EventArgs e) => RefreshLocalization();
    /// <summary>
    /// A call with a null sender is not blocked by read-only mode; a call that names a sender row
    /// is.
    /// </summary>
    private void OnRowPropertyChanged(object? sender, string? propertyName)
    {
        if (_suspendGridSync || _report is null) return;
        if (sender is not null && IsReadOnly) return;
        // If the user has just edited the exact field that Recompute filled on this waste row, the
        // value now counts as user input. The marker is dropped so Recompute will not blank it
        // again.
        if (sender is FenmeRixWasteRowVm waste && _wasteLastComputed.TryGetValue(waste, out var expected)
            && expected == propertyName)
        {
            _wasteLastComputed.Remove(waste);
        }
        Recompute();
    }
    public void RefreshFromOtherTabs()
    {
        if (_suspendGridSync || _report is null) return;
        _gridSync.Recalculate(null, null);
    }
    /// <summary>
    /// Order matters: blank the fields filled last time, snapshot which waste fields are blank,
    /// store, compute, hydrate, then record the newly filled fields. Storing before computing makes
    /// the engine see the current grids.
    /// </summary>
    private void Recompute()
    {
        if (_report is null) return;
        // Clearing the previously computed values means StoreRows writes them as empty. The engine
        // can then derive them again from the other two fields instead of reading a stale result
        // as input.
        foreach (var (waste, field) in _wasteLastComputed)
        {
            ApplyWasteComputed(waste, field, string.Empty);
        }
        // Records, per waste row and by reference, whether volume, density and weight are blank
        // after the clearing above. This is compared with the rows after hydration.
        var previousDensityByRow = WasteRows.ToDictionary(
            row => (object)row,
            row => (
                volume: string.IsNullOrWhiteSpace(row.Volume),
                density: string.IsNullOrWhiteSpace(row.Density),
                weight: string.IsNullOrWhiteSpace(row.Weight)),
            ReferenceEqualityComparer.Instance);
        // Ensure returns the packet attached to the report. StoreRows overwrites its lists from
        // the grids before Compute reads the report.
        var packet = FenmeRixEngine.Ensure(_report);
        StoreRows(packet);

        var s = FenmeRixEngine.Compute(_report);
        HydrateRows(packet, s);

        // For each waste row, only the first field in the order volume, density, weight that went
        // from blank to filled is recorded. Example: volume 100 and density 10 typed with weight
        // blank gives a marker of Weight once hydration fills weight.
        _wasteLastComputed.Clear();
        foreach (var row in WasteRows)
        {
            if (!previousDensityByRow.TryGetValue(row, out var stored)) continue;
            if (stored.volume && !IsBlank(row.Volume)) _wasteLastComputed[row] = nameof(FenmeRixWasteRowVm.Volume);
            else if (stored.density && !IsBlank(row.Density)) _wasteLastComputed[row] = nameof(FenmeRixWasteRowVm.Density);
            else if (stored.weight && !IsBlank(row.Weight)) _wasteLastComputed[row] = nameof(FenmeRixWasteRowVm.Weight);
        }
    }
    /// <summary>
    /// Field names other than the three below are ignored.
    /// </summary>
    private static void ApplyWasteComputed(FenmeRixWasteRowVm row, string field, string value)
    {
        switch (field)
        {
            case nameof(FenmeRixWasteRowVm.Volume): row.Volume = value; break;
            case nameof(FenmeRixWasteRowVm.Density): row.Density = value; break;
            case nameof(FenmeRixWasteRowVm.Weight): row.Weight = value; break;
        }
    }
    /// <summary>
    /// Starts on the first section key, and holds a key rather than a label, so a language change
    /// does not disturb it.
    /// </summary>
    [ObservableProperty] private string _selectedSection = Loc.FenmeRix;
    public ObservableCollection<TabItemVm> Sections { get; } = new();
    /// <summary>
    /// Each option list is copied once from its static array when the view model is built.
    /// </summary>
    public ObservableCollection<string> ChargeOptions { get; } = new(SolidsChargeStatus.All);
    public ObservableCollection<string> LossTypeOptions { get; } = new(LossType.All);
    public ObservableCollection<string> WasteSourceOptions { get; } = new(WasteHandling.Sources);
    public ObservableCollection<string> WasteHandlingOptions { get; } = new(WasteHandling.All);
    /// <summary>
    /// Set at the end of HydrateRows from the count of benchmarks that are over or under their
    /// targets.
    /// </summary>
    [ObservableProperty] private string _insight = string.Empty;
    public ObservableCollection<FenmeRixSummaryLineVm> Summary { get; } = new();
    public ObservableCollection<FenmeRixSolidsRowVm> SolidsRows { get; } = new();
    public ObservableCollection<FenmeRixScreenRowVm> ScreenRows { get; } = new();
    public ObservableCollection<FenmeRixScreenStockRowVm> ScreenStockRows { get; } = new();
    public ObservableCollection<FenmeRixLossRowVm> LossRows { get; } = new();
    public ObservableCollection<FenmeRixBenchmarkRowVm> BenchmarkRows { get; } = new();
    public ObservableCollection<FenmeRixRetentionRowVm> RetentionRows { get; } = new();
    public ObservableCollection<FenmeRixWasteRowVm> WasteRows { get; } = new();
    public ObservableCollection<FenmeRixDisplacementRowVm> DisplacementRows { get; } = new();
    public ObservableCollection<FenmeRixSpacerRowVm> SpacerRows { get; } = new();
    public ObservableCollection<FenmeRixFiltrationRowVm> FiltrationRows { get; } = new();
    public ObservableCollection<FenmeRixTankRowVm> TankRows { get; } = new();
    public ObservableCollection<FenmeRixExtraTestRowVm> ExtraRows { get; } = new();
    /// <summary>
    /// These six totals strings are rebuilt by HydrateRows on every recompute.
    /// </summary>
    [ObservableProperty] private string _solidsTotals = string.Empty;
    [ObservableProperty] private string _screenTotals = string.Empty;
    [ObservableProperty] private string _lossTotals = string.Empty;
    [ObservableProperty] private string _retentionTotals = string.Empty;
    [ObservableProperty] private string _wasteTotals = string.Empty;
    [ObservableProperty] private string _completionTotals = string.Empty;
    public void RefreshLocalization()
    {
        RebuildSections();
        if (_report is not null) Recalculate();
    }
    private void RebuildSections()
    {
        // The tabs are recreated rather than relabelled.
        Sections.Clear();
        foreach (var key in SectionKeys)
            Sections.Add(new TabItemVm { Key = key, Label = _loc.Get(Loc.SectionPrefix + key) });
    }
    public void Load(DailyReport report, Well? well)
    {
        // While suspended, clearing and refilling the grids cannot start a recompute or let
        // ApplyTo store partial grids. The finally block clears the flag even if loading throws.
        _suspendGridSync = true;
        try
        {
            _report = report;
            // Markers from the previous report refer to row objects that LoadRows is about to
            // replace.
            _wasteLastComputed.Clear();
            var packet = FenmeRixEngine.Ensure(report);
            LoadRows(packet, report);
        }
        finally { _suspendGridSync = false; }
        // Runs only after the flag is cleared; otherwise Recalculate would return at once.
        Recalculate();
    }
    public void ApplyTo(DailyReport report)
    {
        if (_suspendGridSync) return;
        _report = report;
        // Called before any rows are read by StoreRows.
        SheetEditHelper.CommitFocusedEntries();
        var packet = FenmeRixEngine.Ensure(report);
        StoreRows(packet);
    }
    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    [RelayCommand]
    private void SelectSection(object? sender)
    {
        var key = ContextResolver.ResolveKey(sender);
        if (!string.IsNullOrWhiteSpace(key)) SelectedSection = key;
    }

    [RelayCommand]
    private void Recalculate()
    {
        if (_report is null || _suspendGridSync) return;
        SheetEditHelper.CommitFocusedEntries();
        _gridSync.Recalculate(null, null);
    }

    [RelayCommand]
    private void AddSolidsRow() => AddRow(SolidsRows, i => new FenmeRixSolidsRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveSolidsRow(object? param) => RemoveRow(SolidsRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddScreenRow() => AddRow(ScreenRows, i => new FenmeRixScreenRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveScreenRow(object? param) => RemoveRow(ScreenRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddScreenStockRow() => AddRow(ScreenStockRows, i => new FenmeRixScreenStockRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveScreenStockRow(object? param) => RemoveRow(ScreenStockRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddRetentionRow() => AddRow(RetentionRows, i => new FenmeRixRetentionRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveRetentionRow(object? param) => RemoveRow(RetentionRows, param, (r, i) => r.RowNumber = i);

    /// <summary>
    /// A new waste row starts with the first source and the first handling option, so its pickers
    /// are never empty.
    /// </summary>
    [RelayCommand]
    private void AddWasteRow()
        => AddRow(WasteRows, i => new FenmeRixWasteRowVm { RowNumber = i, Source = WasteHandling.Sources[0], Handling = WasteHandling.All[0] });

    [RelayCommand]
    private void RemoveWasteRow(object? param) => RemoveRow(WasteRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddDisplacementRow() => AddRow(DisplacementRows, i => new FenmeRixDisplacementRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveDisplacementRow(object? param) => RemoveRow(DisplacementRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddSpacerRow() => AddRow(SpacerRows, i => new FenmeRixSpacerRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveSpacerRow(object? param) => RemoveRow(SpacerRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddFiltrationRow() => AddRow(FiltrationRows, i => new FenmeRixFiltrationRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveFiltrationRow(object? param) => RemoveRow(FiltrationRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddTankRow() => AddRow(TankRows, i => new FenmeRixTankRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveTankRow(object? param) => RemoveRow(TankRows, param, (r, i) => r.RowNumber = i);

    [RelayCommand]
    private void AddExtraRow() => AddRow(ExtraRows, i => new FenmeRixExtraTestRowVm { RowNumber = i });

    [RelayCommand]
    private void RemoveExtraRow(object? param) => RemoveRow(ExtraRows, param, (r, i) => r.RowNumber = i);

    private void AddRow<T>(ObservableCollection<T> rows, Func<int, T> create)
    {
        if (IsReadOnly) return;
        rows.Add(create(rows.Count + 1));
    }

    private void RemoveRow<T>(ObservableCollection<T> rows, object? parameter, Action<T, int> resequence) where T : class
    {
        if (IsReadOnly) return;
        var row = ContextResolver.ResolveContext<T>(parameter);
        if (row is null || !rows.Remove(row)) return;
        // Rows are renumbered from 1 after a removal: removing row 2 of 4 leaves rows numbered 1,
        // 2 and 3. Recalculate then removes the row's effect from the totals.
        for (var i = 0; i < rows.Count; i++) resequence(rows[i], i + 1);
        Recalculate();
    }

    private void LoadRows(FenmeRixReportData data, DailyReport report)
    {
        LoadRows<FenmeRixSolidsRowVm, SolidsControlUnit>(SolidsRows, data.SolidsUnits, (u, n) => new FenmeRixSolidsRowVm
        {
            RowNumber = n,
            Equipment = u.Equipment,
            Charge = ChargeStatus(u.Charge),
            Units = Dec(u.Units),
            DayRate = Dec(u.DayRate),
            StandbyRate = Dec(u.StandbyRate),
            FeedGpm = Dec(u.FeedRateGpm),
            DischargeGpm = Dec(u.DischargeRateGpm),
            Comments = u.Comments ?? string.Empty,
        });
        // When the packet has no solids units, rows are seeded with equipment names only from the
        // pump section. Blank names are skipped, and numbering stays consecutive over the kept
        // rows.
        if (SolidsRows.Count == 0 && report.Pump?.SolidsEquipment is { Count: > 0 } equipment)
        {
            var n = 1;
            foreach (var row in equipment.Where(r => !string.IsNullOrWhiteSpace(r.Equipment)))
                SolidsRows.Add(new FenmeRixSolidsRowVm { RowNumber = n++, Equipment = row.Equipment });
        }

        LoadRows<FenmeRixScreenRowVm, ShakerScreenRow>(ScreenRows, data.ShakerScreens, (screen, n) => new FenmeRixScreenRowVm
        {
            RowNumber = n,
            Shaker = screen.Shaker,
            Screen = screen.Screen,
            Panels = Dec(screen.Panels),
            Installed = Dec(screen.Installed),
            Removed = Dec(screen.Removed),
            Hours = Dec(screen.Hours),
        });
        LoadRows<FenmeRixScreenStockRowVm, ScreenInventoryRow>(ScreenStockRows, data.ScreenInventory, (inv, n) => new FenmeRixScreenStockRowVm
        {
            RowNumber = n,
            Screen = inv.Screen,
            Start = Dec(inv.Start),
            Received = Dec(inv.Received),
            Returned = Dec(inv.Returned),
        });

        // Loss rows come from the report's volume losses, not from the packet. A missing Volume
        // section or Losses list gives no rows, and losses with blank labels are skipped. The type
        // is looked up in the packet's classifications, and Note shows the barrels.
        LossRows.Clear();
        foreach (var l in (report.Volume?.Losses ?? new()).Where(l => !string.IsNullOrWhiteSpace(l.Label)))
            LossRows.Add(new FenmeRixLossRowVm
            {
                Label = l.Label,
                Type = FenmeRixEngine.ResolveLossType(data, l.Label),
                Note = Dec(l.Bbl),
            });
        // Benchmark rows carry no row number; StoreRows and HydrateRows match them by Key.
        BenchmarkRows.Clear();
        foreach (var b in data.Benchmarks)
            BenchmarkRows.Add(new FenmeRixBenchmarkRowVm
            {
                Key = b.Key,
                Label = b.Label,
                Unit = b.Unit,
                TargetMin = Dec(b.TargetMin),
                TargetMax = Dec(b.TargetMax),
            });

        LoadRows<FenmeRixRetentionRowVm, CuttingsRetentionTest>(RetentionRows, data.RetentionTests, (t, n) => new FenmeRixRetentionRowVm
        {
            RowNumber = n,
            Time = t.Time ?? string.Empty,
            Depth = Dec(t.DepthFt),
            WetMass = Dec(t.WetMassG),
            DryMass = Dec(t.DryMassG),
            OilMl = Dec(t.OilMl),
            WaterMl = Dec(t.WaterMl),
        });
        LoadRows<FenmeRixWasteRowVm, WasteTransaction>(WasteRows, data.Waste, (w, n) => new FenmeRixWasteRowVm
        {
            RowNumber = n,
            Source = w.Source,
            Handling = w.Handling,
            Facility = w.Facility ?? string.Empty,
            Volume = Dec(w.VolumeBbl),
            Density = Dec(w.DensityPpg),
            Weight = Dec(w.WeightTonnes),
            Loads = Dec(w.Loads),
            Carrier = w.Carrier ?? string.Empty,
            TransportCost = Dec(w.TransportCost),
            DisposalCost = Dec(w.DisposalCost),
            Ticket = w.Ticket ?? string.Empty,
        });
        LoadRows<FenmeRixDisplacementRowVm, DisplacementReading>(DisplacementRows, data.Displacement, (r, n) => new FenmeRixDisplacementRowVm
        {
            RowNumber = n,
            Time = r.Time ?? string.Empty,
            Pumped = Dec(r.VolumePumpedBbl),
            Ntu = Dec(r.Ntu),
            Rate = Dec(r.PumpRateBpm),
            Pressure = Dec(r.PressurePsi),
        });
        LoadRows<FenmeRixSpacerRowVm, SpacerRow>(SpacerRows, data.Spacers, (r, n) => new FenmeRixSpacerRowVm
        {
            RowNumber = n,
            Name = r.Name,
            Volume = Dec(r.VolumeBbl),
            Density = Dec(r.DensityPpg),
            Composition = r.Composition ?? string.Empty,
            Location = r.Location ?? string.Empty,
        });
        LoadRows<FenmeRixFiltrationRowVm, FiltrationRow>(FiltrationRows, data.Filtration, (r, n) => new FenmeRixFiltrationRowVm
        {
            RowNumber = n,
            Unit = r.Unit,
            Media = r.Media ?? string.Empty,
            Micron = Dec(r.MicronRating),
            Cartridges = Dec(r.CartridgesUsed),
            Hours = Dec(r.Hours),
            Filtered = Dec(r.VolumeFilteredBbl),
            NtuIn = Dec(r.NtuIn),
            NtuOut = Dec(r.NtuOut),
        });
        LoadRows<FenmeRixTankRowVm, MptTankRow>(TankRows, data.MptTanks, (r, n) => new FenmeRixTankRowVm
        {
            RowNumber = n,
            Tank = r.Tank,
            Fluid = r.Fluid ?? string.Empty,
            Density = Dec(r.DensityPpg),
            Volume = Dec(r.VolumeBbl),
        });
        LoadRows<FenmeRixExtraTestRowVm, ExtraTestRow>(ExtraRows, data.ExtraTests, (r, n) => new FenmeRixExtraTestRowVm
        {
            RowNumber = n,
            Label = r.Label,
            Unit = r.Unit ?? string.Empty,
            Value = r.Value ?? string.Empty,
        });
    }

    private void StoreRows(FenmeRixReportData data)
    {
        // When Units parses to null, it is stored as 1. Charge is forced onto one of the known
        // options.
        data.SolidsUnits = SolidsRows
            .Where(r => !IsBlank(r.Equipment))
            .Select(r => new SolidsControlUnit
            {
                Equipment = r.Equipment.Trim(),
                Charge = ChargeStatus(r.Charge),
                Units = ParseDec(r.Units) ?? 1m,
                DayRate = ParseDec(r.DayRate),
                StandbyRate = ParseDec(r.StandbyRate),
                FeedRateGpm = ParseDec(r.FeedGpm),
                DischargeRateGpm = ParseDec(r.DischargeGpm),
                Comments = Txt(r.Comments),
            })
            .ToList();
        data.ShakerScreens = ScreenRows
            .Where(r => !IsBlank(r.Shaker) || !IsBlank(r.Screen))
            .Select(r => new ShakerScreenRow
            {
                Shaker = r.Shaker.Trim(),
                Screen = r.Screen.Trim(),
                Panels = ParseDec(r.Panels),
                Installed = ParseDec(r.Installed),
                Removed = ParseDec(r.Removed),
                Hours = ParseDec(r.Hours),
            })
            .ToList();
        data.ScreenInventory = ScreenStockRows
            .Where(r => !IsBlank(r.Screen))
            .Select(r => new ScreenInventoryRow
            {
                Screen = r.Screen.Trim(),
                Start = ParseDec(r.Start),
                Received = ParseDec(r.Received),
                Returned = ParseDec(r.Returned),
            })
            .ToList();
        // Loss classifications are stored from the loss rows. An unknown type falls back to the
        // first loss type.
        data.LossClasses = LossRows
            .Where(r => !IsBlank(r.Label))
            .Select(r => new LossClassification { Label = r.Label.Trim(), Type = ChargeStatus(r.Type, LossType.All) })
            .ToList();
        // Only the targets of benchmarks already in the packet are updated, matched by key without
        // regard to case. Rows with no match are skipped, and no benchmarks are added or removed.
        foreach (var row in BenchmarkRows)
        {
            var field = data.Benchmarks.FirstOrDefault(b => string.Equals(b.Key, row.Key, StringComparison.OrdinalIgnoreCase));
            if (field is null) continue;
            field.TargetMin = ParseDec(row.TargetMin);
            field.TargetMax = ParseDec(row.TargetMax);
        }
        // A retention test is kept when it has a wet mass, an oil volume or a time.
        data.RetentionTests = RetentionRows
            .Where(r => !IsBlank(r.WetMass) || !IsBlank(r.OilMl) || !IsBlank(r.Time))
            .Select(r => new CuttingsRetentionTest
            {
                Time = Txt(r.Time),
                DepthFt = ParseDec(r.Depth),
                WetMassG = ParseDec(r.WetMass),
                DryMassG = ParseDec(r.DryMass),
                OilMl = ParseDec(r.OilMl),
                WaterMl = ParseDec(r.WaterMl),
            })
            .ToList();
        // HasWasteContent is the filter here. HydrateRows relies on the same filter to pair stored
        // transactions back to rows by position.
        data.Waste = WasteRows
            .Where(HasWasteContent)
            .Select(r => new WasteTransaction
            {
                Source = r.Source.Trim(),
                Handling = r.Handling.Trim(),
                Facility = Txt(r.Facility),
                VolumeBbl = ParseDec(r.Volume),
                DensityPpg = ParseDec(r.Density),
                WeightTonnes = ParseDec(r.Weight),
                Loads = ParseDec(r.Loads),
                Carrier = Txt(r.Carrier),
                TransportCost = ParseDec(r.TransportCost),
                DisposalCost = ParseDec(r.DisposalCost),
                Ticket = Txt(r.Ticket),
            })
            .ToList();
        data.Displacement = DisplacementRows
            .Where(r => !IsBlank(r.Pumped) || !IsBlank(r.Ntu))
            .Select(r => new DisplacementReading
            {
                Time = Txt(r.Time),
                VolumePumpedBbl = ParseDec(r.Pumped),
                Ntu = ParseDec(r.Ntu),
                PumpRateBpm = ParseDec(r.Rate),
                PressurePsi = ParseDec(r.Pressure),
            })
            .ToList();
        data.Spacers = SpacerRows
            .Where(r => !IsBlank(r.Name) || !IsBlank(r.Volume))
            .Select(r => new SpacerRow
            {
                Name = r.Name.Trim(),
                VolumeBbl = ParseDec(r.Volume),
                DensityPpg = ParseDec(r.Density),
                Composition = Txt(r.Composition),
                Location = Txt(r.Location),
            })
            .ToList();
        data.Filtration = FiltrationRows
            .Where(r => !IsBlank(r.Unit) || !IsBlank(r.Filtered))
            .Select(r => new FiltrationRow
            {
                Unit = r.Unit.Trim(),
                Media = Txt(r.Media),
                MicronRating = ParseDec(r.Micron),
                CartridgesUsed = ParseDec(r.Cartridges),
                Hours = ParseDec(r.Hours),
                VolumeFilteredBbl = ParseDec(r.Filtered),
                NtuIn = ParseDec(r.NtuIn),
                NtuOut = ParseDec(r.NtuOut),
            })
            .ToList();
        data.MptTanks = TankRows
            .Where(r => !IsBlank(r.Tank) || !IsBlank(r.Volume))
            .Select(r => new MptTankRow
            {
                Tank = r.Tank.Trim(),
                Fluid = Txt(r.Fluid),
                DensityPpg = ParseDec(r.Density),
                VolumeBbl = ParseDec(r.Volume),
            })
            .ToList();
        data.ExtraTests = ExtraRows
            .Where(r => !IsBlank(r.Label))
            .Select(r => new ExtraTestRow
            {
                Label = r.Label.Trim(),
                Unit = Txt(r.Unit),
                Value = Txt(r.Value),
            })
            .ToList();
    }

    private static void LoadRows<TRow, TModel>(
        ObservableCollection<TRow> rows,
        IEnumerable<TModel> models,
        Func<TModel, int, TRow> factory)
    {
        rows.Clear();
        var n = 1;
        foreach (var m in models)
            rows.Add(factory(m, n++));
    }

    private void HydrateRows(FenmeRixReportData data, FenmeRixSummary s)
    {
        foreach (var row in SolidsRows)
        {
            var result = s.SolidsUnits.FirstOrDefault(u => string.Equals(u.Equipment, row.Equipment.Trim(), StringComparison.OrdinalIgnoreCase));
            row.Hours = Dec(result?.Hours);
            row.SolidsRemovedBbl = Dec(result?.SolidsRemovedBbl);
            row.Cost = Dec(result?.Cost);
        }
        foreach (var row in ScreenStockRows)
        {
            var result = s.ScreenInventory.FirstOrDefault(i => string.Equals(i.Screen, row.Screen.Trim(), StringComparison.OrdinalIgnoreCase));
            row.Used = Dec(result?.Used);
            row.Final = Dec(result?.Final);
        }
        foreach (var row in LossRows)
            row.Note = Dec(s.Losses.FirstOrDefault(l => string.Equals(l.Label, row.Label, StringComparison.OrdinalIgnoreCase))?.Bbl);
        foreach (var row in BenchmarkRows)
        {
            var result = s.Benchmarks.FirstOrDefault(b => string.Equals(b.Key, row.Key, StringComparison.OrdinalIgnoreCase));
            row.Today = Dec(result?.Today);
            row.ToDate = Dec(result?.ToDate);
            row.Status = BStatus(result?.Status);
        }

        // The base oil SG comes from the mud section when it is positive; otherwise 0.8 is used.
        var baseOilSg = _report?.Mud?.BaseOilSg is { } sg && sg > 0m ? sg : 0.8m;
        // Retention values are computed per row from the grid text rather than from the summary,
        // so rows that StoreRows drops still show results.
        foreach (var row in RetentionRows)
        {
            var result = FenmeRixEngine.ComputeRetention(new CuttingsRetentionTest
            {
                WetMassG = ParseDec(row.WetMass),
                DryMassG = ParseDec(row.DryMass),
                OilMl = ParseDec(row.OilMl),
                WaterMl = ParseDec(row.WaterMl),
            }, baseOilSg);
            row.OilPercent = Dec(result.OilWtPercentWet);
            row.OilPerKg = Dec(result.OilGPerKgDry);
        }

        // The stored waste list was built by StoreRows from the rows that pass HasWasteContent, in
        // the same order. Counting along that filter pairs them: rows A (blank), B (volume), C
        // (ticket) store as [B, C], so B takes index 0 and C index 1.
        var index = 0;
        foreach (var row in WasteRows.Where(HasWasteContent))
        {
            var stored = data.Waste.ElementAtOrDefault(index++);
            if (stored is null) continue;
            // Only blank fields are filled, so values the user typed are never overwritten;
            // Recompute records which fields this filled.
            if (IsBlank(row.Volume)) row.Volume = Dec(stored.VolumeBbl);
            if (IsBlank(row.Density)) row.Density = Dec(stored.DensityPpg);
            if (IsBlank(row.Weight)) row.Weight = Dec(stored.WeightTonnes);
        }

        foreach (var row in FiltrationRows)
            row.Efficiency = Dec(s.Filtration.FirstOrDefault(f => string.Equals(f.Unit, row.Unit.Trim(), StringComparison.OrdinalIgnoreCase))?.EfficiencyPercent);

        // The summary is cleared and rebuilt in this fixed order on every recompute.
        Summary.Clear();
        AddSection(Loc.Footage, s.FootageFt, s.FootageToDateFt, Loc.Ft);
        AddSection(Loc.HoleDrilled, s.HoleDrilledBbl, s.HoleDrilledToDateBbl, Loc.Bbl);
        AddSection(Loc.MudCost, s.DailyMudCost, s.CumulativeMudCost, Loc.Cost);
        AddSection(Loc.Built, s.BuiltBbl, s.BuiltToDateBbl, Loc.Bbl);
        AddSection(Loc.SummarySurfaceLoss, s.SurfaceLossBbl, s.SurfaceLossToDateBbl, Loc.Bbl);
        AddSection(Loc.SummarySubsurfaceLoss, s.SubsurfaceLossBbl, s.SubsurfaceLossToDateBbl, Loc.Bbl);
        AddSection(Loc.EquipmentCost, s.EquipmentCost, s.EquipmentCostToDate, Loc.Cost);
        AddSection(Loc.WasteVolume, s.WasteBbl, s.WasteToDateBbl, Loc.Bbl);
        AddSection(Loc.WasteCost, s.WasteCost, s.WasteCostToDate, Loc.Cost);

        // The removal efficiency part is appended only when the summary has a value for it.
        SolidsTotals = $"{_loc.Get(Loc.EquipmentCost)}: {Dec(s.EquipmentCost)}  ·  " +
                       $"{_loc.Get(Loc.SolidsRemoved)}: {Dec(s.SolidsRemovedBbl)} bbl  ·  " +
                       $"{_loc.Get(Loc.FluidDiscarded)}: {Dec(s.FluidDiscardedBbl)} bbl" +
                       (s.SolidsRemovalEfficiencyPercent is { } sre
                           ? $"  ·  {_loc.Get(Loc.RemovalEfficiency)}: {Dec(sre)}%"
                           : string.Empty);
        ScreenTotals = $"{_loc.Get(Loc.ScreensInstalled)}: {Dec(s.ScreensInstalled)}  ·  {_loc.Get(Loc.ScreensRemoved)}: {Dec(s.ScreensRemoved)}";
        // The not-accounted-for volume is appended only when the summary has one.
        LossTotals = $"{_loc.Get(Loc.SurfaceLoss)}: {Dec(s.SurfaceLossBbl)} bbl  ·  {_loc.Get(Loc.SubsurfaceLoss)}: {Dec(s.SubsurfaceLossBbl)} bbl" +
                     (s.VolumeNotAccountedForBbl is { } nv
                         ? $"  ·  {_loc.Get(Loc.NotAccountedFor)}: {Dec(nv)} bbl"
                         : string.Empty);
        // Empty when the summary has no average retention.
        RetentionTotals = s.AverageRocPercent is { } roc
            ? $"{_loc.Get(Loc.AverageRoc)}: {Dec(roc)}%  {Loc.OilRetained}"
            : string.Empty;
        WasteTotals = $"{Dec(s.WasteBbl)} bbl  ·  {Dec(s.WasteTonnes)} t  ·  {_loc.Get(Loc.TotalCost)}: {Dec(s.WasteCost)}"
                    + string.Concat(s.WasteByHandling.Select(h => $"  ·  {h.Handling}: {Dec(h.VolumeBbl)} bbl"));
        // Each part is null when its value is missing or not above zero. Null parts are dropped
        // before joining, so the string is empty when none apply.
        CompletionTotals = string.Join("  ·  ", new[]
        {
            s.DisplacementPumpedBbl is { } pumped ? $"{_loc.Get(Loc.DisplacementPumped)}: {Dec(pumped)} bbl" : null,
            s.DisplacementFinalNtu is { } ntu ? $"{_loc.Get(Loc.FinalNtu)}: {Dec(ntu)}" : null,
            s.SpacerTotalBbl > 0 ? $"{_loc.Get(Loc.SpacerTotal)}: {Dec(s.SpacerTotalBbl)} bbl" : null,
            s.FilteredBbl > 0 ? $"{_loc.Get(Loc.VolumeFiltered)}: {Dec(s.FilteredBbl)} / cum {Dec(s.FilteredToDateBbl)} bbl" : null,
            s.Cartridges > 0 ? $"{_loc.Get(Loc.CartridgesUsed)}: {Dec(s.Cartridges)} / {Dec(s.CartridgesToDate)}" : null,
            s.MptTotalBbl > 0 ? $"{Loc.MptTotal}: {Dec(s.MptTotalBbl)} bbl / {Dec(s.MptAverageDensityPpg)} ppg" : null,
        }.Where(v => v is not null));

        // Example: two benchmarks over or under their targets formats the out-of-range message
        // with 2. With none, the in-range message is shown.
        var open = s.Benchmarks.Count(b => b.Status is Loc.BStatusOver or Loc.BStatusUnder);
        Insight = open > 0 ? string.Format(_loc.Get(Loc.BenchmarksOutOfRange), open) : _loc.Get(Loc.BenchmarksInRange);
    }

    private void AddSection(string titleKey, decimal? today, decimal? toDate, string unit)
        => Summary.Add(new FenmeRixSummaryLineVm { Label = _loc.Get(titleKey), Today = Dec(today), ToDate = Dec(toDate), Unit = unit });

    /// <summary>
    /// Turns a status code from the summary into localized text. Null or unknown codes show as
    /// empty.
    /// </summary>
    private string BStatus(string? status) => status switch
    {
        Loc.BStatusOk => _loc.Get(Loc.BenchmarkOk),
        Loc.BStatusOver => _loc.Get(Loc.BenchmarkOver),
        Loc.BStatusUnder => _loc.Get(Loc.BenchmarkUnder),
        Loc.BStatusNoData => _loc.Get(Loc.BenchmarkNoData),
        _ => string.Empty,
    };

    /// <summary>Maps stored text to the matching option; unknown values fall back to the first option.</summary>
    private static string ChargeStatus(string? value, string[]? options = null)
    {
        // The value is trimmed and compared without regard to case. The list must have at least
        // one entry, since list[0] is the fallback.
        var list = options ?? SolidsChargeStatus.All;
        return list.FirstOrDefault(o => string.Equals(o, value?.Trim(), StringComparison.OrdinalIgnoreCase))
               ?? list[0];
    }

    /// <summary>
    /// A density, source, handling, carrier or cost alone does not make a waste row count.
    /// StoreRows and HydrateRows must both use this test for their positional pairing to hold.
    /// </summary>
    private static bool HasWasteContent(FenmeRixWasteRowVm r)
        => !IsBlank(r.Volume) || !IsBlank(r.Weight) || !IsBlank(r.Loads) || !IsBlank(r.Ticket) || !IsBlank(r.Facility);

    private static bool IsBlank(string? value) => string.IsNullOrWhiteSpace(value);

    /// <summary>
    /// Blank text becomes null; anything else is trimmed.
    /// </summary>
    private static string? Txt(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    /// <summary>
    /// Every number shown and every number read in this class goes through DecimalText, so
    /// displayed and stored text use one format.
    /// </summary>
    private static string Dec(decimal? value) => global::App.Core.Data.DecimalText.Format(value);

    private static decimal? ParseDec(string? value) => global::App.Core.Data.DecimalText.Parse(value);
}
