/*
 * Backs the inventory tab of a daily report. It turns the report's InventoryReportData into
 * editable string row view models for products, packages, services and engineering, then parses
 * edited text back before InventoryCostEngine recalculates costs and totals. Load or
 * RefreshFromInventory builds the rows, PullUi copies row text into the data, and RefreshUi writes
 * computed values back to rows and totals. Row edits start a recalculation through
 * TryScheduleRecalculate, and _suppressRecalc keeps the model's own writes to rows from starting
 * nested recalculations. CountByUsed decides whether Used or Final is the user-entered column, and
 * price edits are also pushed into the well's inventory template.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Bootstrap;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class InventoryTabViewModel : ObservableObject, IReportTab
{
    private readonly ILocalizationService _loc;
    private readonly IShellOverlayService _overlay;
    private readonly OverlayPickerService _picker;
    private readonly ActiveReportSession _session;

    /// <summary>
    /// Taken from the inventory totals when data is bound and passed to every later recalculation,
    /// so repeated recalculations start from the same previous total.
    /// </summary>
    private decimal _previousTotal;
    private InventoryReportData? _inventory;
    private string? _sortProperty;
    private bool _sortDescending;
    /// <summary>
    /// Pairs each shown product row with its index in the inventory's Products list. Blank and
    /// filtered-out products are skipped, so a row's position and its data index can differ, and
    /// sorting reorders ProductRows but never these indexes.
    /// </summary>
    private readonly List<(InventoryProductRowVm Row, int Index)> _productBindings = new();
    /// <summary>
    /// Null when the well has no inventory template; LoadProductRows then shows every non-blank
    /// product.
    /// </summary>
    private List<WellCatalogProduct>? _allowedInventory;
    private Well? _well;
    private DateOnly _reportDate;
    /// <summary>
    /// True while the view model itself writes into rows or recalculates, so the row change
    /// handlers ignore those writes instead of starting nested recalculations.
    /// </summary>
    private bool _suppressRecalc;
    public ObservableCollection<InventoryProductRowVm> ProductRows { get; } = new();
    public ObservableCollection<InventoryProductRowVm> PackageRows { get; } = new();
    public ObservableCollection<ServiceRowVm> ServiceRows { get; } = new();
    public ObservableCollection<ServiceRowVm> EngineeringRows { get; } = new();

    /// <summary>
    /// Exactly one of Used and Final is user input: Used is editable only when counting by used
    /// amount, and Final only in the other mode.
    /// </summary>
    public bool IsUsageReadOnly => IsReadOnly || !CountByUsed;

    public bool IsFinalReadOnly => IsReadOnly || CountByUsed;

    [ObservableProperty]
    public partial bool IsReadOnly { get; set; }

    [ObservableProperty]
    public partial bool CountByUsed { get; set; } = true;

    [ObservableProperty]
    public partial string InsightText { get; set; } = StringTable.fk();

    [ObservableProperty]
    public partial string CostSummary { get; set; } = StringTable.fk();

    [ObservableProperty]
    public partial string DailyTotal { get; set; } = StringTable.fk();

    [ObservableProperty]
    public partial string CumulativeTotal { get; set; } = StringTable.fk();

    [ObservableProperty]
    public partial string Subtotal { get; set; } = StringTable.fk();

    [ObservableProperty]
    public partial string Tax { get; set; } = StringTable.fk();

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
        _loc.LanguageChanged += OnLanguageChanged;
        ReportDisplaySettings.Changed += OnReportDisplaySettingsChanged;
    }

    /// <summary>
    /// Both derived read-only flags depend on this value and have no generated notification, so
    /// their changes are raised here by hand.
    /// </summary>
    partial void OnIsReadOnlyChanged(bool value)
    {
        OnPropertyChanged(nameof(IsUsageReadOnly));
        OnPropertyChanged(nameof(IsFinalReadOnly));
    }

    partial void OnCountByUsedChanged(bool value)
    {
        OnPropertyChanged(nameof(IsUsageReadOnly));
        OnPropertyChanged(nameof(IsFinalReadOnly));
    }

    /// <summary>
    /// Does nothing before data is bound; only service and engineering names and units plus the
    /// totals text depend on the language here.
    /// </summary>
    public void RefreshLocalization()
    {
        if (_inventory is null)
            return;

        RelocalizeServiceRows();
        UpdateTotalsDisplay(_inventory);
    }

    private void RelocalizeServiceRows()
    {
        foreach (var row in ServiceRows.Concat(EngineeringRows))
        {
            // Translates from the stored keys rather than the displayed text, so switching
            // languages again starts from the raw value, not an already translated name.
            row.Name = InventoryTabLocalization.ServiceName(_loc, row.NameKey);
            row.Unit = InventoryTabLocalization.Unit(_loc, row.UnitKey);
        }
    }

    public void Load(DailyReport report, Well well)
    {
        // Brings the report's inventory in line with the well's catalog for that date before
        // anything reads it; the result replaces the report's inventory.
        report.Inventory = InventoryCatalogSync.EnsureReportInventory(well, report.Inventory, report.ReportDate);
        // Only products marked for display with a non-blank name pass; LoadProductRows uses this
        // list as its filter.
        _allowedInventory = well.InventoryTemplate?.Products
            .Where(p => p.Display && !string.IsNullOrWhiteSpace(p.Product))
            .ToList();
        _inventory = report.Inventory;
        _well = well;
        _reportDate = report.ReportDate;
        _previousTotal = report.Inventory.Totals.PreviousTotal;

        // Recalculates before rows are built, so the Cost, Used and Final values shown first
        // already match the engine output.
        InventoryCostEngine.Recalculate(report.Inventory, _previousTotal);
        ApplyInventoryToUi(report.Inventory);
    }

    public void ApplyTo(DailyReport report)
    {
        // Attaches the bound inventory when the report has none, and creates an empty one only if
        // neither exists.
        report.Inventory ??= _inventory ?? new InventoryReportData();
        PullUi(report.Inventory);
        // Recalculates on the report's own inventory, which may be the bound one given above.
        InventoryCostEngine.Recalculate(report.Inventory, _previousTotal);
        UpdateTotalsDisplay(report.Inventory);
    }

    [RelayCommand]
    private async Task RecalculateAsync()
    {
        // Validates before PullUi, so no field is parsed into the data while another still holds
        // unparsable text.
        if (_inventory is null)
            return;
        var validationError = GetValidationError();
        if (validationError is not null)
        {
            await ShellDialogs.ShowAlert(_loc.Get("inventory.validation_title"), validationError, StringTable.uu());
            return;
        }
        PullUi(_inventory);
        InventoryCostEngine.Recalculate(_inventory, _previousTotal);
        RefreshUi(_inventory);
    }

    [RelayCommand]
    private Task ReceiveChemicalsAsync() => BatchReportChemicalAsync(backload: false);

    [RelayCommand]
    private Task BackloadChemicalsAsync() => BatchReportChemicalAsync(backload: true);

    private async Task BatchReportChemicalAsync(bool backload)
    {
        // Focus is reset only when the tab is editable, before the rows are read.
        if (!IsReadOnly)
            await ShellFocusReset.ResetFocusAsync(_overlay);

        var validationError = GetValidationError();
        if (validationError is not null)
        {
            await ShellDialogs.ShowAlert(_loc.Get("inventory.validation_title"), validationError, StringTable.uu());
            return;
        }
        // Blank product rows cannot be picked.
        var products = ProductRows.Where(p => !string.IsNullOrWhiteSpace(p.Product)).ToList();
        // Each option starts with its 1-based position, so every text is unique even for duplicate
        // products, and IndexOf later maps a pick back to the same list. For example, the third
        // product's option begins with 3.
        var options = products.Select((p, i) => $"{i + 1}{StringTable.Bjt()}{p.Product}{StringTable.WU()}{p.Unit}{StringTable.BjU()}{p.Id}{StringTable.Tl()}").ToList();
        if (options.Count == 0)
        {
            await ShellDialogs.ShowAlert(_loc.Get("inventory.validation_title"), _loc.Get("inventory.no_products"), StringTable.uu());
            return;
        }

        var selected = await _picker.PickOptionAsync(
            _loc.Get(backload ? "inventory.backload_select_product" : "inventory.receive_select_product"),
            options,
            _loc.Get(backload ? "common.back" : "common.cancel"));

        // A null or blank result means the picker was dismissed.
        if (string.IsNullOrWhiteSpace(selected))
            return;

        var quantityText = await ShellDialogs.ShowPrompt(
            selected,
            _loc.Get(backload ? "inventory.backload_quantity" : "inventory.receive_quantity"),
            StringTable.uu(),
            StringTable.aub(),
            null,
            -1,
            Microsoft.Maui.Keyboard.Numeric,
            StringTable.fk());

        if (string.IsNullOrWhiteSpace(quantityText))
            return;

        // Zero and negative amounts are rejected, so entering 0 or -5 shows the invalid-number
        // alert.
        var value = ParseNullable(quantityText);
        if (!value.HasValue || value.Value <= 0m)
        {
            await ShellDialogs.ShowAlert(selected, _loc.Get("inventory.invalid_number"), StringTable.uu());
            return;
        }

        // options and products were built from the same list in the same order, so this index
        // selects the picked product.
        var selectedIndex = options.IndexOf(selected);
        if (selectedIndex < 0)
            return;

        var selectedRow = products[selectedIndex];
        // The picked row itself is used while it is still shown. Otherwise the first lookup needs a
        // positive Id plus a matching name. Rows without an Id fall back to name plus unit, compared
        // case-insensitively.
        var match = ProductRows.Contains(selectedRow) ? selectedRow : ProductRows.FirstOrDefault(p =>
            p.Id == selectedRow.Id && p.Id > 0
            && string.Equals(p.Product, selectedRow.Product, StringComparison.OrdinalIgnoreCase))
            ?? ProductRows.FirstOrDefault(p =>
                string.Equals(p.Product, selectedRow.Product, StringComparison.OrdinalIgnoreCase)
                && string.Equals(p.Unit, selectedRow.Unit, StringComparison.OrdinalIgnoreCase));
        // The read-only check comes after the dialogs, so in a read-only report the prompts run
        // but no value changes.
        if (match is null || IsReadOnly)
            return;

        // The amount is added to the existing value, and a blank field counts as 0. For example,
        // Received 10 plus a receipt of 5 becomes 15. These writes raise row change events, which
        // may already recalculate.
        if (backload)
            match.Returned = FormatDecimal(ParseNullable(match.Returned).GetValueOrDefault() + value.Value);
        else
            match.Received = FormatDecimal(ParseNullable(match.Received).GetValueOrDefault() + value.Value);

        // When Final is user input it is adjusted directly: a receipt adds and a backload
        // subtracts, so Final 20 with a backload of 4 becomes 16. In CountByUsed mode the engine
        // computes Final instead.
        if (!CountByUsed)
        {
            var finalDelta = backload ? -value.Value : value.Value;
            match.Final = FormatDecimal(ParseNullable(match.Final).GetValueOrDefault() + finalDelta);
        }

        // Revalidates, pulls every row into the data, recomputes and refreshes the rows and
        // totals.
        await RecalculateAsync();
    }

    [RelayCommand]
    private async Task OpenWellInventoryAsync()
    {
        // Without a well in the session there is nothing to open; the alert is shown only when a
        // Shell exists.
        if (_session.Well is null)
        {
            if (Shell.Current is not null)
                await ShellDialogs.ShowAlert(StringTable.Kn(), StringTable.aXL(), StringTable.uu());
            return;
        }

        await ShellFocusReset.ResetFocusAsync(_overlay);
        var validationError = GetValidationError();
        if (validationError is not null)
        {
            await ShellDialogs.ShowAlert(_loc.Get("inventory.validation_title"), validationError, StringTable.uu());
            return;
        }

        // Writes the current edits into the session report before the well page opens, so the
        // report already holds them.
        if (_session.Report is not null && _inventory is not null)
            ApplyTo(_session.Report);
        // Opens the well edit page for the session's well, on the tab chosen by the initial tab
        // key.
        await _overlay.PushAsync<WellEditPage>(new Dictionary<string, object>
        {
            ["WellId"] = _session.Well!.Id.ToString(),
            ["InitialTabKey"] = StringTable.Kq(),
        });
    }

    private void OnRowPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // One property name is always ignored, and one more is ignored in each CountByUsed mode.
        // The remaining changes trigger a recalculation, and one specific name also asks for the
        // edit to be persisted to the well.
        var propertyName = e.PropertyName;
        if (propertyName == StringTable.ap()
            || CountByUsed && propertyName == StringTable.au()
            || !CountByUsed && propertyName == StringTable.aU())
            return;

        TryScheduleRecalculate(propertyName == StringTable.bF());
    }

    private void OnServicePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only Price, Adjusted and Usage trigger recalculation, so Cost writes from RefreshUi and
        // name or unit relocalization do not. Price edits are also persisted to the well.
        if (e.PropertyName is nameof(ServiceRowVm.Price) or nameof(ServiceRowVm.Adjusted) or nameof(ServiceRowVm.Usage))
            TryScheduleRecalculate(e.PropertyName == nameof(ServiceRowVm.Price));
    }

    private void TryScheduleRecalculate(bool persistToWell)
    {
        // Invalid text makes this return silently; an alert is shown only on an explicit
        // recalculation or batch action.
        if (_suppressRecalc || IsReadOnly)
            return;
        if (_inventory is null)
            return;
        if (GetValidationError() is not null)
            return;

        // The flag covers the whole pass, and the finally block clears it even if the engine
        // throws.
        _suppressRecalc = true;
        try
        {
            PullUi(_inventory);
            InventoryCostEngine.Recalculate(_inventory, _previousTotal);
            // Editable columns are not overwritten, so text the user is typing stays; only Cost
            // and the computed one of Used and Final are written.
            RefreshUi(_inventory, refreshEditableColumns: false);
            if (persistToWell && _well is not null)
            {
                // The template is first normalized against the inventory, then the day's edits are
                // pushed into it for the report date.
                _well.InventoryTemplate = InventoryCatalogSync.NormalizeTemplate(_well.InventoryTemplate, _inventory);
                InventoryCatalogSync.PushDailyEditsToCatalog(_well.InventoryTemplate, _inventory, _reportDate);
            }
        }
        finally
        {
            _suppressRecalc = false;
        }
    }

    private void RefreshUi(InventoryReportData inv, bool refreshEditableColumns = true)
    {
        // Restores the earlier value instead of clearing it, because TryScheduleRecalculate calls
        // this while its own suppression must last until its finally block.
        var previousSuppress = _suppressRecalc;
        _suppressRecalc = true;
        try
        {
            foreach (var (row, index) in _productBindings)
            {
                // Uses the stored data index, so the current sort order of ProductRows does not
                // matter.
                var src = inv.Products[index];
                ApplyProductRow(row, src, inv.CountByUsed, refreshEditableColumns);
            }

            // Packages, services and engineering rows are matched to the data by position; each
            // loop stops at the shorter of the two counts.
            for (var i = 0; i < PackageRows.Count && i < inv.Packages.Count; i++)
            {
                ApplyProductRow(PackageRows[i], inv.Packages[i], inv.CountByUsed, refreshEditableColumns);
            }

            for (var i = 0; i < ServiceRows.Count && i < inv.Services.Count; i++)
            {
                ServiceRows[i].Cost = FormatDecimal(inv.Services[i].Cost);
            }

            for (var i = 0; i < EngineeringRows.Count && i < inv.Engineering.Count; i++)
            {
                EngineeringRows[i].Cost = FormatDecimal(inv.Engineering[i].Cost);
            }
        }
        finally
        {
            _suppressRecalc = previousSuppress;
        }

        // Runs outside the suppressed block because it sets view model properties, not row
        // properties.
        UpdateTotalsDisplay(inv);
    }

    private static void ApplyProductRow(InventoryProductRowVm row, ProductInventoryRow src, bool countByUsed, bool refreshEditableColumns)
    {
        // Cost is always written. In CountByUsed mode Final is computed and always refreshed,
        // while Used is written only on a full refresh, and the other mode is the reverse. With
        // countByUsed true and refreshEditableColumns false, Cost and Final are written and Used
        // stays as typed.
        row.Cost = FormatDecimal(src.Cost);
        if (refreshEditableColumns || countByUsed)
            row.Final = FormatDecimal(src.Final);
        if (refreshEditableColumns || !countByUsed)
            row.Used = FormatDecimal(src.Used);
    }

    private void ApplyInventoryToUi(InventoryReportData inv)
    {
        LoadProductRows(inv);
        CountByUsed = inv.CountByUsed;
        LoadPackageRows(inv);
        LoadServiceRows(inv);
        UpdateTotalsDisplay(inv);
    }

    /// <summary>
    /// Rebinds to another inventory and rebuilds all rows; unlike Load, it does not sync with the
    /// catalog or change the allowed list, well or report date.
    /// </summary>
    public void RefreshFromInventory(InventoryReportData inv)
    {
        _inventory = inv;
        _previousTotal = inv.Totals.PreviousTotal;
        InventoryCostEngine.Recalculate(inv, _previousTotal);
        ApplyInventoryToUi(inv);
    }

    private void LoadProductRows(InventoryReportData inv)
    {
        ProductRows.Clear();
        _productBindings.Clear();
        for (var i = 0; i < inv.Products.Count; i++)
        {
            var src = inv.Products[i];
            // Skips blank products but still advances i, so bindings keep the original positions:
            // for Products A, blank, B the bindings are (A,0) and (B,2), with row numbers 1 and 2.
            if (string.IsNullOrWhiteSpace(src.Product))
                continue;
            // A product is kept if its positive Id matches, or if its trimmed name and unit both
            // match, ignoring case.
            if (_allowedInventory is not null && !_allowedInventory.Any(p =>
                    (p.Id > 0 && p.Id == src.Id)
                    || (string.Equals(p.Product.Trim(), src.Product.Trim(), StringComparison.OrdinalIgnoreCase)
                        && string.Equals(p.Unit.Trim(), src.Unit.Trim(), StringComparison.OrdinalIgnoreCase))))
                continue;
            // RowNumber counts only the shown rows and is the default sort key.
            var row = new InventoryProductRowVm
            {
                Id = src.Id,
                RowNumber = _productBindings.Count + 1,
                Product = src.Product,
                Unit = src.Unit,
                Price = FormatDecimal(src.Price),
                Initial = FormatDecimal(src.Initial),
                Received = FormatDecimal(src.Received),
                Returned = FormatDecimal(src.Returned),
                Adjusted = FormatDecimal(src.Adjusted),
                Used = FormatDecimal(src.Used),
                Final = FormatDecimal(src.Final),
                Cost = FormatDecimal(src.Cost),
            };
            row.PropertyChanged += OnRowPropertyChanged;
            _productBindings.Add((row, i));
        }

        // Reapplies the current sort, so a reload keeps the chosen column and direction.
        SortProductRows();
    }

    [RelayCommand]
    private async Task SortProductsAsync(string propertyName)
    {
        await ShellFocusReset.ResetFocusAsync(_overlay);
        // Choosing the same column again flips the direction, and a new column starts ascending:
        // Product chosen twice sorts ascending, then descending.
        _sortDescending = _sortProperty == propertyName && !_sortDescending;
        _sortProperty = propertyName;
        SortProductRows();
    }

    private void SortProductRows()
    {
        IEnumerable<InventoryProductRowVm> query = _productBindings.Select(binding => binding.Row);
        // Only Product has its own ordering, trimmed and culture-insensitive to case with
        // RowNumber as the tie-breaker; any other key, including null, orders by RowNumber.
        query = _sortProperty switch
        {
            _ when _sortProperty == nameof(InventoryProductRowVm.Product) => _sortDescending
                ? query.OrderByDescending(r => r.Product.Trim(), StringComparer.CurrentCultureIgnoreCase).ThenBy(r => r.RowNumber)
                : query.OrderBy(r => r.Product.Trim(), StringComparer.CurrentCultureIgnoreCase).ThenBy(r => r.RowNumber),
            _ => _sortDescending
                ? query.OrderByDescending(r => r.RowNumber)
                : query.OrderBy(r => r.RowNumber),
        };
        var sorted = query.ToList();
        // Rebuilds the collection by clearing and re-adding, so bound views receive a reset
        // followed by one add per row.
        ProductRows.Clear();
        foreach (var row in sorted)
            ProductRows.Add(row);
    }

    private void LoadPackageRows(InventoryReportData inv)
    {
        PackageRows.Clear();
        foreach (var p in inv.Packages)
        {
            var row = new InventoryProductRowVm
            {
                Id = p.Id > 0 ? p.Id : PackageRows.Count + 1,
                Reference = p.ReferenceId?.ToString() ?? StringTable.fk(),
                Product = p.Product,
                Unit = p.Unit,
                Price = FormatDecimal(p.Price),
                Initial = FormatDecimal(p.Initial),
                Received = FormatDecimal(p.Received),
                Returned = FormatDecimal(p.Returned),
                Adjusted = FormatDecimal(p.Adjusted),
                Used = FormatDecimal(p.Used),
                Final = FormatDecimal(p.Final),
                Cost = FormatDecimal(p.Cost),
            };
            row.PropertyChanged += OnRowPropertyChanged;
            // Package rows stay in data order, because PullPackageRows and RefreshUi match them to
            // the data by position.
            PackageRows.Add(row);
        }
    }

    private void LoadServiceRows(InventoryReportData inv)
    {
        ServiceRows.Clear();
        foreach (var s in inv.Services)
        {
            // NameKey and UnitKey keep the raw data values that RelocalizeServiceRows translates
            // again later.
            ServiceRows.Add(new ServiceRowVm
            {
                NameKey = s.Name,
                UnitKey = s.Unit,
                Name = InventoryTabLocalization.ServiceName(_loc, s.Name),
                Unit = InventoryTabLocalization.Unit(_loc, s.Unit),
                Price = FormatDecimal(s.Price),
                Adjusted = FormatDecimal(s.Adjusted),
                Usage = FormatDecimal(s.Usage),
                Cost = FormatDecimal(s.Cost),
            });
        }

        EngineeringRows.Clear();
        foreach (var e in inv.Engineering)
        {
            EngineeringRows.Add(new ServiceRowVm
            {
                NameKey = e.Name,
                UnitKey = e.Unit,
                Name = InventoryTabLocalization.ServiceName(_loc, e.Name),
                Unit = InventoryTabLocalization.Unit(_loc, e.Unit),
                Price = FormatDecimal(e.Price),
                Adjusted = FormatDecimal(e.Adjusted),
                Usage = FormatDecimal(e.Usage),
                Cost = FormatDecimal(e.Cost),
            });
        }

        // Handlers are attached only after both lists are built, once for each service and
        // engineering row.
        foreach (var row in ServiceRows.Concat(EngineeringRows))
            row.PropertyChanged += OnServicePropertyChanged;
    }

    private void UpdateTotalsDisplay(InventoryReportData inv)
    {
        var t = inv.Totals;
        DailyTotal = FormatDecimal(t.DailyTotal);
        CumulativeTotal = FormatDecimal(t.CumulativeTotal);
        Subtotal = FormatDecimal(t.Subtotal);
        Tax = FormatDecimal(t.Tax);

        // Both texts are built from the totals through the localization helpers and are rebuilt on
        // each language or display-setting change.
        InsightText = InventoryTabLocalization.FormatInsight(_loc, t);
        CostSummary = InventoryTabLocalization.FormatCostSummary(_loc, t);
    }

    /// <summary>
    /// Only user-editable fields are parsed back into the data; Cost is never written, because the
    /// engine recomputes it.
    /// </summary>
    private void PullUi(InventoryReportData inv)
    {
        PullProductRows(inv);
        PullPackageRows(inv);
        PullServiceRows(ServiceRows, inv.Services);
        PullServiceRows(EngineeringRows, inv.Engineering);
    }

    private void PullProductRows(InventoryReportData inv)
    {
        foreach (var (row, index) in _productBindings)
        {
            var dest = inv.Products[index];
            dest.Price = ParseNullable(row.Price);
            dest.Initial = ParseNullable(row.Initial);
            dest.Received = ParseNullable(row.Received);
            dest.Returned = ParseNullable(row.Returned);
            dest.Adjusted = ParseNullable(row.Adjusted);
            // Only the user-input column of Used and Final is read back; the other is left for the
            // engine to compute.
            if (inv.CountByUsed)
                dest.Used = ParseNullable(row.Used);
            else
                dest.Final = ParseNullable(row.Final);
        }
    }

    private static void PullPackageRows(InventoryReportData inv, ObservableCollection<InventoryProductRowVm> rows)
    {
        // Rows and packages are paired by position, up to the shorter count.
        for (var i = 0; i < inv.Packages.Count && i < rows.Count; i++)
        {
            var row = rows[i];
            var dest = inv.Packages[i];
            dest.Price = ParseNullable(row.Price);
            dest.Initial = ParseNullable(row.Initial);
            dest.Received = ParseNullable(row.Received);
            dest.Returned = ParseNullable(row.Returned);
            dest.Adjusted = ParseNullable(row.Adjusted);
            if (inv.CountByUsed)
                dest.Used = ParseNullable(row.Used);
            else
                dest.Final = ParseNullable(row.Final);
        }
    }

    private void PullPackageRows(InventoryReportData inv)
    {
        PullPackageRows(inv, PackageRows);
    }

    /// <summary>
    /// Name, Unit and Cost are not written back; only Price, Adjusted and Usage are parsed.
    /// </summary>
    private static void PullServiceRows(ObservableCollection<ServiceRowVm> rows, List<ServiceRow> dest)
    {
        for (var i = 0; i < dest.Count && i < rows.Count; i++)
        {
            var row = rows[i];
            var d = dest[i];
            d.Price = ParseNullable(row.Price);
            d.Adjusted = ParseNullable(row.Adjusted);
            d.Usage = ParseNullable(row.Usage);
        }
    }

    public void SetReadOnly(bool readOnly)
    {
        IsReadOnly = readOnly;
    }

    /// <summary>
    /// Blank fields are allowed. The first field whose text does not parse returns its label plus a
    /// suffix, so Price "abc" on a product row reports that row's price label, and null means every
    /// field parsed.
    /// </summary>
    public string? GetValidationError()
    {
        foreach (var (label, raw) in EnumerateDecimalFields())
        {
            if (string.IsNullOrWhiteSpace(raw))
                continue;
            if (ParseNullable(raw) is null)
                return label + StringTable.rn();
        }

        return null;
    }

    /// <summary>
    /// Enumerated lazily, so GetValidationError stops at the first bad field. Only the user-input
    /// one of Final and Used is checked for each product or package row.
    /// </summary>
    private IEnumerable<(string Label, string Raw)> EnumerateDecimalFields()
    {
        foreach (var row in ProductRows.Concat(PackageRows))
        {
            yield return (row.Product + StringTable.Bju(), row.Price);
            yield return (row.Product + StringTable.BjV(), row.Initial);
            yield return (row.Product + StringTable.Bjv(), row.Received);
            yield return (row.Product + StringTable.BjW(), row.Returned);
            yield return (row.Product + StringTable.Bjw(), row.Adjusted);
            if (!CountByUsed)
                yield return (row.Product + StringTable.BjX(), row.Final);
            else
                yield return (row.Product + StringTable.Bjx(), row.Used);
        }

        foreach (var row in ServiceRows.Concat(EngineeringRows))
        {
            yield return (row.Name + StringTable.Bju(), row.Price);
            yield return (row.Name + StringTable.Bjw(), row.Adjusted);
            yield return (row.Name + StringTable.BjY(), row.Usage);
        }
    }

    /// <summary>
    /// A null value gives the same default text that the string properties start with.
    /// </summary>
    private static string FormatDecimal(decimal? value) =>
        value?.ToString(StringTable.rO()) ?? StringTable.fk();

    /// <summary>
    /// Unparsable text yields null, which GetValidationError reports and PullUi stores as an empty
    /// value.
    /// </summary>
    private static decimal? ParseNullable(string? raw) =>
        DecimalText.Parse(raw);

    /// <summary>
    /// Language changes only need service names, units and totals text rebuilt, and
    /// RefreshLocalization does both.
    /// </summary>
    private void OnLanguageChanged(object? sender, EventArgs e)
    {
        RefreshLocalization();
    }

    /// <summary>
    /// Display setting changes rebuild the same localized texts as a language change.
    /// </summary>
    private void OnReportDisplaySettingsChanged(object? sender, EventArgs e)
    {
        RefreshLocalization();
    }
}
