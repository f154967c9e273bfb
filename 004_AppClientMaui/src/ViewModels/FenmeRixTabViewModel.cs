/*
 * Keeps a DailyReport's fenmerix data and a set of editable row collections in step, and shows the
 * figures the engine derives from them. Load binds the stored data into rows while a loading flag
 * is set, then recalculates. Each pass, whether from a watched row edit, a command or another tab,
 * goes through RecalculateCore: ReadTo writes the rows into the report, FenmeRixEngine.Compute
 * produces a summary, and BindComputed pushes the results back into rows, totals strings and the
 * insight line. ApplyTo writes rows into a report without computing. Waste rows remember which
 * blank field the engine filled, so that value is cleared before the next pass.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Ui;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixTabViewModel : ObservableObject, global::App.Core.Data.IReportTab
{
    /// <summary>
    /// Each key also forms the localization key FenmeRix_Section_{key}. The default SelectedSection
    /// must be one of these.
    /// </summary>
    public static readonly string[] SectionKeys =
        ["Solids", "Screens", "Losses", "Benchmarks", "Cuttings", "Waste", "Completion", "Extra"];

    private readonly ILocalizationService _loc;
    /// <summary>
    /// Maps a waste row to the name of the one field (Volume, Density or Weight) the engine filled
    /// in the last pass. It is keyed by reference so each row object is tracked on its own,
    /// whatever equality the row type defines.
    /// </summary>
    private readonly Dictionary<FenmeRixWasteRowVm, string> _wasteDerived =
        new(ReferenceEqualityComparer.Instance);

    /// <summary>
    /// Rebuilt by RefreshSections, so labels follow the current language.
    /// </summary>
    public ObservableCollection<TabItemVm> Sections { get; } = new();

    [ObservableProperty] private string _selectedSection = "Solids";
    [ObservableProperty] private string _insight = "";

    /// <summary>
    /// Copied once from the static option arrays. Opt normalizes stored values against the same
    /// arrays.
    /// </summary>
    public ObservableCollection<string> ChargeOptions { get; } = new(SolidsChargeStatus.All);
    public ObservableCollection<string> LossTypeOptions { get; } = new(LossType.All);
    public ObservableCollection<string> WasteSourceOptions { get; } = new(WasteHandling.Sources);
    public ObservableCollection<string> WasteHandlingOptions { get; } = new(WasteHandling.All);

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

    [ObservableProperty] private string _solidsTotals = "";
    [ObservableProperty] private string _screenTotals = "";
    [ObservableProperty] private string _lossTotals = "";
    [ObservableProperty] private string _retentionTotals = "";
    [ObservableProperty] private string _wasteTotals = "";
    [ObservableProperty] private string _completionTotals = "";

    /// <summary>
    /// Set by Load and ApplyTo. While it is null, every recalculation path returns early.
    /// </summary>
    private DailyReport? _report;
    /// <summary>
    /// True only while Load binds rows, so collection changes raised by Fill trigger no
    /// recalculation and ApplyTo is ignored.
    /// </summary>
    private bool _loading;

    // Totals and summary refresh as soon as a row is edited.
    private readonly LiveRecalc _live;
    /// <summary>
    /// Blocks row add and remove, and recalculation caused by row edits. Explicit refreshes still
    /// run.
    /// </summary>
    [ObservableProperty] private bool _isReadOnly;

    /// <summary>
    /// _loc must be assigned before RefreshSections, which reads labels from it. ExtraRows is not
    /// registered with the watcher, so extra-test edits reach the report on the next pass or
    /// through ApplyTo.
    /// </summary>
    public FenmeRixTabViewModel(ILocalizationService loc)
    {
        _loc = loc;
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        RefreshSections();

        _live = new LiveRecalc(OnLiveEdit);
        _live.WatchCollection(SolidsRows);
        _live.WatchCollection(ScreenRows);
        _live.WatchCollection(ScreenStockRows);
        _live.WatchCollection(LossRows);
        _live.WatchCollection(BenchmarkRows);
        _live.WatchCollection(RetentionRows);
        _live.WatchCollection(WasteRows);
        _live.WatchCollection(DisplacementRows);
        _live.WatchCollection(SpacerRows);
        _live.WatchCollection(FiltrationRows);
        _live.WatchCollection(TankRows);
    }

    // One edit hook for the whole tab.
    private void OnLiveEdit(object? sender, string? property)
    {
        // Edits raised during binding, or before any report exists, are ignored.
        if (_loading || _report is null) return;
        // A null sender is an explicit refresh, not a row edit. It still recalculates in read-only
        // mode so totals follow other tabs.
        if (sender is not null && IsReadOnly) return;

        // Typing into a field the engine derived releases it so the inputs can drive again.
        if (sender is FenmeRixWasteRowVm w && _wasteDerived.TryGetValue(w, out var derived) &&
            derived == property)
        {
            // Say the engine filled Weight and the user now types into Weight: the entry is
            // dropped, so the next pass keeps the typed value as input. Editing Volume instead
            // leaves the entry, and Weight is blanked and derived again.
            _wasteDerived.Remove(w);
        }

        RecalculateCore();
    }

    /// <summary>
    /// Unlike Recalculate, this does not commit the focused entry first.
    /// </summary>
    public void RefreshFromOtherTabs()
    {
        if (_loading || _report is null)
            return;
        _live.Run(null, null);
    }

    private void RecalculateCore()
    {
        // The clearing loop and the snapshot below both need a loaded report.
        if (_report is null) return;

        // Fields the engine derived last time are cleared so they don't feed back as inputs.
        foreach (var (row, field) in _wasteDerived)
            SetWasteField(row, field, string.Empty);

        // Taken after derived fields are cleared, so it records what the user left blank. For
        // Volume "10", Density "" and Weight "" it holds (false, true, true).
        var before = WasteRows.ToDictionary(
            r => r, r => (Blank(r.Volume), Blank(r.Density), Blank(r.Weight)),
            ReferenceEqualityComparer.Instance);

        // Ensure comes first so the report has a fenmerix object for ReadTo to write into. ReadTo
        // must run before Compute so the summary reflects the current edits.
        var f = FenmeRixEngine.Ensure(_report);
        ReadTo(f);
        var summary = FenmeRixEngine.Compute(_report);
        BindComputed(f, summary);

        // Remember which blank field the engine filled per row so it is cleared before the next pass.
        _wasteDerived.Clear();
        // Only the first newly filled field in Volume, Density, Weight order is recorded per row.
        // If Density and Weight were both blank and both got filled, only Density is recorded and
        // cleared on the next pass.
        foreach (var row in WasteRows)
        {
            // Rows not present when the snapshot was taken are skipped.
            if (!before.TryGetValue(row, out var was)) continue;
            if (was.Item1 && !Blank(row.Volume)) _wasteDerived[row] = nameof(row.Volume);
            else if (was.Item2 && !Blank(row.Density)) _wasteDerived[row] = nameof(row.Density);
            else if (was.Item3 && !Blank(row.Weight)) _wasteDerived[row] = nameof(row.Weight);
        }
    }

    /// <summary>
    /// Only the three derivable field names are handled. Any other name changes nothing.
    /// </summary>
    private static void SetWasteField(FenmeRixWasteRowVm row, string field, string value)
    {
        switch (field)
        {
            case nameof(row.Volume): row.Volume = value; break;
            case nameof(row.Density): row.Density = value; break;
            case nameof(row.Weight): row.Weight = value; break;
        }
    }

    /// <summary>
    /// Once a report is loaded, recalculating rebuilds totals, statuses and the insight text in the
    /// new language.
    /// </summary>
    public void RefreshLocalization()
    {
        RefreshSections();
        if (_report is not null) Recalculate();
    }

    /// <summary>
    /// Clear then re-add, so the list holds the SectionKeys in their declared order.
    /// </summary>
    private void RefreshSections()
    {
        Sections.Clear();
        foreach (var key in SectionKeys)
            Sections.Add(new TabItemVm { Key = key, Label = _loc.Get($"FenmeRix_Section_{key}") });
    }

    public void Load(DailyReport report, Well? well)
    {
        // The flag is reset in finally, so an exception from Ensure or Bind cannot leave the tab
        // stuck in loading mode.
        _loading = true;
        try
        {
            _report = report;
            // Fresh rows are bound, so nothing derived for a previous load applies.
            _wasteDerived.Clear();
            var f = FenmeRixEngine.Ensure(report);
            Bind(f, report);
        }
        finally { _loading = false; }

        // Runs after the flag is cleared, since Recalculate returns early while loading.
        Recalculate();
    }

    /// <summary>
    /// Replaces the tracked report and writes the current rows into it, without running the engine.
    /// </summary>
    public void ApplyTo(DailyReport report)
    {
        if (_loading) return;
        _report = report;
        // Commits text still being typed in a focused entry so it is included in what ReadTo
        // reads.
        global::App.Client.Maui.Controls.SheetEditHelper.CommitFocusedEntries();
        ReadTo(FenmeRixEngine.Ensure(report));
    }

    public void SetReadOnly(bool readOnly)
    {
        IsReadOnly = readOnly;
    }

    [RelayCommand]
    private void SelectSection(object? parameter)
    {
        // A blank or whitespace argument leaves the current section. The key is not checked
        // against SectionKeys.
        var key = CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(key))
            SelectedSection = key;
    }

    [RelayCommand]
    private void Recalculate()
    {
        // Skipped before a report is loaded or while binding. Otherwise pending entry text is
        // committed, then a full pass runs.
        if (_report is null || _loading) return;
        global::App.Client.Maui.Controls.SheetEditHelper.CommitFocusedEntries();
        _live.Run(null, null);
    }

    /// <summary>
    /// Loss and benchmark rows have no add or remove commands. They are built from the volume
    /// losses and the stored benchmark list.
    /// </summary>
    [RelayCommand] private void AddSolidsRow() => Add(SolidsRows, n => new FenmeRixSolidsRowVm { RowNumber = n });
    [RelayCommand] private void RemoveSolidsRow(object? p) => Remove(SolidsRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddScreenRow() => Add(ScreenRows, n => new FenmeRixScreenRowVm { RowNumber = n });
    [RelayCommand] private void RemoveScreenRow(object? p) => Remove(ScreenRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddScreenStockRow() => Add(ScreenStockRows, n => new FenmeRixScreenStockRowVm { RowNumber = n });
    [RelayCommand] private void RemoveScreenStockRow(object? p) => Remove(ScreenStockRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddRetentionRow() => Add(RetentionRows, n => new FenmeRixRetentionRowVm { RowNumber = n });
    [RelayCommand] private void RemoveRetentionRow(object? p) => Remove(RetentionRows, p, (r, n) => r.RowNumber = n);

    /// <summary>
    /// New waste rows start on the first source and first handling option. WasteRowHasData ignores
    /// those two fields, so such a row is not stored until another field is set.
    /// </summary>
    [RelayCommand] private void AddWasteRow() => Add(WasteRows, n => new FenmeRixWasteRowVm
        { RowNumber = n, Source = WasteHandling.Sources[0], Handling = WasteHandling.All[0] });
    [RelayCommand] private void RemoveWasteRow(object? p) => Remove(WasteRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddDisplacementRow() => Add(DisplacementRows, n => new FenmeRixDisplacementRowVm { RowNumber = n });
    [RelayCommand] private void RemoveDisplacementRow(object? p) => Remove(DisplacementRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddSpacerRow() => Add(SpacerRows, n => new FenmeRixSpacerRowVm { RowNumber = n });
    [RelayCommand] private void RemoveSpacerRow(object? p) => Remove(SpacerRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddFiltrationRow() => Add(FiltrationRows, n => new FenmeRixFiltrationRowVm { RowNumber = n });
    [RelayCommand] private void RemoveFiltrationRow(object? p) => Remove(FiltrationRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddTankRow() => Add(TankRows, n => new FenmeRixTankRowVm { RowNumber = n });
    [RelayCommand] private void RemoveTankRow(object? p) => Remove(TankRows, p, (r, n) => r.RowNumber = n);

    [RelayCommand] private void AddExtraRow() => Add(ExtraRows, n => new FenmeRixExtraTestRowVm { RowNumber = n });
    [RelayCommand] private void RemoveExtraRow(object? p) => Remove(ExtraRows, p, (r, n) => r.RowNumber = n);

    // Remove renumbers the remaining rows; an add only numbers the new row.
    private void Add<T>(ObservableCollection<T> rows, Func<int, T> factory)
    {
        if (IsReadOnly) return;
        rows.Add(factory(rows.Count + 1));
    }

    private void Remove<T>(ObservableCollection<T> rows, object? parameter, Action<T, int> renumber)
        where T : class
    {
        if (IsReadOnly) return;
        // Parameters that are not a row of this collection are ignored.
        var row = CommandArg.Of<T>(parameter);
        if (row is null || !rows.Remove(row)) return;
        // Renumbers from 1. Removing row 2 of 4 turns rows 1, 3, 4 into 1, 2, 3.
        for (var i = 0; i < rows.Count; i++) renumber(rows[i], i + 1);
        // A removed row can change totals, so a full pass follows.
        Recalculate();
    }

    /// <summary>
    /// Replaces the content of every collection from the report. Fill numbers rows from 1 in stored
    /// order.
    /// </summary>
    private void Bind(FenmeRixReportData f, DailyReport report)
    {
        Fill(SolidsRows, f.SolidsUnits, (u, n) => new FenmeRixSolidsRowVm
        {
            RowNumber = n,
            Equipment = u.Equipment,
            Charge = Opt(u.Charge, SolidsChargeStatus.All),
            Units = F(u.Units),
            DayRate = F(u.DayRate),
            StandbyRate = F(u.StandbyRate),
            FeedGpm = F(u.FeedRateGpm),
            DischargeGpm = F(u.DischargeRateGpm),
            Comments = u.Comments ?? "",
        });
        // Seeding happens only when no solids units are stored. Seeded rows carry only the
        // equipment name, and the other fields start blank.
        if (SolidsRows.Count == 0)
        {
            // Seed from the pump section's solids equipment when none is stored.
            var seed = report.Pump?.SolidsEquipment;
            if (seed is { Count: > 0 })
            {
                int n = 1;
                // Entries with blank equipment are skipped, and n only advances for rows added, so
                // numbers stay consecutive.
                foreach (var e in seed.Where(e => !string.IsNullOrWhiteSpace(e.Equipment)))
                    SolidsRows.Add(new FenmeRixSolidsRowVm { RowNumber = n++, Equipment = e.Equipment });
            }
        }

        Fill(ScreenRows, f.ShakerScreens, (x, n) => new FenmeRixScreenRowVm
        {
            RowNumber = n,
            Shaker = x.Shaker,
            Screen = x.Screen,
            Panels = F(x.Panels),
            Installed = F(x.Installed),
            Removed = F(x.Removed),
            Hours = F(x.Hours),
        });

        Fill(ScreenStockRows, f.ScreenInventory, (x, n) => new FenmeRixScreenStockRowVm
        {
            RowNumber = n,
            Screen = x.Screen,
            Start = F(x.Start),
            Received = F(x.Received),
            Returned = F(x.Returned),
        });

        // Loss rows come from the volume section's losses, not from the fenmerix data. Each type
        // is looked up by label from the stored classifications, and blank labels are skipped.
        LossRows.Clear();
        // Loss rows are unnumbered. A report without a volume section or losses yields no loss
        // rows.
        foreach (var line in (report.Volume?.Losses ?? new List<VolumeLine>())
                     .Where(l => !string.IsNullOrWhiteSpace(l.Label)))
        {
            LossRows.Add(new FenmeRixLossRowVm
            {
                Label = line.Label,
                Type = FenmeRixEngine.ResolveLossType(f, line.Label),
                Bbl = F(line.Bbl),
            });
        }

        // Benchmark rows mirror the stored list. ReadTo matches them back by Key, so Key must not
        // change.
        BenchmarkRows.Clear();
        foreach (var b in f.Benchmarks)
        {
            BenchmarkRows.Add(new FenmeRixBenchmarkRowVm
            {
                Key = b.Key,
                Label = b.Label,
                Unit = b.Unit,
                TargetMin = F(b.TargetMin),
                TargetMax = F(b.TargetMax),
            });
        }

        Fill(RetentionRows, f.RetentionTests, (t, n) => new FenmeRixRetentionRowVm
        {
            RowNumber = n,
            Time = t.Time ?? "",
            Depth = F(t.DepthFt),
            WetMass = F(t.WetMassG),
            DryMass = F(t.DryMassG),
            OilMl = F(t.OilMl),
            WaterMl = F(t.WaterMl),
        });

        // Waste numbers are shown as stored. Which ones the engine derives is worked out in
        // RecalculateCore.
        Fill(WasteRows, f.Waste, (w, n) => new FenmeRixWasteRowVm
        {
            RowNumber = n,
            Source = w.Source,
            Handling = w.Handling,
            Facility = w.Facility ?? "",
            Volume = F(w.VolumeBbl),
            Density = F(w.DensityPpg),
            Weight = F(w.WeightTonnes),
            Loads = F(w.Loads),
            Carrier = w.Carrier ?? "",
            TransportCost = F(w.TransportCost),
            DisposalCost = F(w.DisposalCost),
            Ticket = w.Ticket ?? "",
        });

        Fill(DisplacementRows, f.Displacement, (d, n) => new FenmeRixDisplacementRowVm
        {
            RowNumber = n,
            Time = d.Time ?? "",
            Pumped = F(d.VolumePumpedBbl),
            Ntu = F(d.Ntu),
            Rate = F(d.PumpRateBpm),
            Pressure = F(d.PressurePsi),
        });

        Fill(SpacerRows, f.Spacers, (s, n) => new FenmeRixSpacerRowVm
        {
            RowNumber = n,
            Name = s.Name,
            Volume = F(s.VolumeBbl),
            Density = F(s.DensityPpg),
            Composition = s.Composition ?? "",
            Location = s.Location ?? "",
        });

        Fill(FiltrationRows, f.Filtration, (x, n) => new FenmeRixFiltrationRowVm
        {
            RowNumber = n,
            Unit = x.Unit,
            Media = x.Media ?? "",
            Micron = F(x.MicronRating),
            Cartridges = F(x.CartridgesUsed),
            Hours = F(x.Hours),
            Filtered = F(x.VolumeFilteredBbl),
            NtuIn = F(x.NtuIn),
            NtuOut = F(x.NtuOut),
        });

        Fill(TankRows, f.MptTanks, (t, n) => new FenmeRixTankRowVm
        {
            RowNumber = n,
            Tank = t.Tank,
            Fluid = t.Fluid ?? "",
            Density = F(t.DensityPpg),
            Volume = F(t.VolumeBbl),
        });

        Fill(ExtraRows, f.ExtraTests, (t, n) => new FenmeRixExtraTestRowVm
        {
            RowNumber = n,
            Label = t.Label,
            Unit = t.Unit ?? "",
            Value = t.Value ?? "",
        });
    }

    /// <summary>
    /// Rebuilds each stored list from the rows that pass its filter, dropping the rest. Benchmarks
    /// are the exception: they are updated in place by key, so only their targets are written.
    /// </summary>
    private void ReadTo(FenmeRixReportData f)
    {
        // A row needs equipment to be kept. A blank or unparsable unit count becomes 1, and Charge
        // is normalized by Opt.
        f.SolidsUnits = SolidsRows.Where(r => !Blank(r.Equipment)).Select(r =>
            new SolidsControlUnit
            {
                Equipment = r.Equipment.Trim(),
                Charge = Opt(r.Charge, SolidsChargeStatus.All),
                Units = P(r.Units) ?? 1,
                DayRate = P(r.DayRate),
                StandbyRate = P(r.StandbyRate),
                FeedRateGpm = P(r.FeedGpm),
                DischargeRateGpm = P(r.DischargeGpm),
                Comments = Nz(r.Comments),
            }).ToList();

        // Kept when either the shaker or the screen is named.
        f.ShakerScreens = ScreenRows.Where(r => !Blank(r.Shaker) || !Blank(r.Screen)).Select(r =>
            new ShakerScreenRow
            {
                Shaker = T(r.Shaker),
                Screen = T(r.Screen),
                Panels = P(r.Panels),
                Installed = P(r.Installed),
                Removed = P(r.Removed),
                Hours = P(r.Hours),
            }).ToList();

        f.ScreenInventory = ScreenStockRows.Where(r => !Blank(r.Screen)).Select(r =>
            new ScreenInventoryRow
            {
                Screen = r.Screen.Trim(),
                Start = P(r.Start),
                Received = P(r.Received),
                Returned = P(r.Returned),
            }).ToList();

        // Only label and type are stored. The Bbl shown in a loss row is not written back.
        f.LossClasses = LossRows.Where(r => !Blank(r.Label)).Select(r =>
            new LossClassification { Label = r.Label.Trim(), Type = Opt(r.Type, LossType.All) }).ToList();

        foreach (var row in BenchmarkRows)
        {
            // Rows whose key matches no stored benchmark are skipped. Labels and units are never
            // written.
            var bench = f.Benchmarks.FirstOrDefault(b => string.Equals(b.Key, row.Key, StringComparison.OrdinalIgnoreCase));
            if (bench is null) continue;
            bench.TargetMin = P(row.TargetMin);
            bench.TargetMax = P(row.TargetMax);
        }

        // A retention row is kept if any of its six fields has text.
        f.RetentionTests = RetentionRows.Where(r => AnySet(r.Time, r.Depth, r.WetMass, r.DryMass, r.OilMl, r.WaterMl)).Select(r =>
            new CuttingsRetentionTest
            {
                Time = Nz(r.Time),
                DepthFt = P(r.Depth),
                WetMassG = P(r.WetMass),
                DryMassG = P(r.DryMass),
                OilMl = P(r.OilMl),
                WaterMl = P(r.WaterMl),
            }).ToList();

        // WasteRowHasData ignores Source and Handling, so a row with only those set is dropped.
        f.Waste = WasteRows.Where(WasteRowHasData).Select(r =>
            new WasteTransaction
            {
                Source = T(r.Source),
                Handling = T(r.Handling),
                Facility = Nz(r.Facility),
                VolumeBbl = P(r.Volume),
                DensityPpg = P(r.Density),
                WeightTonnes = P(r.Weight),
                Loads = P(r.Loads),
                Carrier = Nz(r.Carrier),
                TransportCost = P(r.TransportCost),
                DisposalCost = P(r.DisposalCost),
                Ticket = Nz(r.Ticket),
            }).ToList();

        f.Displacement = DisplacementRows.Where(r => AnySet(r.Time, r.Pumped, r.Ntu, r.Rate, r.Pressure)).Select(r =>
            new DisplacementReading
            {
                Time = Nz(r.Time),
                VolumePumpedBbl = P(r.Pumped),
                Ntu = P(r.Ntu),
                PumpRateBpm = P(r.Rate),
                PressurePsi = P(r.Pressure),
            }).ToList();

        // Kept when a name or a volume is given.
        f.Spacers = SpacerRows.Where(r => !Blank(r.Name) || !Blank(r.Volume)).Select(r =>
            new SpacerRow
            {
                Name = T(r.Name),
                VolumeBbl = P(r.Volume),
                DensityPpg = P(r.Density),
                Composition = Nz(r.Composition),
                Location = Nz(r.Location),
            }).ToList();

        // Kept when a unit or a filtered volume is given.
        f.Filtration = FiltrationRows.Where(r => !Blank(r.Unit) || !Blank(r.Filtered)).Select(r =>
            new FiltrationRow
            {
                Unit = T(r.Unit),
                Media = Nz(r.Media),
                MicronRating = P(r.Micron),
                CartridgesUsed = P(r.Cartridges),
                Hours = P(r.Hours),
                VolumeFilteredBbl = P(r.Filtered),
                NtuIn = P(r.NtuIn),
                NtuOut = P(r.NtuOut),
            }).ToList();

        // Kept when a tank or a volume is given.
        f.MptTanks = TankRows.Where(r => !Blank(r.Tank) || !Blank(r.Volume)).Select(r =>
            new MptTankRow
            {
                Tank = T(r.Tank),
                Fluid = Nz(r.Fluid),
                DensityPpg = P(r.Density),
                VolumeBbl = P(r.Volume),
            }).ToList();

        // Kept when a label or a value is given. Unit alone is not enough.
        f.ExtraTests = ExtraRows.Where(r => AnySet(r.Label, r.Value)).Select(r =>
            new ExtraTestRow { Label = T(r.Label), Unit = Nz(r.Unit), Value = Nz(r.Value) }).ToList();
    }

    /// <summary>
    /// Writes engine results into the rows. Matching is by trimmed name, ignoring case, and takes
    /// the first hit. A row with no match gets the formatted null value.
    /// </summary>
    private void BindComputed(FenmeRixReportData f, FenmeRixSummary s)
    {
        foreach (var row in SolidsRows)
        {
            // Two rows with the same equipment both show the first matching summary entry.
            var r = s.SolidsUnits.FirstOrDefault(x => string.Equals(x.Equipment, row.Equipment.Trim(), StringComparison.OrdinalIgnoreCase));
            row.Hours = F(r?.Hours);
            row.SolidsRemovedBbl = F(r?.SolidsRemovedBbl);
            row.Cost = F(r?.Cost);
        }

        foreach (var row in ScreenStockRows)
        {
            var r = s.ScreenInventory.FirstOrDefault(x => string.Equals(x.Screen, row.Screen.Trim(), StringComparison.OrdinalIgnoreCase));
            row.Used = F(r?.Used);
            row.Final = F(r?.Final);
        }

        foreach (var row in LossRows)
        {
            var l = s.Losses.FirstOrDefault(x => string.Equals(x.Label, row.Label, StringComparison.OrdinalIgnoreCase));
            row.Bbl = F(l?.Bbl);
        }

        foreach (var row in BenchmarkRows)
        {
            var b = s.Benchmarks.FirstOrDefault(x => string.Equals(x.Key, row.Key, StringComparison.OrdinalIgnoreCase));
            row.Today = F(b?.Today);
            row.ToDate = F(b?.ToDate);
            row.Status = LocalizeStatus(b?.Status);
        }

        // The base-oil specific gravity falls back to 0.8 when it is missing, zero or negative.
        // For example, BaseOilSg 0 gives 0.8.
        decimal baseOilSg = (_report?.Mud?.BaseOilSg is > 0) ? _report.Mud.BaseOilSg!.Value : 0.8m;
        foreach (var row in RetentionRows)
        {
            // Computed for every displayed row, including rows ReadTo dropped. Time and depth do
            // not affect the result.
            var r = FenmeRixEngine.ComputeRetention(new CuttingsRetentionTest
            {
                WetMassG = P(row.WetMass),
                DryMassG = P(row.DryMass),
                OilMl = P(row.OilMl),
                WaterMl = P(row.WaterMl),
            }, baseOilSg);
            row.OilPercent = F(r.OilWtPercentWet);
            row.OilPerKg = F(r.OilGPerKgDry);
        }

        // Pairs the i-th waste row that has data with the i-th stored transaction. ReadTo built
        // that list with the same filter and order.
        int i = 0;
        foreach (var row in WasteRows.Where(WasteRowHasData))
        {
            var w = f.Waste.ElementAtOrDefault(i++);
            // Skipped when the stored list is shorter than the filtered rows.
            if (w is null) continue;
            // Blank fields take the value the engine derived.
            if (Blank(row.Volume)) row.Volume = F(w.VolumeBbl);
            if (Blank(row.Density)) row.Density = F(w.DensityPpg);
            if (Blank(row.Weight)) row.Weight = F(w.WeightTonnes);
        }

        foreach (var row in FiltrationRows)
        {
            var r = s.Filtration.FirstOrDefault(x => string.Equals(x.Unit, row.Unit.Trim(), StringComparison.OrdinalIgnoreCase));
            row.Efficiency = F(r?.EfficiencyPercent);
        }

        // Rebuilt on each pass in a fixed order, with labels read in the current language.
        Summary.Clear();
        Line("FenmeRix_Footage", s.FootageFt, s.FootageToDateFt, "ft");
        Line("FenmeRix_HoleDrilled", s.HoleDrilledBbl, s.HoleDrilledToDateBbl, "bbl");
        Line("FenmeRix_MudCost", s.DailyMudCost, s.CumulativeMudCost, "$");
        Line("FenmeRix_Built", s.BuiltBbl, s.BuiltToDateBbl, "bbl");
        Line("FenmeRix_SurfaceLoss", s.SurfaceLossBbl, s.SurfaceLossToDateBbl, "bbl");
        Line("FenmeRix_SubsurfaceLoss", s.SubsurfaceLossBbl, s.SubsurfaceLossToDateBbl, "bbl");
        Line("FenmeRix_EquipmentCost", s.EquipmentCost, s.EquipmentCostToDate, "$");
        Line("FenmeRix_Waste", s.WasteBbl, s.WasteToDateBbl, "bbl");
        Line("FenmeRix_WasteCost", s.WasteCost, s.WasteCostToDate, "$");

        // The efficiency segment is appended only when the engine reports a value.
        SolidsTotals = $"{_loc.Get("FenmeRix_EquipmentCost")}: {F(s.EquipmentCost)}  ·  {_loc.Get("FenmeRix_SolidsRemoved")}: {F(s.SolidsRemovedBbl)} bbl  ·  {_loc.Get("FenmeRix_FluidDiscarded")}: {F(s.FluidDiscardedBbl)} bbl"
            + (s.SolidsRemovalEfficiencyPercent is { } sre ? $"  ·  {_loc.Get("FenmeRix_Sre")}: {F(sre)} %" : "");
        ScreenTotals = $"{_loc.Get("FenmeRix_Installed")}: {F(s.ScreensInstalled)}  ·  {_loc.Get("FenmeRix_Removed")}: {F(s.ScreensRemoved)}";
        LossTotals = $"{_loc.Get("FenmeRix_Surface")}: {F(s.SurfaceLossBbl)} bbl  ·  {_loc.Get("FenmeRix_Subsurface")}: {F(s.SubsurfaceLossBbl)} bbl"
            + (s.VolumeNotAccountedForBbl is { } nac ? $"  ·  {_loc.Get("FenmeRix_NotAccounted")}: {F(nac)} bbl" : "");
        RetentionTotals = s.AverageRocPercent is { } roc
            ? $"{_loc.Get("FenmeRix_AvgRoc")}: {F(roc)} % wt" : "";
        // Adds one segment per handling group the engine returns.
        WasteTotals = $"{F(s.WasteBbl)} bbl  ·  {F(s.WasteTonnes)} t  ·  {_loc.Get("Col_Cost")}: {F(s.WasteCost)}"
            + string.Join("", s.WasteByHandling.Select(h => $"  ·  {h.Handling}: {F(h.VolumeBbl)} bbl"));
        // Null segments are filtered out before joining. With only spacers of 12 bbl, the text is
        // the spacers label and "12 bbl". With nothing to show, it is empty.
        CompletionTotals = string.Join("  ·  ", new[]
        {
            s.DisplacementPumpedBbl is { } pumped ? $"{_loc.Get("FenmeRix_Pumped")}: {F(pumped)} bbl" : null,
            s.DisplacementFinalNtu is { } fn ? $"{_loc.Get("FenmeRix_FinalNtu")}: {F(fn)}" : null,
            s.SpacerTotalBbl > 0 ? $"{_loc.Get("FenmeRix_Spacers")}: {F(s.SpacerTotalBbl)} bbl" : null,
            s.FilteredBbl > 0 ? $"{_loc.Get("FenmeRix_Filtered")}: {F(s.FilteredBbl)} bbl / {F(s.FilteredToDateBbl)} bbl" : null,
            s.Cartridges > 0 ? $"{_loc.Get("FenmeRix_Cartridges")}: {F(s.Cartridges)} / {F(s.CartridgesToDate)}" : null,
            s.MptTotalBbl > 0 ? $"MPT: {F(s.MptTotalBbl)} bbl @ {F(s.MptAverageDensityPpg)} ppg" : null,
        }.Where(x => x is not null));

        // Counts benchmarks whose engine status is one of the two off-target strings. Those are
        // the same strings LocalizeStatus maps. With 2 off target, the count 2 is formatted into
        // the off-target message.
        var off = s.Benchmarks.Count(b => b.Status is "Below target" or "Above target");
        Insight = off > 0
            ? string.Format(_loc.Get("FenmeRix_OffTarget"), off)
            : _loc.Get("FenmeRix_OnTarget");
    }

    /// <summary>
    /// Appends one summary line with a localized label, today and to-date values formatted by F,
    /// and a fixed unit.
    /// </summary>
    private void Line(string key, decimal? today, decimal? toDate, string unit) => Summary.Add(new FenmeRixSummaryLineVm
    {
        Label = _loc.Get(key),
        Today = F(today),
        ToDate = F(toDate),
        Unit = unit,
    });

    /// <summary>
    /// Maps the engine's status strings to localized text. Null or any other status shows empty.
    /// </summary>
    private string LocalizeStatus(string? status) => status switch
    {
        "On target" => _loc.Get("FenmeRix_Status_On"),
        "Below target" => _loc.Get("FenmeRix_Status_Below"),
        "Above target" => _loc.Get("FenmeRix_Status_Above"),
        "No data" => _loc.Get("FenmeRix_Status_NoData"),
        _ => "",
    };

    /// <summary>
    /// Clears first, so rows bound earlier never linger. The map gets a 1-based row number.
    /// </summary>
    private static void Fill<TRow, TModel>(ObservableCollection<TRow> rows, IEnumerable<TModel> source, Func<TModel, int, TRow> map)
    {
        rows.Clear();
        int i = 1;
        foreach (var item in source)
            rows.Add(map(item, i++));
    }

    /// <summary>
    /// Returns the option spelled as listed when it matches the trimmed value, ignoring case. With
    /// options ["A", "B"]: "  b " gives "B", blank gives "A", and "C " is kept as "C". The array
    /// must not be empty.
    /// </summary>
    private static string Opt(string? value, string[] options)
    {
        var match = options.FirstOrDefault(o => string.Equals(o, value?.Trim(), StringComparison.OrdinalIgnoreCase));
        return match ?? (string.IsNullOrWhiteSpace(value) ? options[0] : value.Trim());
    }

    /// <summary>
    /// Blank and AnySet treat whitespace-only text as empty.
    /// </summary>
    private static bool Blank(string? s) => string.IsNullOrWhiteSpace(s);
    private static bool AnySet(params string?[] values) => values.Any(v => !string.IsNullOrWhiteSpace(v));
    private static bool WasteRowHasData(FenmeRixWasteRowVm r) =>
        AnySet(r.Volume, r.Weight, r.Loads, r.Ticket, r.Facility, r.Density, r.Carrier, r.TransportCost, r.DisposalCost);
    /// <summary>
    /// T turns blank text into "" for required fields, while Nz turns it into null for optional
    /// ones.
    /// </summary>
    private static string T(string? s) => (s ?? "").Trim();
    private static string? Nz(string? s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

    /// <summary>
    /// Number formatting and parsing both go through DecimalText, so their rules live there.
    /// </summary>
    private static string F(decimal? v) => DecimalText.Format(v);
    private static decimal? P(string? t) => DecimalText.Parse(t);
}
