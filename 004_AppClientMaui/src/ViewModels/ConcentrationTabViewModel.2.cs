/*
 * Keeps the concentration report's editable grids (a four-row premix matrix and one row per
 * product) in step with a ConcentrationReportData record and with the inventory and volume tabs.
 * Load binds the record and builds the grids. RefreshFromOtherTabs, the Recalculate command and
 * ApplyTo each copy grid text into the record, pull the other tabs' current data, let
 * ConcentrationEngine resync products and recalculate, then write results back to the grids. Cell
 * edits reach OnTableCollectionChanged through _syncGuard, and bulk grid rewrites run inside its
 * Suspend scopes. Product rows and record products are paired by index, so their order must match.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Core.Data;
using VeldaNex.Core.Entities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class ConcentrationTabViewModel : ObservableObject, IReportTab
{
    private readonly ILocalizationService _loc;
    private readonly InventoryTabViewModel _inventoryTab;
    private readonly VolumeTabViewModel _volumeTab;
    /// <summary>
    /// The concentration record of the loaded report; Load creates it on the report when the report
    /// has none, so after Load it is never null.
    /// </summary>
    private ConcentrationReportData? _rec;
    private VolumeReportData? _vol;
    /// <summary>
    /// Working copies of the volume and inventory data, overwritten with the other tabs' current
    /// grid state before every recalculation.
    /// </summary>
    private InventoryReportData? _inv;
    /// <summary>
    /// Catalog template from the well, normalized against the report's inventory in Load and reused
    /// by every SyncProducts call, including those from ApplyTo.
    /// </summary>
    private WellInventoryData? _inventoryTemplate;
    private readonly Recalculator _syncGuard;

    private readonly ObservableCollection<PremixMatrixRowVm> _premixMatrixRows = new();
    public ObservableCollection<PremixMatrixRowVm> PremixMatrixRows => _premixMatrixRows;

    private readonly ObservableCollection<ConcentrationProductRowVm> _productRows = new();
    public ObservableCollection<ConcentrationProductRowVm> ProductRows => _productRows;

    [ObservableProperty]
    private bool _isReadOnly;

    [ObservableProperty]
    private string _insightText = string.Empty;

    [ObservableProperty]
    private string _summaryStart = string.Empty;

    [ObservableProperty]
    private string _summaryAddition = string.Empty;

    [ObservableProperty]
    private string _summaryLoss = string.Empty;

    [ObservableProperty]
    private string _summaryFromStorage = string.Empty;

    [ObservableProperty]
    private string _summaryToStorage = string.Empty;

    [ObservableProperty]
    private string _summaryEnd = string.Empty;

    /// <summary>
    /// Display order of the premix matrix rows: volume, addition, used, total. Only the total row
    /// is marked calculated, so SyncGridToRecord never copies it into the record and the edit
    /// handler ignores changes to it.
    /// </summary>
    private static readonly (string Key, string RowKey, bool IsCalc)[] PremixRowDefs =
    {
        ("ConcPremixRowVol", ConcentrationReportDerived.RowVol, false),
        ("ConcPremixRowAdd", ConcentrationReportDerived.RowAdd, false),
        ("ConcPremixRowUsed", ConcentrationReportDerived.RowUsed, false),
        ("ConcPremixRowTotal", ConcentrationReportDerived.RowTotal, true),
    };

    public ConcentrationTabViewModel(
        ILocalizationService loc,
        InventoryTabViewModel inventoryTab,
        VolumeTabViewModel volumeTab)
    {
        _loc = loc;
        _inventoryTab = inventoryTab;
        _volumeTab = volumeTab;
        _loc.LanguageChanged += OnLanguageChanged;

        // OnTableCollectionChanged receives the changed row as sender and the property name, so
        // the handler can filter by row type and column.
        _syncGuard = new Recalculator(OnTableCollectionChanged);
        _syncGuard.AttachCollection(PremixMatrixRows);
        _syncGuard.AttachCollection(ProductRows);
    }

    /// <summary>
    /// Refreshes values derived from the Inventory and Volume tabs.
    /// </summary>
    public void RefreshFromOtherTabs()
    {
        // Read-only reports are left exactly as loaded; without a record there is nothing to sync
        // into.
        if (_rec == null || IsReadOnly)
            return;

        using (_syncGuard.Suspend())
        {
            // Grid text is copied into the record first, so unsaved edits survive the product
            // resync and recalculation that follow.
            SyncGridToRecord(_rec);
            SyncFromInventoryTab();
            SyncFromVolumeTab();
            SyncPremixSummaryFromVolumeTab();

            ConcentrationEngine.SyncProducts(_rec, _inventoryTemplate, _inv);
            ConcentrationEngine.Recalculate(_rec);

            // Equal id sequences mean SyncProducts kept the same products in the same order, so
            // cells can be updated in place; otherwise both grids are rebuilt from the record.
            if (ProductRows.Select(r => r.Id).SequenceEqual(_rec.Products.Select(r => r.Id)))
                LoadFromRecord(_rec);
            else
                RefreshDerivedColumns(_rec);
        }

        UpdateInsight();
    }

    public void RefreshLocalization()
    {
        // Only existing matrix row labels depend on the language here; product rows carry no
        // localized text.
        foreach (var row in PremixMatrixRows)
        {
            row.Label = ConcentrationTabLocalization.PremixRow(_loc, row.RowKey);
        }

        UpdateInsight();
    }

    private void OnLanguageChanged(object? sender, EventArgs e) => RefreshLocalization();

    public void Load(DailyReport report, Well well)
    {
        // Load pulls inventory but not volume grid state; _vol starts as the report's own volume
        // data.
        _rec = report.Concentration ??= new ConcentrationReportData();
        _vol = report.Volume;
        _inv = report.Inventory;
        _inventoryTemplate = InventoryCatalogSync.NormalizeTemplate(well.InventoryTemplate, report.Inventory);
        SyncFromInventoryTab();
        SyncPremixSummaryFromVolumeTab();
        ConcentrationEngine.SyncProducts(_rec, _inventoryTemplate, _inv);
        ConcentrationEngine.Recalculate(_rec);

        using (_syncGuard.Suspend())
        {
            // Both grids are rebuilt from scratch here, so any rows left from a previous report
            // are discarded.
            RefreshDerivedColumns(_rec);
        }

        UpdateInsight();
    }

    public void ApplyTo(DailyReport report)
    {
        // ApplyTo writes into the target report's record, which need not be _rec, while still
        // using the template and inventory held from the last Load. Grid rows are copied by index,
        // so a freshly created record with no products receives only premix matrix values.
        report.Concentration ??= new ConcentrationReportData();
        _vol = report.Volume;
        SyncGridToRecord(report.Concentration);
        SyncFromInventoryTab();
        SyncFromVolumeTab();
        SyncPremixSummaryFromVolumeTab(report.Concentration);
        ConcentrationEngine.SyncProducts(report.Concentration, _inventoryTemplate, _inv);
        ConcentrationEngine.Recalculate(report.Concentration);
        // After recalculation the grids are rebuilt from the target record so they show what was
        // saved.
        ApplyPremixMatrixToViewModel(report.Concentration);
        ApplyPremixSummaryToViewModel(report.Concentration);
        ApplyProductsToView(report.Concentration);
        UpdateInsight();
    }

    [RelayCommand]
    private void Recalculate()
    {
        if (_rec == null)
            return;

        SheetEditHelper.CommitFocusedEntries();
        SyncGridToRecord(_rec);
        SyncFromInventoryTab();
        SyncFromVolumeTab();
        SyncPremixSummaryFromVolumeTab();
        ConcentrationEngine.SyncProducts(_rec, _inventoryTemplate, _inv);
        ConcentrationEngine.Recalculate(_rec);
        // The grids are updated in place only when the ids line up. SyncProducts could have
        // changed the product list, in which case the grids are rebuilt.
        if (ProductRows.Select(r => r.Id).SequenceEqual(_rec.Products.Select(r => r.Id)))
            LoadFromRecord(_rec);
        else
            using (_syncGuard.Suspend())
                RefreshDerivedColumns(_rec);
        UpdateInsight();
    }

    private void OnTableCollectionChanged(object? sender, string propertyName)
    {
        // Unlike Recalculate and ApplyTo, edits are ignored entirely on a read-only report.
        if (IsReadOnly || _rec == null)
            return;

        // The total row is output only; reacting to it would recalculate on values the engine just
        // wrote.
        if (sender is PremixMatrixRowVm premixRow && premixRow.IsCalcRow)
            return;

        // Only the five product input columns trigger a recalculation; writes to derived columns
        // such as FinalConc return here. Any change on a non-calculated matrix row passes through.
        if (sender is ConcentrationProductRowVm
            && propertyName != nameof(ConcentrationProductRowVm.Used)
            && propertyName != nameof(ConcentrationProductRowVm.ToPremix1)
            && propertyName != nameof(ConcentrationProductRowVm.ToPremix2)
            && propertyName != nameof(ConcentrationProductRowVm.ToPremix3)
            && propertyName != nameof(ConcentrationProductRowVm.PreviousConc))
        {
            return;
        }

        // Rows are paired with products by index below, so a count mismatch would read the wrong
        // product or run past the list.
        if (ProductRows.Count != _rec.Products.Count)
            return;

        SyncGridToRecord(_rec);
        // Only Recalculate runs here, not SyncProducts, so the product list and its count stay as
        // checked above.
        ConcentrationEngine.Recalculate(_rec);

        // Derived cells are set on the existing rows instead of rebuilding, so the row being
        // edited keeps its identity and its typed inputs.
        foreach (var row in PremixMatrixRows.Where(r => r.IsCalcRow))
        {
            row.Pm1 = GetPremixCell(_rec.Premix, row.RowKey, 1);
            row.Pm2 = GetPremixCell(_rec.Premix, row.RowKey, 2);
            row.Pm3 = GetPremixCell(_rec.Premix, row.RowKey, 3);
        }

        for (var i = 0; i < ProductRows.Count; i++)
        {
            var p = _rec.Products[i];
            ProductRows[i].Premix1Conc = DecimalText.Format(p.Premix1Conc);
            ProductRows[i].Premix2Conc = DecimalText.Format(p.Premix2Conc);
            ProductRows[i].Premix3Conc = DecimalText.Format(p.Premix3Conc);
            ProductRows[i].CurrentConc = DecimalText.Format(p.CurrentConc);
            ProductRows[i].FinalConc = DecimalText.Format(p.FinalConc);
        }

        ApplyPremixSummaryToViewModel(_rec);
    }

    private void SyncFromInventoryTab()
    {
        // The inventory tab's ApplyTo writes into a throwaway report wrapping _inv, or a new
        // InventoryReportData when none is held; reading tmp.Inventory back picks up the result
        // whether ApplyTo filled that object or replaced it.
        var tmp = new DailyReport { Inventory = _inv ?? new InventoryReportData() };
        _inventoryTab.ApplyTo(tmp);
        _inv = tmp.Inventory;
    }

    private void SyncFromVolumeTab()
    {
        var tmp = new DailyReport { Volume = _vol ?? new VolumeReportData() };
        _volumeTab.ApplyTo(tmp);
        _vol = tmp.Volume;
    }

    private void SyncPremixSummaryFromVolumeTab(ConcentrationReportData? rec = null)
    {
        // Falls back to the bound record when no target is given; a no-op when there is neither a
        // record nor volume data.
        var r = rec ?? _rec;
        if (r == null || _vol == null)
            return;

        ConcentrationEngine.SyncPremixSummaryFromVolume(r, _vol);
    }

    private void UpdateInsight()
    {
        // When _rec is null the lifted comparison null > 0 is false, so the empty-state text is
        // shown.
        InsightText = _rec?.Products.Count > 0
            ? ConcentrationTabLocalization.InsightAuto(_loc)
            : ConcentrationTabLocalization.InsightEmpty(_loc);
    }

    private void LoadFromRecord(ConcentrationReportData rec)
    {
        using (_syncGuard.Suspend())
        {
            foreach (var row in PremixMatrixRows.Where(r => r.IsCalcRow))
            {
                row.Pm1 = GetPremixCell(rec.Premix, row.RowKey, 1);
                row.Pm2 = GetPremixCell(rec.Premix, row.RowKey, 2);
                row.Pm3 = GetPremixCell(rec.Premix, row.RowKey, 3);
            }

            // Stops at the shorter of the two lists. Used and the derived columns are refreshed,
            // while ToPremix and PreviousConc keep the text the user typed.
            for (var i = 0; i < ProductRows.Count && i < rec.Products.Count; i++)
            {
                var p = rec.Products[i];
                ProductRows[i].Used = DecimalText.Format(p.Used);
                ProductRows[i].Premix1Conc = DecimalText.Format(p.Premix1Conc);
                ProductRows[i].Premix2Conc = DecimalText.Format(p.Premix2Conc);
                ProductRows[i].Premix3Conc = DecimalText.Format(p.Premix3Conc);
                ProductRows[i].CurrentConc = DecimalText.Format(p.CurrentConc);
                ProductRows[i].FinalConc = DecimalText.Format(p.FinalConc);
            }

            ApplyPremixSummaryToViewModel(rec);
        }
    }

    /// <summary>
    /// Clears and rebuilds both grids entirely, along with the summary, from the record.
    /// </summary>
    private void RefreshDerivedColumns(ConcentrationReportData rec)
    {
        ApplyPremixMatrixToViewModel(rec);
        ApplyPremixSummaryToViewModel(rec);
        ApplyProductsToView(rec);
    }

    private void ApplyPremixMatrixToViewModel(ConcentrationReportData rec)
    {
        PremixMatrixRows.Clear();
        var premix = rec.Premix;
        foreach (var (colKey, rowKey, isCalc) in PremixRowDefs)
        {
            // Labels come from the row key, so RefreshLocalization can relabel rows later without
            // the definition table.
            var row = new PremixMatrixRowVm
            {
                Label = ConcentrationTabLocalization.PremixRow(_loc, rowKey),
                RowKey = rowKey,
                IsCalcRow = isCalc,
            };
            row.Pm1 = GetPremixCell(premix, rowKey, 1);
            row.Pm2 = GetPremixCell(premix, rowKey, 2);
            row.Pm3 = GetPremixCell(premix, rowKey, 3);
            PremixMatrixRows.Add(row);
        }
    }

    /// <summary>
    /// Six summary values are formatted from the record, which SyncPremixSummaryFromVolume fills
    /// from the volume data.
    /// </summary>
    private void ApplyPremixSummaryToViewModel(ConcentrationReportData rec)
    {
        var s = rec.PremixSummary;
        SummaryStart = DecimalText.Format(s.StartVol);
        SummaryAddition = DecimalText.Format(s.Addition);
        SummaryLoss = DecimalText.Format(s.Loss);
        SummaryFromStorage = DecimalText.Format(s.FromStorage);
        SummaryToStorage = DecimalText.Format(s.ToStorage);
        SummaryEnd = DecimalText.Format(s.EndVol);
    }

    private void ApplyProductsToView(ConcentrationReportData rec)
    {
        ProductRows.Clear();

        // One row per product in record order, which keeps row i matched to rec.Products[i] for
        // every index-based copy in this class.
        foreach (var p in rec.Products)
        {
            ProductRows.Add(new ConcentrationProductRowVm
            {
                Id = p.Id,
                Product = p.Product,
                Unit = p.Unit,
                Used = DecimalText.Format(p.Used),
                ToPremix1 = DecimalText.Format(p.ToPremix1),
                ToPremix2 = DecimalText.Format(p.ToPremix2),
                ToPremix3 = DecimalText.Format(p.ToPremix3),
                Premix1Conc = DecimalText.Format(p.Premix1Conc),
                Premix2Conc = DecimalText.Format(p.Premix2Conc),
                Premix3Conc = DecimalText.Format(p.Premix3Conc),
                PreviousConc = DecimalText.Format(p.PreviousConc),
                CurrentConc = DecimalText.Format(p.CurrentConc),
                FinalConc = DecimalText.Format(p.FinalConc),
            });
        }
    }

    private void SyncGridToRecord(ConcentrationReportData rec)
    {
        // Only non-calculated matrix rows are written; the totals in the record are left for the
        // engine to compute.
        foreach (var row in PremixMatrixRows.Where(r => !r.IsCalcRow))
        {
            SetPremixCell(rec.Premix, row.RowKey, 1, row.Pm1);
            SetPremixCell(rec.Premix, row.RowKey, 2, row.Pm2);
            SetPremixCell(rec.Premix, row.RowKey, 3, row.Pm3);
        }

        // Only the five input columns are parsed back; derived concentrations in the record are
        // never overwritten from grid text.
        for (var i = 0; i < rec.Products.Count && i < ProductRows.Count; i++)
        {
            var vm = ProductRows[i];
            var p = rec.Products[i];
            p.Used = DecimalText.Parse(vm.Used);
            p.ToPremix1 = DecimalText.Parse(vm.ToPremix1);
            p.ToPremix2 = DecimalText.Parse(vm.ToPremix2);
            p.ToPremix3 = DecimalText.Parse(vm.ToPremix3);
            p.PreviousConc = DecimalText.Parse(vm.PreviousConc);
        }
    }

    /// <summary>
    /// Maps a row key and premix column 1–3 to one PremixVolumes field, e.g. RowAdd with premix 2
    /// reads Build2. Any other key or column number yields an empty string.
    /// </summary>
    private static string GetPremixCell(PremixVolumes p, string rowKey, int premix) =>
        rowKey switch
        {
            ConcentrationReportDerived.RowVol => premix switch
            {
                1 => Fmt(p.Start1),
                2 => Fmt(p.Start2),
                3 => Fmt(p.Start3),
                _ => string.Empty,
            },
            ConcentrationReportDerived.RowAdd => premix switch
            {
                1 => Fmt(p.Build1),
                2 => Fmt(p.Build2),
                3 => Fmt(p.Build3),
                _ => string.Empty,
            },
            ConcentrationReportDerived.RowUsed => premix switch
            {
                1 => Fmt(p.Used1),
                2 => Fmt(p.Used2),
                3 => Fmt(p.Used3),
                _ => string.Empty,
            },
            ConcentrationReportDerived.RowTotal => premix switch
            {
                1 => Fmt(p.Final1),
                2 => Fmt(p.Final2),
                3 => Fmt(p.Final3),
                _ => string.Empty,
            },
            _ => string.Empty,
        };

    /// <summary>
    /// The total row has no case, and premix numbers outside 1–3 match nothing, so those writes are
    /// silently dropped.
    /// </summary>
    private static void SetPremixCell(PremixVolumes p, string rowKey, int premix, string text)
    {
        var v = ParseNullable(text);
        switch (rowKey)
        {
            case ConcentrationReportDerived.RowVol:
                switch (premix)
                {
                    case 1: p.Start1 = v; break;
                    case 2: p.Start2 = v; break;
                    case 3: p.Start3 = v; break;
                }

                break;
            case ConcentrationReportDerived.RowAdd:
                switch (premix)
                {
                    case 1: p.Build1 = v; break;
                    case 2: p.Build2 = v; break;
                    case 3: p.Build3 = v; break;
                }

                break;
            case ConcentrationReportDerived.RowUsed:
                switch (premix)
                {
                    case 1: p.Used1 = v; break;
                    case 2: p.Used2 = v; break;
                    case 3: p.Used3 = v; break;
                }

                break;
        }
    }

    /// <summary>
    /// Read-only blocks the edit handler and RefreshFromOtherTabs; the Recalculate command and
    /// ApplyTo do not check it.
    /// </summary>
    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    private static string Fmt(decimal? d) => DecimalText.Format(d);

    private static decimal? ParseNullable(string s) => DecimalText.Parse(s);
}
