/*
 * A daily-report tab shows a premix volume matrix (Start, Build, Used and Final rows across three
 * premix columns) and one row per product, with every cell held as text. ReadTo parses the
 * editable cells into ConcentrationReportData, ConcentrationEngine recomputes it, and the
 * calculated cells and summary are written back as formatted text. Before a full recompute, the
 * tab pulls current data from the connected Inventory and Volume tabs by having each apply its
 * edits to a temporary report. LiveRecalc reruns a lighter recompute whenever an input cell
 * changes. Rebinding is wrapped in Suppress so that rebuilding rows does not re-enter that
 * handler.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class ConcentrationTabViewModel : ObservableObject, global::App.Core.Data.IReportTab
{
    private readonly ILocalizationService _loc;
    /// <summary>
    /// These tabs are not readonly because ConnectReportTabs swaps them for the shell's instances
    /// after construction.
    /// </summary>
    private InventoryTabViewModel _inventoryTab;
    private VolumeTabViewModel _volumeTab;
    /// <summary>
    /// Load points this at the report's own Concentration object, so ReadTo and Recalculate change
    /// the report's data in place.
    /// </summary>
    private ConcentrationReportData _concentration = default!;
    private VolumeReportData _volume = default!;
    private InventoryReportData _inventory = default!;
    /// <summary>
    /// Set only in Load, from the well template normalized against the report inventory; ApplyTo
    /// uses it and does not set it itself.
    /// </summary>
    private WellInventoryData _catalog = default!;

    [ObservableProperty]
    private bool _isReadOnly;

    /// <summary>
    /// Final is the only calculated row: ReadTo skips it and SetPremix has no Final case, so its
    /// cells only ever show engine output.
    /// </summary>
    private static readonly (string Label, string RowKey, bool IsCalcRow)[] PremixDefs =
    [
        ("Start (bbl)", "Start", false),
        ("Build (bbl)", "Build", false),
        ("Used (bbl)", "Used", false),
        ("Final (bbl)", "Final", true)
    ];

    public ObservableCollection<PremixMatrixRowVm> PremixMatrixRows { get; } = new();

    public ObservableCollection<ConcentrationProductRowVm> ProductRows { get; } = new();

    [ObservableProperty]
    private string _insightText = "";

    [ObservableProperty]
    private string _summaryStart = "";

    [ObservableProperty]
    private string _summaryAddition = "";

    [ObservableProperty]
    private string _summaryLoss = "";

    [ObservableProperty]
    private string _summaryFromStorage = "";

    [ObservableProperty]
    private string _summaryToStorage = "";

    [ObservableProperty]
    private string _summaryEnd = "";

    public ConcentrationTabViewModel(
        ILocalizationService loc,
        InventoryTabViewModel inventoryTab,
        VolumeTabViewModel volumeTab)
    {
        _loc = loc;
        _inventoryTab = inventoryTab;
        _volumeTab = volumeTab;
        // A language switch relabels the premix rows from their RowKey and refreshes the insight
        // text.
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        // Edits in either collection reach OnLiveEdit with the edited row as sender and the
        // changed property name.
        _live = new LiveRecalc(OnLiveEdit);
        _live.WatchCollection(PremixMatrixRows);
        _live.WatchCollection(ProductRows);
    }

    private readonly LiveRecalc _live;

    public void RefreshFromOtherTabs()
    {
        // Read-only reports keep their loaded values and are not recomputed from the other tabs.
        if (_concentration is null || IsReadOnly) return;

        using (_live.Suppress())
        {
            // Screen edits are read into the model first, so the rebind or update below does not
            // discard them.
            ReadTo(_concentration);
            RefreshInventorySnapshot();
            RefreshVolumeSnapshot();
            SyncPremixFromVolume();
            ConcentrationEngine.SyncProducts(_concentration, _catalog, _inventory);
            ConcentrationEngine.Recalculate(_concentration);
            // SyncProducts can change the product list; rows are matched to products by position,
            // so any difference in the id sequence forces a full rebuild. Otherwise only the
            // calculated cells are rewritten on the existing row objects.
            if (!ProductRows.Select(r => r.Id).SequenceEqual(_concentration.Products.Select(p => p.Id)))
                Bind(_concentration);
            else
                UpdateCalculatedFields(_concentration);
        }

        UpdateInsight();
    }

    public void RefreshLocalization()
    {
        foreach (var row in PremixMatrixRows)
            row.Label = ConcentrationTabLocalization.PremixRow(_loc, row.RowKey);
        UpdateInsight();
    }

    public void Load(DailyReport report, Well well)
    {
        // An older report may lack concentration data, so an empty object is created and stored on
        // the report before binding.
        report.Concentration ??= new ConcentrationReportData();
        _concentration = report.Concentration;
        _volume = report.Volume;
        _inventory = report.Inventory;
        _catalog = InventoryCatalogSync.NormalizeTemplate(well.InventoryTemplate, report.Inventory);
        // Load refreshes the inventory snapshot but takes report.Volume as stored, without going
        // through the volume tab.
        RefreshInventorySnapshot();
        SyncPremixFromVolume();
        ConcentrationEngine.SyncProducts(_concentration, _catalog, _inventory);
        ConcentrationEngine.Recalculate(_concentration);
        // Only Bind is suppressed, because the engine calls above do not touch the row
        // collections.
        using (_live.Suppress())
            Bind(_concentration);
        UpdateInsight();
    }

    public void ApplyTo(DailyReport report)
    {
        report.Concentration ??= new ConcentrationReportData();
        // The target report's Volume becomes the base that the volume tab's edits are applied
        // onto. The rows are then read into report.Concentration, not into _concentration, and
        // rebound from it without Suppress.
        _volume = report.Volume;
        ReadTo(report.Concentration);
        RefreshInventorySnapshot();
        RefreshVolumeSnapshot();
        SyncPremixFromVolume(report.Concentration);
        ConcentrationEngine.SyncProducts(report.Concentration, _catalog, _inventory);
        ConcentrationEngine.Recalculate(report.Concentration);
        BindPremixMatrix(report.Concentration);
        BindProducts(report.Concentration);
        BindSummary(report.Concentration);
        UpdateInsight();
    }

    [RelayCommand]
    private void Recalculate()
    {
        if (_concentration is null) return;
        SheetEditHelper.CommitFocusedEntries();
        ReadTo(_concentration);
        RefreshInventorySnapshot();
        RefreshVolumeSnapshot();
        SyncPremixFromVolume();
        ConcentrationEngine.SyncProducts(_concentration, _catalog, _inventory);
        ConcentrationEngine.Recalculate(_concentration);
        // Same positional id check as RefreshFromOtherTabs; UpdateCalculatedFields applies its own
        // Suppress.
        if (!ProductRows.Select(r => r.Id).SequenceEqual(_concentration.Products.Select(p => p.Id)))
        {
            using (_live.Suppress())
                Bind(_concentration);
        }
        else
            UpdateCalculatedFields(_concentration);
        UpdateInsight();
    }

    private void OnLiveEdit(object? sender, string? property)
    {
        if (IsReadOnly || _concentration is null) return;

        // Changes on the Final row come from this handler's own writes, so they are ignored.
        if (sender is PremixMatrixRowVm pmr && pmr.IsCalcRow) return;

        if (sender is ConcentrationProductRowVm)
        {
            // Only input columns trigger a recompute. The handler writes PremixNConc, CurrentConc
            // and FinalConc without Suppress, and those notifications stop here instead of
            // looping.
            if (property is not ("Used" or "ToPremix1" or "ToPremix2" or "ToPremix3" or "PreviousConc"))
                return;
        }

        // ReadTo pairs rows with products by index. If the counts differ, for example 3 rows
        // against 4 products after a sync, values would land on the wrong product, so the handler
        // waits for a full rebind.
        if (ProductRows.Count != _concentration.Products.Count) return;

        ReadTo(_concentration);
        // Unlike Recalculate, this skips the snapshot refresh and SyncProducts and recomputes only
        // from the local data.
        ConcentrationEngine.Recalculate(_concentration);

        foreach (var row in PremixMatrixRows.Where(r => r.IsCalcRow))
        {
            row.Pm1 = GetPremix(_concentration.Premix, row.RowKey, 1);
            row.Pm2 = GetPremix(_concentration.Premix, row.RowKey, 2);
            row.Pm3 = GetPremix(_concentration.Premix, row.RowKey, 3);
        }

        // Used is not rewritten here, so the text the user is typing in that cell is left as
        // typed.
        for (var i = 0; i < ProductRows.Count; i++)
        {
            var p = _concentration.Products[i];
            ProductRows[i].Premix1Conc = F(p.Premix1Conc);
            ProductRows[i].Premix2Conc = F(p.Premix2Conc);
            ProductRows[i].Premix3Conc = F(p.Premix3Conc);
            ProductRows[i].CurrentConc = F(p.CurrentConc);
            ProductRows[i].FinalConc = F(p.FinalConc);
        }

        BindSummary(_concentration);
    }

    /// <summary>The shell hands over its own Inventory and Volume tabs, so the snapshots below read what
    /// the user edits there (the constructor's instances are separate, never loaded ones).</summary>
    public void ConnectReportTabs(InventoryTabViewModel inventoryTab, VolumeTabViewModel volumeTab)
    {
        _inventoryTab = inventoryTab;
        _volumeTab = volumeTab;
    }

    private void RefreshInventorySnapshot()
    {
        // A temporary report wraps the current inventory, or a new one if none is loaded. The
        // inventory tab's ApplyTo writes its edits into it, and whatever Inventory it ends up
        // holding becomes the snapshot.
        var shell = new DailyReport { Inventory = _inventory ?? new InventoryReportData() };
        _inventoryTab.ApplyTo(shell);
        _inventory = shell.Inventory;
    }

    private void RefreshVolumeSnapshot()
    {
        var shell = new DailyReport { Volume = _volume ?? new VolumeReportData() };
        _volumeTab.ApplyTo(shell);
        _volume = shell.Volume;
    }

    private void SyncPremixFromVolume(ConcentrationReportData? target = null)
    {
        // Defaults to the tab's own data; ApplyTo passes the target report's object instead.
        var c = target ?? _concentration;
        if (c is null || _volume is null) return;
        ConcentrationEngine.SyncPremixSummaryFromVolume(c, _volume);
    }

    private void UpdateInsight()
    {
        // When _concentration is null the pattern `is > 0` is false, so a missing report shows the
        // empty-state text just like zero products.
        InsightText = _concentration?.Products.Count is > 0
            ? ConcentrationTabLocalization.InsightAuto(_loc)
            : ConcentrationTabLocalization.InsightEmpty(_loc);
    }

    private void UpdateCalculatedFields(ConcentrationReportData c)
    {
        using (_live.Suppress())
        {
            foreach (var row in PremixMatrixRows.Where(r => r.IsCalcRow))
            {
                row.Pm1 = GetPremix(c.Premix, row.RowKey, 1);
                row.Pm2 = GetPremix(c.Premix, row.RowKey, 2);
                row.Pm3 = GetPremix(c.Premix, row.RowKey, 3);
            }

            // Both counts bound the loop, so a mismatched list updates only the overlapping rows
            // instead of throwing.
            for (var i = 0; i < ProductRows.Count && i < c.Products.Count; i++)
            {
                var p = c.Products[i];
                // Used is overwritten here after a full recompute, unlike in the live path, so the
                // engine's value is shown.
                ProductRows[i].Used = F(p.Used);
                ProductRows[i].Premix1Conc = F(p.Premix1Conc);
                ProductRows[i].Premix2Conc = F(p.Premix2Conc);
                ProductRows[i].Premix3Conc = F(p.Premix3Conc);
                ProductRows[i].CurrentConc = F(p.CurrentConc);
                ProductRows[i].FinalConc = F(p.FinalConc);
            }

            BindSummary(c);
        }
    }

    private void Bind(ConcentrationReportData c)
    {
        BindPremixMatrix(c);
        BindSummary(c);
        BindProducts(c);
    }

    private void BindPremixMatrix(ConcentrationReportData c)
    {
        // The matrix is rebuilt from PremixDefs every time. Labels come from localization by
        // RowKey, and Final values are read from the engine's Final fields.
        PremixMatrixRows.Clear();
        var p = c.Premix;
        foreach (var (label, key, isCalc) in PremixDefs)
        {
            var row = new PremixMatrixRowVm
            {
                Label = ConcentrationTabLocalization.PremixRow(_loc, key),
                RowKey = key,
                IsCalcRow = isCalc
            };
            row.Pm1 = GetPremix(p, key, 1);
            row.Pm2 = GetPremix(p, key, 2);
            row.Pm3 = GetPremix(p, key, 3);
            PremixMatrixRows.Add(row);
        }
    }

    private void BindSummary(ConcentrationReportData c)
    {
        var s = c.PremixSummary;
        SummaryStart = F(s.StartVol);
        SummaryAddition = F(s.Addition);
        SummaryLoss = F(s.Loss);
        SummaryFromStorage = F(s.FromStorage);
        SummaryToStorage = F(s.ToStorage);
        SummaryEnd = F(s.EndVol);
    }

    private void BindProducts(ConcentrationReportData c)
    {
        ProductRows.Clear();
        foreach (var p in c.Products)
        {
            ProductRows.Add(new ConcentrationProductRowVm
            {
                Id = p.Id,
                Product = p.Product,
                Unit = p.Unit,
                Used = F(p.Used),
                ToPremix1 = F(p.ToPremix1),
                ToPremix2 = F(p.ToPremix2),
                ToPremix3 = F(p.ToPremix3),
                Premix1Conc = F(p.Premix1Conc),
                Premix2Conc = F(p.Premix2Conc),
                Premix3Conc = F(p.Premix3Conc),
                PreviousConc = F(p.PreviousConc),
                CurrentConc = F(p.CurrentConc),
                FinalConc = F(p.FinalConc)
            });
        }
    }

    private void ReadTo(ConcentrationReportData c)
    {
        foreach (var row in PremixMatrixRows.Where(r => !r.IsCalcRow))
        {
            SetPremix(c.Premix, row.RowKey, 1, row.Pm1);
            SetPremix(c.Premix, row.RowKey, 2, row.Pm2);
            SetPremix(c.Premix, row.RowKey, 3, row.Pm3);
        }

        for (var i = 0; i < c.Products.Count && i < ProductRows.Count; i++)
        {
            var vm = ProductRows[i];
            var p = c.Products[i];
            p.Used = P(vm.Used);
            p.ToPremix1 = P(vm.ToPremix1);
            p.ToPremix2 = P(vm.ToPremix2);
            p.ToPremix3 = P(vm.ToPremix3);
            p.PreviousConc = P(vm.PreviousConc);
        }
    }

    /// <summary>
    /// Any key and column pair that is not listed yields an empty cell.
    /// </summary>
    private static string GetPremix(PremixVolumes pm, string key, int col) => (key, col) switch
    {
        ("Start", 1) => F(pm.Start1),
        ("Start", 2) => F(pm.Start2),
        ("Start", 3) => F(pm.Start3),
        ("Build", 1) => F(pm.Build1),
        ("Build", 2) => F(pm.Build2),
        ("Build", 3) => F(pm.Build3),
        ("Used", 1) => F(pm.Used1),
        ("Used", 2) => F(pm.Used2),
        ("Used", 3) => F(pm.Used3),
        ("Final", 1) => F(pm.Final1),
        ("Final", 2) => F(pm.Final2),
        ("Final", 3) => F(pm.Final3),
        _ => ""
    };

    /// <summary>
    /// Final keys match no case, so text in the Final row is never written back to the model.
    /// </summary>
    private static void SetPremix(PremixVolumes pm, string key, int col, string text)
    {
        var v = P(text);
        switch (key, col)
        {
            case ("Start", 1): pm.Start1 = v; break;
            case ("Start", 2): pm.Start2 = v; break;
            case ("Start", 3): pm.Start3 = v; break;
            case ("Build", 1): pm.Build1 = v; break;
            case ("Build", 2): pm.Build2 = v; break;
            case ("Build", 3): pm.Build3 = v; break;
            case ("Used", 1): pm.Used1 = v; break;
            case ("Used", 2): pm.Used2 = v; break;
            case ("Used", 3): pm.Used3 = v; break;
        }
    }

    /// <summary>
    /// Going through the generated IsReadOnly property raises change notification for bindings.
    /// </summary>
    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    /// <summary>
    /// Every cell is text, so values shuttle between the model and the rows through DecimalText: F
    /// formats for display and P parses user input back to nullable decimals.
    /// </summary>
    private static string F(decimal? v) => DecimalText.Format(v);
    private static decimal? P(string t) => DecimalText.Parse(t);
}
