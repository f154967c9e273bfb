/*
 * Backs the inventory tab of a daily report, turning an inventory model into editable text rows
 * for products, packages, services and engineering, and turning those rows back into the model.
 * Load and RefreshFromInventory recalculate costs and build the rows. Row edits raise
 * PropertyChanged, which leads to ApplyLiveEdit: it reads every row into the model, recalculates,
 * and writes computed values back. ApplyTo and the commands use the same read, recalculate and
 * rebind path. CountByUsed decides whether Used or Final is the input column. The other column is
 * the computed one.
 */
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using App.Client.Maui.Localization;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.ViewModels;

public partial class InventoryTabViewModel : ObservableObject, IReportTab
{
    private readonly ILocalizationService _loc;
    private readonly IShellOverlayService _overlay;
    private readonly OverlayPickerService _picker;
    private readonly ActiveReportSession _session;
    /// <summary>
    /// Opening cumulative total taken at load or refresh. Later recalculations read
    /// Totals.PreviousTotal from the inventory instead.
    /// </summary>
    private decimal _previousCumulative;
    private InventoryReportData? _inventory;
    private string? _productSort;
    private bool _productSortDescending;
    /// <summary>
    /// Products the well's template marks for display. It is null when the well has no template,
    /// and then every named product is shown.
    /// </summary>
    private List<WellCatalogProduct>? _displayCatalog;
    private Well? _well;
    private DateOnly _reportDate;
    /// <summary>
    /// Set while recalculated values are written into rows, so the PropertyChanged events from
    /// those writes do not start another recalculation.
    /// </summary>
    private bool _applyingLiveEdit;

    [ObservableProperty] private bool _isReadOnly;

    /// <summary>
    /// The Used column is editable only when counting by usage and the tab is not read-only.
    /// IsFinalReadOnly is its mirror for the closing stock column.
    /// </summary>
    public bool IsUsageReadOnly => IsReadOnly || !CountByUsed;
    public bool IsFinalReadOnly => IsReadOnly || CountByUsed;

    /// <summary>
    /// Pairs each shown product row with its index in inv.Products. Blank or filtered products are
    /// skipped, so the indexes can have gaps. Reading and updating go through this list rather than
    /// ProductRows, whose order sorting changes.
    /// </summary>
    private readonly List<(InventoryProductRowVm Row, int Index)> _productBindings = [];

    public ObservableCollection<InventoryProductRowVm> ProductRows { get; } = [];
    public ObservableCollection<InventoryProductRowVm> PackageRows { get; } = [];
    public ObservableCollection<ServiceRowVm> ServiceRows { get; } = [];
    public ObservableCollection<ServiceRowVm> EngineeringRows { get; } = [];

    /// <summary>
    /// Starts true but is overwritten from the inventory every time Bind runs.
    /// </summary>
    [ObservableProperty] private bool _countByUsed = true;
    [ObservableProperty] private string _insightText = "";
    [ObservableProperty] private string _costSummary = "";
    [ObservableProperty] private string _dailyTotal = "";
    [ObservableProperty] private string _cumulativeTotal = "";
    [ObservableProperty] private string _subtotal = "";
    [ObservableProperty] private string _tax = "";

    public InventoryTabViewModel(
        ILocalizationService loc,
        IShellOverlayService overlay,
        OverlayPickerService picker,
        ActiveReportSession session)
    {
        _loc = loc;
        _overlay = overlay;
        _picker = picker;
        _session = session;
        // Both a language change and a display-setting change relabel services and reformat the
        // totals.
        _loc.LanguageChanged += (_, _) => RefreshLocalization();
        ReportDisplaySettings.Changed += (_, _) => RefreshLocalization();
    }

    public void RefreshLocalization()
    {
        // Nothing is bound yet, so there is nothing to relabel.
        if (_inventory is null)
            return;

        // Only service and engineering rows keep localization keys. Product names are shown as
        // stored.
        RefreshServiceRowLabels();
        BindTotals(_inventory);
    }

    private void RefreshServiceRowLabels()
    {
        foreach (var row in ServiceRows.Concat(EngineeringRows))
        {
            row.Name = InventoryTabLocalization.ServiceName(_loc, row.NameKey);
            row.Unit = InventoryTabLocalization.Unit(_loc, row.UnitKey);
        }
    }

    public void Load(DailyReport report, Well well)
    {
        // The report's inventory is replaced by the synced result from the well before anything is
        // bound to it.
        report.Inventory = InventoryCatalogSync.EnsureReportInventory(
            well, report.Inventory, report.ReportDate);
        _displayCatalog = well.InventoryTemplate?.Products
            .Where(product => product.Display && !string.IsNullOrWhiteSpace(product.Product))
            .ToList();
        _inventory = report.Inventory;
        _well = well;
        _reportDate = report.ReportDate;
        // Totals are recalculated before binding, so the first display already shows computed
        // costs and closing figures.
        _previousCumulative = report.Inventory.Totals.PreviousTotal;
        InventoryCostEngine.Recalculate(report.Inventory, _previousCumulative);
        Bind(report.Inventory);
    }

    public void ApplyTo(DailyReport report)
    {
        if (_inventory is null) return;
        // A report that has no inventory yet gets the bound inventory to receive the edits.
        report.Inventory ??= _inventory;
        // Rows are read before recalculating, so the totals reflect the current on-screen values.
        ReadAll(report.Inventory);
        InventoryCostEngine.Recalculate(report.Inventory, report.Inventory.Totals.PreviousTotal);
        BindTotals(report.Inventory);
    }

    [RelayCommand]
    private async Task RecalculateAsync()
    {
        if (_inventory is null) return;
        // Validation comes before ReadAll because text that fails to parse would be stored as a
        // null value in the model.
        if (GetValidationError() is { } error)
        {
            await ShellUi.AlertAsync(_loc.Get("Inv_Section_Products"), error, "OK");
            return;
        }
        ReadAll(_inventory);
        InventoryCostEngine.Recalculate(_inventory, _inventory.Totals.PreviousTotal);
        UpdateCalculatedFields(_inventory);
    }

    [RelayCommand]
    private Task ReceiveChemicalsAsync() => ApplyStockMovementAsync(false);

    [RelayCommand]
    private Task BackloadChemicalsAsync() => ApplyStockMovementAsync(true);

    private async Task ApplyStockMovementAsync(bool backload)
    {
        if (IsReadOnly)
            return;
        // Pending edits are committed through the overlay before the rows are validated and read.
        await BindingCommitHelper.CommitAsync(_overlay);
        if (GetValidationError() is { } error)
        {
            await ShellUi.AlertAsync(_loc.Get("Inv_Section_Products"), error, "OK");
            return;
        }
        var products = ProductRows.Where(p => !string.IsNullOrWhiteSpace(p.Product)).ToList();
        // Numbered, ID-tagged labels keep two products with the same name and unit distinct, for
        // example "1. Barite (sx) [ID 12]". IndexOf below maps the chosen label back to its
        // position in products.
        var names = products.Select((p, i) => $"{i + 1}. {p.Product} ({p.Unit}) [ID {p.Id}]").ToList();
        if (names.Count is 0)
        {
            await ShellUi.AlertAsync(_loc.Get("Inv_Section_Products"), _loc.Get("Inv_NoProducts"), "OK");
            return;
        }
        var product = await _picker.PickOptionAsync(
            _loc.Get(backload ? "Inv_Pick_Backload" : "Inv_Pick_Receive"), names,
            _loc.Get(backload ? "Inv_Tip_Backload" : "Inv_Tip_Receive"));
        if (string.IsNullOrWhiteSpace(product)) return;
        var text = await ShellUi.PromptAsync(
            product, _loc.Get(backload ? "Inv_Prompt_BackloadQty" : "Inv_Prompt_ReceiveQty"),
            "OK", "Cancel", null, -1, Microsoft.Maui.Keyboard.Numeric);
        if (string.IsNullOrWhiteSpace(text)) return;
        var quantity = P(text);
        // Zero, negative or unparseable quantities are rejected. A blank answer was already
        // treated as cancel.
        if (quantity is null or <= 0m)
        {
            await ShellUi.AlertAsync(product, _loc.Get("Inv_InvalidQty"), "OK");
            return;
        }
        var selectedIndex = names.IndexOf(product);
        if (selectedIndex < 0)
            return;

        var picked = products[selectedIndex];
        // Uses the picked row itself while it is still shown. Otherwise matches on a positive ID
        // plus name first. Rows without an ID fall back to a name-and-unit match.
        var row = ProductRows.Contains(picked) ? picked : ProductRows.FirstOrDefault(r => r.Id == picked.Id && r.Id > 0
            && string.Equals(r.Product, picked.Product, StringComparison.OrdinalIgnoreCase))
            ?? ProductRows.FirstOrDefault(r => string.Equals(r.Product, picked.Product, StringComparison.OrdinalIgnoreCase)
                && string.Equals(r.Unit, picked.Unit, StringComparison.OrdinalIgnoreCase));
        // Read-only is checked again because it may have changed while the dialogs were awaited.
        if (row is null || IsReadOnly) return;

        // Adds to the existing text value, treating blank as zero. For example, Received "10" plus
        // 5 becomes "15". The edit itself raises PropertyChanged, which triggers a live
        // recalculation.
        if (backload)
            row.Returned = F((P(row.Returned) ?? 0m) + quantity);
        else
            row.Received = F((P(row.Received) ?? 0m) + quantity);
        // When closing stock is the input, it moves with the stock so that usage stays unchanged.
        // For example, Final 20 with a backload of 3 becomes 17.
        if (!CountByUsed)
            row.Final = F((P(row.Final) ?? 0m) + (backload ? -quantity : quantity));
        // Validates again, then recalculates with input normalization. Unlike a live edit, this
        // rewrites both stock columns.
        await RecalculateAsync();
    }

    [RelayCommand]
    private async Task OpenWellInventoryAsync()
    {
        if (_session.Well is null)
        {
            // The alert is shown only when a Shell exists to host it.
            if (Shell.Current is not null)
                await ShellUi.AlertAsync("Well", "Select a well first.", "OK");
            return;
        }
        await BindingCommitHelper.CommitAsync(_overlay);
        if (GetValidationError() is { } error)
        {
            await ShellUi.AlertAsync(_loc.Get("Inv_Section_Products"), error, "OK");
            return;
        }
        // Edits are written into the session report before the well editor opens.
        if (_session.Report is not null && _inventory is not null)
            ApplyTo(_session.Report);
        await _overlay.PushAsync<Views.WellEditPage>(new Dictionary<string, object>
        {
            ["wellId"] = _session.Well.Id.ToString(),
            ["tab"] = "Inventory",
        });
    }

    private void OnProductRowEdited(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // These are the computed columns: Cost always, Final when counting by usage, and Used when
        // counting by closing stock. Recalculation writes them, so reacting to them would only
        // repeat work.
        if (e.PropertyName is "Cost"
            || (CountByUsed && e.PropertyName is "Final")
            || (!CountByUsed && e.PropertyName is "Used"))
            return;
        ApplyLiveEdit(pushToCatalog: e.PropertyName is "Price");
    }

    private void OnServiceRowEdited(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Service rows react only to their three input columns. Cost and labels are written by
        // this class.
        if (e.PropertyName is "Price" or "Adjusted" or "Usage")
            ApplyLiveEdit(pushToCatalog: e.PropertyName is "Price");
    }

    private void ApplyLiveEdit(bool pushToCatalog)
    {
        // When any field holds text that does not parse, the live edit is skipped so a half-typed
        // number does not overwrite model values.
        if (_applyingLiveEdit || IsReadOnly || _inventory is null || GetValidationError() is not null)
            return;
        _applyingLiveEdit = true;
        try
        {
            ReadAll(_inventory);
            InventoryCostEngine.Recalculate(_inventory, _inventory.Totals.PreviousTotal);
            UpdateCalculatedFields(_inventory, normalizeInputs: false);
            // Only price edits update the well's catalog. The template is first normalized against
            // this inventory, then the day's edits are pushed for the report date.
            if (pushToCatalog && _well is not null)
            {
                _well.InventoryTemplate = InventoryCatalogSync.NormalizeTemplate(
                    _well.InventoryTemplate, _inventory);
                InventoryCatalogSync.PushDailyEditsToCatalog(_well.InventoryTemplate, _inventory, _reportDate);
            }
        }
        finally
        {
            _applyingLiveEdit = false;
        }
    }

    private void UpdateCalculatedFields(InventoryReportData inv, bool normalizeInputs = true)
    {
        // The flag is saved and restored rather than cleared, because this runs both inside
        // ApplyLiveEdit (flag already true) and from RecalculateAsync (flag false).
        var previousFlag = _applyingLiveEdit;
        _applyingLiveEdit = true;
        try
        {
            // Products use their stored model index. Packages and services are paired by position,
            // up to the shorter of the two lists.
            foreach (var (row, i) in _productBindings)
                UpdateStockRow(row, inv.Products[i], inv.CountByUsed, normalizeInputs);
            for (int i = 0; i < PackageRows.Count && i < inv.Packages.Count; i++)
                UpdateStockRow(PackageRows[i], inv.Packages[i], inv.CountByUsed, normalizeInputs);
            for (int i = 0; i < ServiceRows.Count && i < inv.Services.Count; i++)
                ServiceRows[i].Cost = F(inv.Services[i].Cost);
            for (int i = 0; i < EngineeringRows.Count && i < inv.Engineering.Count; i++)
                EngineeringRows[i].Cost = F(inv.Engineering[i].Cost);
        }
        finally
        {
            _applyingLiveEdit = previousFlag;
        }
        BindTotals(inv);
    }

    private static void UpdateStockRow(
        InventoryProductRowVm row, ProductInventoryRow data, bool countByUsed, bool normalizeInputs)
    {
        row.Cost = F(data.Cost);
        // With normalizeInputs both columns are rewritten, so typed text is reformatted ("1.50"
        // becomes "1.5"). During a live edit only the computed column is written, leaving the
        // field being typed in untouched.
        if (normalizeInputs || countByUsed)
            row.Final = F(data.Final);
        if (normalizeInputs || !countByUsed)
            row.Used = F(data.Used);
    }

    private void Bind(InventoryReportData inv)
    {
        BindProducts(inv);
        CountByUsed = inv.CountByUsed;
        BindPackages(inv);
        BindServices(inv);
        BindTotals(inv);
    }

    /// <summary>
    /// Rebinds a new inventory while keeping the current well, display catalog and report date.
    /// </summary>
    public void RefreshFromInventory(InventoryReportData inv)
    {
        _inventory = inv;
        _previousCumulative = inv.Totals.PreviousTotal;
        InventoryCostEngine.Recalculate(inv, _previousCumulative);
        Bind(inv);
    }

    private void BindProducts(InventoryReportData inv)
    {
        ProductRows.Clear();
        _productBindings.Clear();

        for (int i = 0; i < inv.Products.Count; i++)
        {
            var p = inv.Products[i];
            if (string.IsNullOrWhiteSpace(p.Product))
                continue;
            // A product is shown when a catalog entry matches its positive ID, or matches its
            // trimmed name and unit ignoring case.
            if (_displayCatalog is not null && !_displayCatalog.Any(product =>
                    product.Id > 0 && product.Id == p.Id ||
                    string.Equals(product.Product.Trim(), p.Product.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(product.Unit.Trim(), p.Unit.Trim(), StringComparison.OrdinalIgnoreCase)))
                continue;
            var row = new InventoryProductRowVm
            {
                Id = p.Id,
                RowNumber = _productBindings.Count + 1,
                Product = p.Product,
                Unit = p.Unit,
                Price = F(p.Price),
                Initial = F(p.Initial),
                Received = F(p.Received),
                Returned = F(p.Returned),
                Adjusted = F(p.Adjusted),
                Used = F(p.Used),
                Final = F(p.Final),
                Cost = F(p.Cost),
            };
            row.PropertyChanged += OnProductRowEdited;
            _productBindings.Add((row, i));
        }
        ApplyProductSort();
    }

    [RelayCommand]
    private async Task SortProductsAsync(string column)
    {
        await BindingCommitHelper.CommitAsync(_overlay);
        // Choosing the same column again flips the direction. A different column starts ascending.
        // For example, "name" then "name" gives a descending sort by name.
        _productSortDescending = _productSort == column && !_productSortDescending;
        _productSort = column;
        ApplyProductSort();
    }

    private void ApplyProductSort()
    {
        var sorted = _productBindings.Select(binding => binding.Row);
        // Only "name" sorts by product text, trimmed and ignoring case in the current culture,
        // with RowNumber breaking ties. Any other column value orders by RowNumber.
        sorted = _productSort == "name"
            ? _productSortDescending
                ? sorted.OrderByDescending(row => row.Product.Trim(), StringComparer.CurrentCultureIgnoreCase)
                    .ThenBy(row => row.RowNumber)
                : sorted.OrderBy(row => row.Product.Trim(), StringComparer.CurrentCultureIgnoreCase)
                    .ThenBy(row => row.RowNumber)
            : _productSortDescending
                ? sorted.OrderByDescending(row => row.RowNumber)
                : sorted.OrderBy(row => row.RowNumber);

        var list = sorted.ToList();
        ProductRows.Clear();
        foreach (var row in list)
            ProductRows.Add(row);
    }

    private void BindPackages(InventoryReportData inv)
    {
        PackageRows.Clear();
        foreach (var pkg in inv.Packages)
        {
            var row = new InventoryProductRowVm
            {
                Id = pkg.Id > 0 ? pkg.Id : PackageRows.Count + 1,
                Reference = pkg.ReferenceId?.ToString() ?? "",
                Product = pkg.Product,
                Unit = pkg.Unit,
                Price = F(pkg.Price),
                Initial = F(pkg.Initial),
                Received = F(pkg.Received),
                Returned = F(pkg.Returned),
                Adjusted = F(pkg.Adjusted),
                Used = F(pkg.Used),
                Final = F(pkg.Final),
                Cost = F(pkg.Cost),
            };
            row.PropertyChanged += OnProductRowEdited;
            PackageRows.Add(row);
        }
    }

    private void BindServices(InventoryReportData inv)
    {
        ServiceRows.Clear();
        foreach (var s in inv.Services)
            ServiceRows.Add(new ServiceRowVm
            {
                NameKey = s.Name,
                UnitKey = s.Unit,
                Name = InventoryTabLocalization.ServiceName(_loc, s.Name),
                Unit = InventoryTabLocalization.Unit(_loc, s.Unit),
                Price = F(s.Price),
                Adjusted = F(s.Adjusted),
                Usage = F(s.Usage),
                Cost = F(s.Cost),
            });
        EngineeringRows.Clear();
        foreach (var s in inv.Engineering)
            EngineeringRows.Add(new ServiceRowVm
            {
                NameKey = s.Name,
                UnitKey = s.Unit,
                Name = InventoryTabLocalization.ServiceName(_loc, s.Name),
                Unit = InventoryTabLocalization.Unit(_loc, s.Unit),
                Price = F(s.Price),
                Adjusted = F(s.Adjusted),
                Usage = F(s.Usage),
                Cost = F(s.Cost),
            });
        // Handlers are attached after both lists are filled, so the Add calls above do not trigger
        // recalculation.
        foreach (var row in ServiceRows.Concat(EngineeringRows))
            row.PropertyChanged += OnServiceRowEdited;
    }

    private void BindTotals(InventoryReportData inv)
    {
        var t = inv.Totals;
        DailyTotal = F(t.DailyTotal);
        CumulativeTotal = F(t.CumulativeTotal);
        Subtotal = F(t.Subtotal);
        Tax = F(t.Tax);
        // The insight and cost summary texts are built from the same totals through the
        // localization service.
        InsightText = InventoryTabLocalization.FormatInsight(_loc, t);
        CostSummary = InventoryTabLocalization.FormatCostSummary(_loc, t);
    }

    private void ReadAll(InventoryReportData inv)
    {
        ReadProducts(inv);
        ReadPackages(inv);
        ReadService(ServiceRows, inv.Services);
        ReadService(EngineeringRows, inv.Engineering);
    }

    private void ReadProducts(InventoryReportData inv)
    {
        foreach (var (row, i) in _productBindings)
        {
            // Only input fields are written. The mode decides whether Used or Final is the input,
            // and the other value is left for the cost engine to compute.
            var r = inv.Products[i];
            r.Price = P(row.Price);
            r.Initial = P(row.Initial);
            r.Received = P(row.Received);
            r.Returned = P(row.Returned);
            r.Adjusted = P(row.Adjusted);
            if (inv.CountByUsed)
                r.Used = P(row.Used);
            else
                r.Final = P(row.Final);
        }
    }

    private static void ReadPackages(InventoryReportData inv, System.Collections.ObjectModel.ObservableCollection<InventoryProductRowVm> rows)
    {
        // Package rows match the model by position, since every package is shown.
        for (int i = 0; i < inv.Packages.Count && i < rows.Count; i++)
        {
            var row = rows[i];
            var r = inv.Packages[i];
            r.Price = P(row.Price);
            r.Initial = P(row.Initial);
            r.Received = P(row.Received);
            r.Returned = P(row.Returned);
            r.Adjusted = P(row.Adjusted);
            if (inv.CountByUsed)
                r.Used = P(row.Used);
            else
                r.Final = P(row.Final);
        }
    }

    private void ReadPackages(InventoryReportData inv)
    {
        ReadPackages(inv, PackageRows);
    }

    private static void ReadService(
        System.Collections.ObjectModel.ObservableCollection<ServiceRowVm> rows,
        List<ServiceRow> target)
    {
        for (int i = 0; i < target.Count && i < rows.Count; i++)
        {
            var row = rows[i];
            var r = target[i];
            r.Price = P(row.Price);
            r.Adjusted = P(row.Adjusted);
            r.Usage = P(row.Usage);
        }
    }

    public void SetReadOnly(bool readOnly) => IsReadOnly = readOnly;

    public string? GetValidationError()
    {
        // Returns the label of the first field whose non-blank text does not parse, such as
        // "Barite price: enter a valid number." It returns null when all fields parse.
        foreach (var (label, value) in EditableNumbers())
        {
            if (!string.IsNullOrWhiteSpace(value) && P(value) is null)
                return label + ": enter a valid number.";
        }
        return null;
    }

    private IEnumerable<(string Label, string Value)> EditableNumbers()
    {
        foreach (var row in ProductRows.Concat(PackageRows))
        {
            yield return (row.Product + " price", row.Price);
            yield return (row.Product + " opening stock", row.Initial);
            yield return (row.Product + " received", row.Received);
            yield return (row.Product + " returned", row.Returned);
            yield return (row.Product + " adjustment", row.Adjusted);
            // Only the current input column is checked. The computed column is always written by
            // this class.
            yield return CountByUsed
                ? (row.Product + " used", row.Used)
                : (row.Product + " closing stock", row.Final);
        }
        foreach (var row in ServiceRows.Concat(EngineeringRows))
        {
            yield return (row.Name + " price", row.Price);
            yield return (row.Name + " adjustment", row.Adjusted);
            yield return (row.Name + " usage", row.Usage);
        }
    }

    /// <summary>
    /// Formats with up to 28 decimal places, no trailing zeros and no grouping, using the current
    /// culture's separator. Null becomes an empty string, and 2.500 becomes "2.5".
    /// </summary>
    private static string F(decimal? v) => v?.ToString("0.############################") ?? "";
    /// <summary>
    /// A null result stands for text that is missing or unparseable. Validation and stock movements
    /// rely on this.
    /// </summary>
    private static decimal? P(string? t) => DecimalText.Parse(t);
}
