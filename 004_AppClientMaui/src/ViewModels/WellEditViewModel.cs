/*
 * Edits one well's header fields, mud-company details, logos and per-well inventory catalog inside
 * an overlay, then writes them back to the well repository and queues a sync. Loading starts when
 * WellIdText is set, by the shell query or by LoadFromOverlayAsync. LoadAsync copies the well into
 * the bindable properties, builds the working inventory from the session's or the stored template,
 * and BindInventoryFromData fills the row collections. Edits stay in properties and rows until
 * PersistAsync validates the numbers, ApplyTo copies them onto the same Well object and
 * BuildInventoryData rebuilds its template. Save and Cancel set a flag so the closing hooks skip
 * saving; any other close persists.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Data;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Data;
using System.Text.Json;
using App.Core.Sync;
using App.Infrastructure.Sync;

namespace App.Client.Maui.ViewModels;

[QueryProperty(nameof(WellIdText), "wellId")]
public partial class WellEditViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IFolderPickerService _folderPicker;
    private readonly IShellOverlayService _overlay;
    private readonly ActiveReportSession _session;
    /// <summary>
    /// The well being edited. It stays null until LoadAsync finds one, and while null, PersistAsync
    /// returns false and logo changes are ignored.
    /// </summary>
    private Well? _well;
    /// <summary>
    /// Working inventory. Between loads and saves its PriceApplyMode still holds the mode last
    /// loaded or saved, which BuildInventoryData compares against the edited mode.
    /// </summary>
    private WellInventoryData _inventory = WellInventoryData.CreateDefault();
    /// <summary>
    /// Highest product id seen in the template and in every report of this well, so new rows never
    /// reuse an id that a report already holds.
    /// </summary>
    private int _lastProductId;
    private int _lastPackageId;
    /// <summary>
    /// Set by Save and Cancel so the closing hooks neither save a second time nor save edits the
    /// user cancelled.
    /// </summary>
    private bool _discardOnClose;
    private readonly ISyncService _sync;

    /// <summary>
    /// Tab names that SelectTab and the "tab" query value switch between.
    /// </summary>
    public ObservableCollection<string> Tabs { get; }

    [ObservableProperty] private string _wellIdText = "";
    [ObservableProperty] private string _selectedTab = "Well";
    [ObservableProperty] private string _name = "";
    [ObservableProperty] private string _rig = "";
    [ObservableProperty] private string _operator = "";
    [ObservableProperty] private string _reportFor = "";
    [ObservableProperty] private string _fieldBlock = "";  // Field / Block
    [ObservableProperty] private string _spudDate = "";
    [ObservableProperty] private string _contractor = "";
    [ObservableProperty] private string _contractorReportFor = "";
    [ObservableProperty] private string _sectionTownship = "";
    [ObservableProperty] private string _countyArea = "";
    [ObservableProperty] private string _stateProvince = "";
    [ObservableProperty] private string _country = "";
    [ObservableProperty] private string _outputDirectory = "";
    [ObservableProperty] private string _reportKind = "DMR";
    [ObservableProperty] private string _mudCompanyName = "";
    [ObservableProperty] private string _mudCompanyAddress = "";
    [ObservableProperty] private string _mudCompanyPhone = "";
    [ObservableProperty] private string _mudCompanyEmail = "";
    [ObservableProperty] private string _mudCompanyStockPoint = "";
    [ObservableProperty] private bool _useMudCompanyLogoOnExport = true;
    [ObservableProperty] private bool _useOperatorLogoOnExport = true;
    [ObservableProperty] private ImageSource? _mudLogoImage;
    [ObservableProperty] private ImageSource? _operatorLogoImage;
    [ObservableProperty] private string _mudLogoLabel = "No logo";
    [ObservableProperty] private string _operatorLogoLabel = "No logo";
    [ObservableProperty] private string _statusMessage = "";

    // Per-well company catalog.
    [ObservableProperty] private bool _includePackages = true;
    [ObservableProperty] private bool _includeServices = true;
    [ObservableProperty] private bool _includeEngineering = true;
    [ObservableProperty] private bool _countByUsed = true;     // false = count by final
    [ObservableProperty] private string _bulkTankSetupFeeText = "";
    [ObservableProperty] private string _taxRateText = "";
    [ObservableProperty] private string _startingMudVolText = "";
    [ObservableProperty] private string _priceApplyMode = "all";

    // The date the new prices take effect. Drives the "From date" option's own calendar.
    [ObservableProperty] private DateTime _priceApplyFromDate = DateTime.Today;

    /// <summary>Mirrors ShowToolTips in Settings. Drives tooltip visibility on the Inventory tab.</summary>
    [ObservableProperty] private bool _showToolTips = true;

    /// <summary>
    /// Current row in each catalog list; the add, remove and move commands read and update these.
    /// </summary>
    [ObservableProperty] private InventoryProductRow? _selectedProduct;
    [ObservableProperty] private InventoryPackageRow? _selectedPackage;
    [ObservableProperty] private InventoryServiceRow? _selectedService;
    [ObservableProperty] private InventoryServiceRow? _selectedEngineering;

    /// <summary>Groups offered by the inventory editor's dropdown: the standard classes plus any group already in use.</summary>
    public ObservableCollection<string> ProductGroupOptions { get; } = new(ChemicalProductClasses.All);

    /// <summary>Units offered by the inventory editor's dropdown: the standard set plus any unit already in use.</summary>
    public ObservableCollection<string> ProductUnitOptions { get; } = new(ProductUnitCatalog.All);

    /// <summary>Fires once for each product the editor adds, after it has been put in its list.</summary>
    public event Action<InventoryProductRow>? InventoryProductAdded;

    /// <summary>
    /// Editable row copies of the catalog; they are turned back into entities only by
    /// BuildInventoryData on save.
    /// </summary>
    public ObservableCollection<InventoryProductRow> InventoryProducts { get; } = new();
    public ObservableCollection<InventoryPackageRow> Packages { get; } = new();
    public ObservableCollection<InventoryServiceRow> Services { get; } = new();
    public ObservableCollection<InventoryServiceRow> Engineering { get; } = new();

    /// <summary>True when the count radio reads "Counted on final report".</summary>
    public bool CountByFinal
    {
        get => !CountByUsed;
        // Only a true value is acted on, because unchecking this radio happens when the paired
        // radio sets CountByUsed to true.
        set { if (value) CountByUsed = false; }
    }

    public WellEditViewModel(IWellRepository wells, IReportRepository reports, IFolderPickerService folderPicker,
        IShellOverlayService overlay, ActiveReportSession session, IAppSettingsStore settings, ISyncService sync)
    {
        _wells = wells;
        _reports = reports;
        _folderPicker = folderPicker;
        _overlay = overlay;
        _session = session;
        _sync = sync;
        // Read once here, so a Settings change reaches an editor only when it is created again.
        ShowToolTips = settings.Load().ShowToolTips;
        Tabs = new ObservableCollection<string>
        {
            "Well",
            "Inventory",
            "Mud co.",
            "Logos"
        };
    }

    /// <summary>
    /// Takes "wellId" and "tab" from the overlay query; a missing or empty tab keeps the current
    /// one. It loads only when a well id is present.
    /// </summary>
    public async Task LoadFromOverlayAsync(IDictionary<string, object>? query = null)
    {
        if (query is not null)
        {
            if (query.TryGetValue("wellId", out var id))
                WellIdText = id?.ToString() ?? "";

            if (query.TryGetValue("tab", out var tab))
            {
                var t = tab?.ToString();
                if (!string.IsNullOrEmpty(t))
                    SelectedTab = t;
            }
        }

        if (!string.IsNullOrWhiteSpace(WellIdText))
            await LoadAsync();
    }

    /// <summary>
    /// Ignores blank arguments so a command without a parameter does not clear the tab.
    /// </summary>
    [RelayCommand]
    private void SelectTab(object? parameter)
    {
        var tab = CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(tab))
            SelectedTab = tab;
    }

    [RelayCommand]
    private void SetReportKind(object? parameter)
    {
        var kind = CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(kind))
            ReportKind = WellReportKind.Normalize(kind);
    }

    public string ReportKindPreview => WellReportKind.HeaderTitle(ReportKind);

    /// <summary>
    /// The load task is discarded, so a failure inside LoadAsync is not seen here.
    /// </summary>
    partial void OnWellIdTextChanged(string value) => _ = LoadAsync();

    partial void OnReportKindChanged(string value) => OnPropertyChanged(nameof(ReportKindPreview));

    partial void OnCountByUsedChanged(bool value) => OnPropertyChanged(nameof(CountByFinal));

    private async Task LoadAsync()
    {
        // An unparsable id or an unknown well leaves every property as it was.
        if (!Guid.TryParse(WellIdText, out var id))
            return;

        _well = await _wells.GetAsync(id);
        if (_well is null)
            return;

        Name = _well.Name;
        Rig = _well.Rig ?? "";
        Operator = _well.Operator ?? "";
        ReportFor = _well.ReportFor ?? "";
        FieldBlock = _well.FieldBlock ?? "";
        // Shown as month/day/year; ParseDate reads it back on save.
        SpudDate = _well.SpudDate?.ToString("M/d/yyyy") ?? "";
        Contractor = _well.Contractor ?? "";
        ContractorReportFor = _well.ContractorReportFor ?? "";
        SectionTownship = _well.SectionTownship ?? "";
        CountyArea = _well.CountyArea ?? "";
        StateProvince = _well.StateProvince ?? "";
        Country = _well.Country ?? "";
        OutputDirectory = _well.OutputDirectory ?? "";
        ReportKind = WellReportKind.Normalize(_well.ReportKind);
        MudCompanyName = _well.MudCompanyName ?? "";
        MudCompanyAddress = _well.MudCompanyAddress ?? "";
        MudCompanyPhone = _well.MudCompanyPhone ?? "";
        MudCompanyEmail = _well.MudCompanyEmail ?? "";
        MudCompanyStockPoint = _well.MudCompanyStockPoint ?? "";
        UseMudCompanyLogoOnExport = _well.UseMudCompanyLogoOnExport;
        UseOperatorLogoOnExport = _well.UseOperatorLogoOnExport;

        // Logo paths are read straight from the entity; the true/false argument selects the
        // mud-company or the operator preview.
        RefreshLogoPreview(_well.MudCompanyLogoPath, true);
        RefreshLogoPreview(_well.RigOperatorLogoPath, false);

        // Uses the open report's inventory only when the session holds this same well. It falls
        // back to the report with the highest ReportNumber when there is none or it has no
        // products.
        var useReportInventory = _session.Well?.Id == id ? _session.Report?.Inventory : null;
        var reportsEarly = await _reports.ListFullByWellAsync(id);
        if (useReportInventory is null || useReportInventory.Products.Count == 0)
            useReportInventory = reportsEarly.OrderByDescending(r => r.ReportNumber).FirstOrDefault()?.Inventory;
        // When the session holds this well, its template wins over the stored one. The JSON
        // serialize-and-deserialize round trip builds a separate object graph, so edits made here
        // do not change the session's copy.
        var sessionTemplate = _session.Well?.Id == id ? _session.Well.InventoryTemplate : null;
        _inventory = InventoryCatalogSync.NormalizeTemplate(
            sessionTemplate is not null
                ? JsonSerializer.Deserialize<WellInventoryData>(JsonSerializer.Serialize(sessionTemplate))
                : _well.InventoryTemplate,
            useReportInventory);
        // Takes the maximum over template products and all reports' products, or 0 when there are
        // none. Example: template ids 3 and 7 plus a report id 9 give 9, so the next product gets
        // 10.
        _lastProductId = _inventory.Products.Select(p => p.Id)
            .Concat(reportsEarly.SelectMany(r => r.Inventory?.Products ?? new()).Select(p => p.Id))
            .DefaultIfEmpty(0).Max();
        // Report packages contribute their ReferenceId, and a null counts as 0.
        _lastPackageId = _inventory.Packages.Select(p => p.Id)
            .Concat(reportsEarly.SelectMany(r => r.Inventory?.Packages ?? new()).Select(p => p.ReferenceId ?? 0))
            .DefaultIfEmpty(0).Max();

        BindInventoryFromData();
    }

    private void BindInventoryFromData()
    {
        IncludePackages = _inventory.IncludePackages;
        IncludeServices = _inventory.IncludeServices;
        IncludeEngineering = _inventory.IncludeEngineering;
        CountByUsed = _inventory.CountByUsed;
        BulkTankSetupFeeText = F(_inventory.BulkTankSetupFee);
        TaxRateText = F(_inventory.TaxRatePercent);
        StartingMudVolText = F(_inventory.StartingMudVolBbl);
        PriceApplyMode = _inventory.PriceApplyMode;
        // A missing date shows today on the calendar.
        PriceApplyFromDate = _inventory.PriceApplyFromDate?.ToDateTime(TimeOnly.MinValue) ?? DateTime.Today;

        InventoryProducts.Clear();
        foreach (var p in _inventory.Products)
            InventoryProducts.Add(InventoryProductRow.From(p));
        // Row numbers are set by position, so they are reassigned after every fill, insert, move
        // or remove.
        RenumberProducts();

        Packages.Clear();
        foreach (var p in _inventory.Packages)
            Packages.Add(InventoryPackageRow.From(p));

        Services.Clear();
        foreach (var s in _inventory.Services)
            Services.Add(InventoryServiceRow.From(s));

        Engineering.Clear();
        foreach (var e in _inventory.Engineering)
            Engineering.Add(InventoryServiceRow.From(e));

        // Rebuilt after the lists are filled so each group and unit already in use appears in its
        // dropdown.
        RefreshGroupOptions();
        RefreshUnitOptions();
    }

    /// <summary>
    /// Rebuilds the product Group dropdown from the standard classes plus any group already on a product.
    /// </summary>
    private void RefreshGroupOptions()
    {
        OptionList.Replace(ProductGroupOptions,
            ChemicalProductClasses.OptionsWith(InventoryProducts.Select(p => p.Group)));
    }

    /// <summary>
    /// Rebuilds the Unit dropdown from the standard units plus any unit already on a product, package, or service.
    /// </summary>
    private void RefreshUnitOptions()
    {
        OptionList.Replace(ProductUnitOptions,
            ProductUnitCatalog.OptionsWith(InventoryProducts.Select(p => p.Unit)
                .Concat(Packages.Select(p => p.Unit))
                .Concat(Services.Select(s => s.Unit))
                .Concat(Engineering.Select(s => s.Unit))));
    }

    [RelayCommand]
    private async Task PickOutputFolderAsync()
    {
        // The folder is kept only if the validator returns a non-blank path; a cancelled or
        // rejected pick leaves OutputDirectory unchanged.
        var picked = await ExportPathHelper.ValidatePickedFolderAsync(await _folderPicker.PickFolderAsync());
        if (!string.IsNullOrWhiteSpace(picked))
            OutputDirectory = picked;
    }

    [RelayCommand]
    private async Task PickMudLogoAsync() => await PickLogoAsync(mudCompany: true);

    [RelayCommand]
    private async Task PickOperatorLogoAsync() => await PickLogoAsync(mudCompany: false);

    /// <summary>
    /// Clearing sets the path to null on the well at once; it is stored with the next persist.
    /// </summary>
    [RelayCommand]
    private void ClearMudLogo() => SetLogoPath(null, mudCompany: true);

    [RelayCommand]
    private void ClearOperatorLogo() => SetLogoPath(null, mudCompany: false);

    [RelayCommand]
    private void AddInventoryProduct()
    {
        // Insert directly under the selected row, or at the end when nothing is selected.
        var at = SelectedProduct is null ? -1 : InventoryProducts.IndexOf(SelectedProduct);

        // New rows start visible with unit "sack" and an id one past any id known so far.
        var row = new InventoryProductRow { Id = NextProductId(), Display = true, Unit = "sack" };
        var index = at >= 0 ? at + 1 : InventoryProducts.Count;
        InventoryProducts.Insert(index, row);
        RenumberProducts();
        SelectedProduct = row;

        // Raised last, so handlers see the row already in the list, numbered and selected.
        InventoryProductAdded?.Invoke(row);
    }

    [RelayCommand]
    private void SelectInventoryProduct(object? parameter)
    {
        if (parameter is InventoryProductRow product && InventoryProducts.Contains(product))
            SelectedProduct = ReferenceEquals(SelectedProduct, product) ? null : product;
    }

    [RelayCommand]
    private void RemoveInventoryProduct(object? parameter)
    {
        // Removes the parameter row if given, else the selected row, else the last row, then
        // renumbers the rest.
        RemoveRow(InventoryProducts, () => SelectedProduct, v => SelectedProduct = v, CommandArg.Of<InventoryProductRow>(parameter));
        RenumberProducts();
    }

    [RelayCommand]
    private void MoveInventoryProductUp()
    {
        // With no selection the last row moves; at the top of the list nothing happens.
        MoveRow(InventoryProducts, SelectedProduct ?? InventoryProducts.LastOrDefault(), -1);
        RenumberProducts();
    }

    [RelayCommand]
    private void MoveInventoryProductDown()
    {
        MoveRow(InventoryProducts, SelectedProduct ?? InventoryProducts.LastOrDefault(), 1);
        RenumberProducts();
    }

    [RelayCommand]
    private void AddPackage()
    {
        // Package ids continue from the highest package id or ReferenceId found at load.
        var row = new InventoryPackageRow { Id = ++_lastPackageId };
        Packages.Add(row);
        SelectedPackage = row;
    }

    [RelayCommand]
    private void RemovePackage(object? parameter) =>
        RemoveRow(Packages, () => SelectedPackage, v => SelectedPackage = v, CommandArg.Of<InventoryPackageRow>(parameter));

    [RelayCommand]
    private void AddService()
    {
        // Service and engineering rows have no id to assign.
        var row = new InventoryServiceRow();
        Services.Add(row);
        SelectedService = row;
    }

    [RelayCommand]
    private void RemoveService(object? parameter) =>
        RemoveRow(Services, () => SelectedService, v => SelectedService = v, CommandArg.Of<InventoryServiceRow>(parameter));

    [RelayCommand]
    private void AddEngineering()
    {
        var row = new InventoryServiceRow();
        Engineering.Add(row);
        SelectedEngineering = row;
    }

    [RelayCommand]
    private void RemoveEngineering(object? parameter) =>
        RemoveRow(Engineering, () => SelectedEngineering, v => SelectedEngineering = v, CommandArg.Of<InventoryServiceRow>(parameter));

    [RelayCommand]
    private async Task ApplyAsync()
    {
        if (!await PersistAsync())
            return;
        // Apply saves but keeps the overlay open.
        StatusMessage = $"Applied changes to {_well?.Name}";
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        if (!await PersistAsync())
            return;

        // Set after a successful save so the close that follows does not persist again.
        _discardOnClose = true;
        await _overlay.PopAsync();
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        // Cancel skips saving, but any logo change made in this session is already on the
        // in-memory Well object.
        _discardOnClose = true;
        await _overlay.PopAsync();
    }

    public void OnOverlayClosing()
    {
    }

    public async Task OnOverlayClosingAsync()
    {
        // A close not started by Save or Cancel saves the edits; a failed validation here shows
        // its alert and saves nothing.
        if (_discardOnClose)
            return;
        await PersistAsync();
    }

    public async Task<bool> TryCloseAsync()
    {
        if (_discardOnClose)
            return true;
        // Returns false when saving fails, for example on a bad number.
        return await PersistAsync();
    }

    /// <summary>Persists the edited well fields and inventory catalog.</summary>
    private async Task<bool> PersistAsync()
    {
        if (_well is null)
            return false;

        // Awaited before any property is read, so whatever it commits is included in validation
        // and the save.
        await BindingCommitHelper.CommitAsync(_overlay);

        foreach (var (label, text) in InventoryNumbers())
        {
            // Blank fields are allowed and are saved as null, except the tax rate, which becomes
            // 0.
            if (string.IsNullOrWhiteSpace(text))
                continue;
            // The first field that fails stops the save, sets StatusMessage and shows an alert;
            // nothing is written.
            if (DecimalText.Parse(text) is null)
            {
                StatusMessage = $"{label}: enter a valid number.";
                await ShellUi.AlertAsync("Inventory", StatusMessage, "OK");
                return false;
            }
        }

        // Order matters: fields go onto the entity, the entity is saved locally, then an upsert is
        // queued and a sync cycle started. The session's refresh callback runs last, only if one
        // is set.
        ApplyTo(_well);
        await _wells.SaveAsync(_well);
        await _sync.QueueWellUpsertSyncAsync(_well);
        _sync.RunSyncCycleAsync(); // fire-and-forget
        if (_session.RefreshAfterWellCatalogChangeAsync is not null)
            await _session.RefreshAfterWellCatalogChangeAsync();

        return true;
    }

    /// <summary>Every number typed on the Inventory tab, paired with a label, for pre-save validation.</summary>
    private IEnumerable<(string Label, string? Text)> InventoryNumbers()
    {
        // Labels name the field in the message; product, package and service labels begin with the
        // row's own name.
        yield return ("Tax rate", TaxRateText);
        yield return ("Bulk tank setup fee", BulkTankSetupFeeText);
        yield return ("Starting mud volume", StartingMudVolText);
        foreach (var product in InventoryProducts)
        {
            yield return ($"{product.Product} price", product.PriceText);
            yield return ($"{product.Product} opening stock", product.InitialText);
            yield return ($"{product.Product} specific gravity", product.SpecificGravityText);
        }

        foreach (var package in Packages)
        {
            yield return ($"{package.Package} price", package.PriceText);
            yield return ($"{package.Package} opening stock", package.InitialText);
        }

        foreach (var service in Services.Concat(Engineering))
            yield return ($"{service.Name} price", service.PriceText);
    }

    private async Task PickLogoAsync(bool mudCompany)
    {
        try
        {
            // The file base name comes from the current Name text plus a suffix that keeps the two
            // logos apart.
            var baseName = mudCompany
                ? (Name + "-mudco")
                : (Name + "-operator");
            var savedPath = await LogoPicker.PickAndSaveAsync(baseName);
            // A null path means no file was chosen, so the current logo stays.
            if (savedPath is null)
                return;

            SetLogoPath(savedPath, mudCompany);
        }
        catch (Exception ex)
        {
            // A failure only shows in the status text; the well's logo path is unchanged.
            StatusMessage = $"Logo pick failed: {ex.Message}";
        }
    }

    private void SetLogoPath(string? path, bool mudCompany)
    {
        // Logo paths are written directly onto the Well object, not through properties, and
        // ApplyTo leaves them alone; the next persist saves that same object.
        if (_well is null) return;

        if (mudCompany)
            _well.MudCompanyLogoPath = path;
        else
            _well.RigOperatorLogoPath = path;

        RefreshLogoPreview(path, mudCompany);
    }

    private void RefreshLogoPreview(string? path, bool mudCompany)
    {
        // A path whose file is gone shows "No logo", but the stored path itself is kept.
        var exists = !string.IsNullOrWhiteSpace(path) && File.Exists(path);
        var image = exists ? ImageSource.FromFile(path!) : null;
        var label = exists ? Path.GetFileName(path!) : "No logo";

        if (mudCompany)
        {
            MudLogoImage = image;
            MudLogoLabel = label;
        }
        else
        {
            OperatorLogoImage = image;
            OperatorLogoLabel = label;
        }
    }

    private void RenumberProducts()
    {
        for (var i = 0; i < InventoryProducts.Count; i++)
            InventoryProducts[i].RowNumber = i + 1;
    }

    /// <summary>
    /// Takes the larger of the stored maximum and the highest id now in the list, adds one, and
    /// stores the result. Example: stored 9 with rows up to 12 gives 13, and the next call gives
    /// 14.
    /// </summary>
    private int NextProductId() => _lastProductId = Math.Max(_lastProductId, InventoryProducts.Select(p => p.Id).DefaultIfEmpty(0).Max()) + 1;

    private void ApplyTo(Well well)
    {
        // Name is trimmed but never nulled; the other text fields become null when blank.
        well.Name = Name.Trim();
        well.Rig = NullIfEmpty(Rig);
        well.Operator = NullIfEmpty(Operator);
        well.ReportFor = NullIfEmpty(ReportFor);
        well.FieldBlock = NullIfEmpty(FieldBlock);
        // Text that DateOnly.TryParse cannot read becomes null, so a mistyped date clears the spud
        // date on save.
        well.SpudDate = ParseDate(SpudDate);
        well.Contractor = NullIfEmpty(Contractor);
        well.ContractorReportFor = NullIfEmpty(ContractorReportFor);
        well.SectionTownship = NullIfEmpty(SectionTownship);
        well.CountyArea = NullIfEmpty(CountyArea);
        well.StateProvince = NullIfEmpty(StateProvince);
        well.Country = NullIfEmpty(Country);
        well.OutputDirectory = NullIfEmpty(OutputDirectory);
        well.ReportKind = WellReportKind.Normalize(ReportKind);
        well.MudCompanyName = NullIfEmpty(MudCompanyName);
        well.MudCompanyAddress = NullIfEmpty(MudCompanyAddress);
        well.MudCompanyPhone = NullIfEmpty(MudCompanyPhone);
        well.MudCompanyEmail = NullIfEmpty(MudCompanyEmail);
        well.MudCompanyStockPoint = NullIfEmpty(MudCompanyStockPoint);
        well.UseMudCompanyLogoOnExport = UseMudCompanyLogoOnExport;
        well.UseOperatorLogoOnExport = UseOperatorLogoOnExport;
        well.InventoryTemplate = BuildInventoryData();
    }

    /// <summary>
    /// Fills the same _inventory instance that LoadAsync built, so any field not set here keeps its
    /// loaded value.
    /// </summary>
    private WellInventoryData BuildInventoryData()
    {
        _inventory.Products = InventoryProducts.Select(p => p.ToEntity()).ToList();
        _inventory.Packages = Packages.Select(p => p.ToEntity()).ToList();
        _inventory.Services = Services.Select(s => s.ToEntity()).ToList();
        _inventory.Engineering = Engineering.Select(s => s.ToEntity()).ToList();
        _inventory.IncludePackages = IncludePackages;
        _inventory.IncludeServices = IncludeServices;
        _inventory.IncludeEngineering = IncludeEngineering;
        _inventory.CountByUsed = CountByUsed;
        _inventory.BulkTankSetupFee = P(BulkTankSetupFeeText);
        _inventory.TaxRatePercent = P(TaxRateText) ?? 0m;
        _inventory.StartingMudVolBbl = P(StartingMudVolText);

        var wasFromNowOn = _inventory.PriceApplyMode == "fromNowOn";
        var applyFromNowOn = PriceApplyMode == "fromNowOn" && !wasFromNowOn;
        _inventory.PriceApplyMode = PriceApplyMode;
        // Example: a catalog saved as "fromNowOn" on an earlier day keeps that date on later
        // saves. Switching to "fromNowOn" from another mode, or having no stored date, sets today.
        // "fromDate" uses the picker, and any other mode clears the date.
        _inventory.PriceApplyFromDate = PriceApplyMode switch
        {
            "fromDate" => DateOnly.FromDateTime(PriceApplyFromDate),
            "fromNowOn" when !applyFromNowOn && _inventory.PriceApplyFromDate is not null =>
                _inventory.PriceApplyFromDate,
            "fromNowOn" => DateOnly.FromDateTime(DateTime.Today),
            _ => null
        };

        return _inventory;
    }

    /// <summary>Removes a catalog row and moves the selection to the row now at its position.</summary>
    private static void RemoveRow<T>(ObservableCollection<T> rows, Func<T?> getSelected, Action<T?> setSelected, T? explicitRow = null)
        where T : class
    {
        // Selection after removal moves to the row now at the removed index, clamped to the end.
        // Example: removing C from A, B, C selects B; removing B selects C.
        var selected = getSelected();
        var row = explicitRow is not null && rows.Contains(explicitRow) ? explicitRow
            : selected is not null && rows.Contains(selected) ? selected
            : rows.LastOrDefault();
        if (row is null)
            return;

        var index = rows.IndexOf(row);
        rows.Remove(row);
        setSelected(rows.Count == 0 ? null : rows[Math.Clamp(index, 0, rows.Count - 1)]);
    }

    private static void MoveRow<T>(ObservableCollection<T> rows, T? row, int delta)
    {
        if (row is null)
            return;

        var from = rows.IndexOf(row);
        var to = from + delta;
        // Moves that would go past either end, or rows not in the list, do nothing.
        if (from < 0 || to < 0 || to >= rows.Count)
            return;
        rows.Move(from, to);
    }

    /// <summary>
    /// Format and parse helpers for the inventory number text fields.
    /// </summary>
    private static string F(decimal? v) => NumberDisplay.Format(v, 10);
    private static decimal? P(string? t) => NumberDisplay.Parse(t);
    private static string? NullIfEmpty(string? s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

    private static DateOnly? ParseDate(string? text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;
        return DateOnly.TryParse(text.Trim(), out var d) ? d : null;
    }
}
