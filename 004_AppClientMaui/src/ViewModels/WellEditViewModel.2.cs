/*
 * Loads one well by id, copies its header fields, logo paths and inventory template into bindable
 * properties and four row collections, and writes them back to the well when it is saved. Loading
 * starts from a query or a change to WellIdText. It takes the inventory from the active session
 * when that session holds the same well, otherwise from the newest stored report. Apply, Save and
 * the overlay closing hooks all go through SaveCoreAsync, which validates the numeric text, writes
 * the UI back to the well, saves it, queues a sync and refreshes the session. Closing without Save
 * or Cancel saves too, unless _overlayCloseConfirmed is already set.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Core.Settings;
using App.Core.Sync;
using App.Infrastructure.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Data;

namespace App.Client.Maui.ViewModels;

/// <summary>Full well record plus inventory and report settings (single edit window).</summary>
[QueryProperty(nameof(WellIdText), "wellId")]
public partial class WellEditViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IFolderPickerService _folderPicker;
    private readonly IShellOverlayService _overlay;
    private readonly ActiveReportSession _session;
    private readonly ISyncService _syncService;

    /// <summary>
    /// Stays null until LoadWellAsync finds the well; while it is null, SaveCoreAsync returns false
    /// and SetLogoSource does nothing.
    /// </summary>
    private Well? _well;
    /// <summary>
    /// Highest product id seen in the template and in every stored report; NextProductId raises it
    /// before each new row, so new ids do not reuse ids from older reports.
    /// </summary>
    private int _nextProductId;
    /// <summary>
    /// Highest package id from the template, or ReferenceId from stored report packages; AddPackage
    /// pre-increments it for each new row.
    /// </summary>
    private int _nextPackageId;
    /// <summary>
    /// Set by Save and Cancel so that OnOverlayClosingAsync and TryCloseAsync skip the automatic
    /// save for a close the user already chose.
    /// </summary>
    private bool _overlayCloseConfirmed;

    public ObservableCollection<string> Tabs { get; } =
    [
        AppStrings.TabInventory, AppStrings.TabPricing, AppStrings.TabSetup, AppStrings.TabReports,
    ];

    /// <summary>
    /// Starts from the standard classes; RefreshProductGroupOptions later adds custom groups found
    /// in the rows.
    /// </summary>
    public ObservableCollection<string> ProductGroupOptions { get; } = new(ChemicalProductClasses.All);

    public ObservableCollection<string> ProductUnitOptions { get; } = new(ProductUnitCatalog.All);

    public ObservableCollection<InventoryProductRow> InventoryProducts { get; } = [];
    public ObservableCollection<InventoryPackageRow> Packages { get; } = [];
    public ObservableCollection<InventoryServiceRow> Services { get; } = [];
    public ObservableCollection<InventoryServiceRow> Engineering { get; } = [];

    /// <summary>Raised after Add product so the view can focus the new product name.</summary>
    public event Action<InventoryProductRow>? InventoryProductAdded;

    /// <summary>
    /// Replaced on each load; BuildInventoryFromUi writes into this same instance and hands it to
    /// the well as its InventoryTemplate.
    /// </summary>
    private WellInventoryData _inventory = WellInventoryData.CreateDefault();

    [ObservableProperty]
    private string _wellIdText = AppStrings.Empty;

    [ObservableProperty]
    private string _selectedTab = AppStrings.TabInventory;

    [ObservableProperty]
    private string _name = AppStrings.Empty;

    [ObservableProperty]
    private string _rig = AppStrings.Empty;

    [ObservableProperty]
    private string _operator = AppStrings.Empty;

    [ObservableProperty]
    private string _reportFor = AppStrings.Empty;

    [ObservableProperty]
    private string _fieldBlock = AppStrings.Empty;

    [ObservableProperty]
    private string _spudDate = AppStrings.Empty;

    [ObservableProperty]
    private string _contractor = AppStrings.Empty;

    [ObservableProperty]
    private string _contractorReportFor = AppStrings.Empty;

    [ObservableProperty]
    private string _sectionTownship = AppStrings.Empty;

    [ObservableProperty]
    private string _countyArea = AppStrings.Empty;

    [ObservableProperty]
    private string _stateProvince = AppStrings.Empty;

    [ObservableProperty]
    private string _country = AppStrings.Empty;

    [ObservableProperty]
    private string _outputDirectory = AppStrings.Empty;

    [ObservableProperty]
    private string _reportKind = WellReportKind.Daily;

    /// <summary>
    /// Computed as the inverse of CountByUsed; only assigning true has an effect (it clears
    /// CountByUsed), while assigning false leaves CountByUsed as it is.
    /// </summary>
    public bool CountByFinal
    {
        get => !CountByUsed;
        set
        {
            if (value)
            {
                CountByUsed = false;
            }
        }
    }

    /// <summary>
    /// OnReportKindChanged raises a change for this property, because it is computed and has no
    /// backing field of its own.
    /// </summary>
    public string ReportKindPreview => WellReportKind.HeaderTitle(ReportKind);

    [ObservableProperty]
    private string _mudCompanyName = AppStrings.Empty;

    [ObservableProperty]
    private string _mudCompanyAddress = AppStrings.Empty;

    [ObservableProperty]
    private string _mudCompanyPhone = AppStrings.Empty;

    [ObservableProperty]
    private string _mudCompanyEmail = AppStrings.Empty;

    [ObservableProperty]
    private string _mudCompanyStockPoint = AppStrings.Empty;

    [ObservableProperty]
    private bool _useMudCompanyLogoOnExport = true;

    [ObservableProperty]
    private bool _useOperatorLogoOnExport = true;

    [ObservableProperty]
    private ImageSource? _mudLogoImage;

    [ObservableProperty]
    private ImageSource? _operatorLogoImage;

    [ObservableProperty]
    private string _mudLogoLabel = AppStrings.NoFileSelected;

    [ObservableProperty]
    private string _operatorLogoLabel = AppStrings.NoFileSelected;

    [ObservableProperty]
    private string _statusMessage = AppStrings.Empty;

    [ObservableProperty]
    private bool _includePackages = true;

    [ObservableProperty]
    private bool _includeServices = true;

    [ObservableProperty]
    private bool _includeEngineering = true;

    [ObservableProperty]
    private bool _countByUsed = true;

    [ObservableProperty]
    private string _bulkTankSetupFeeText = AppStrings.Empty;

    [ObservableProperty]
    private string _taxRateText = AppStrings.Empty;

    [ObservableProperty]
    private string _startingMudVolText = AppStrings.Empty;

    [ObservableProperty]
    private string _priceApplyMode = PriceApplyModes.ApplyToAll;

    [ObservableProperty]
    private DateTime _priceApplyFromDate = DateTime.Today;

    [ObservableProperty]
    private bool _showToolTips = true;

    [ObservableProperty]
    private InventoryProductRow? _selectedProduct;

    [ObservableProperty]
    private InventoryPackageRow? _selectedPackage;

    [ObservableProperty]
    private InventoryServiceRow? _selectedService;

    [ObservableProperty]
    private InventoryServiceRow? _selectedEngineering;

    public WellEditViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IFolderPickerService folderPicker,
        IShellOverlayService overlay,
        ActiveReportSession session,
        IAppSettingsStore settings,
        ISyncService sync)
    {
        _wells = wells;
        _reports = reports;
        _folderPicker = folderPicker;
        _overlay = overlay;
        _session = session;
        _syncService = sync;
        // Tool tip visibility is read from settings once, when the view model is built.
        ShowToolTips = settings.Load().ShowToolTips;
    }

    /// <summary>
    /// The well id and tab come from the query when present; a null or empty tab value keeps the
    /// current tab. Assigning WellIdText also fires OnWellIdTextChanged, which starts a load of its
    /// own.
    /// </summary>
    public async Task LoadFromOverlayAsync(IDictionary<string, object>? query = null)
    {
        if (query is not null)
        {
            if (query.TryGetValue(AppStrings.WellIdQueryKey, out var wellIdValue))
            {
                WellIdText = wellIdValue?.ToString() ?? AppStrings.Empty;
            }

            if (query.TryGetValue(AppStrings.TabQueryKey, out var tabValue))
            {
                var tab = tabValue?.ToString();
                if (!string.IsNullOrEmpty(tab))
                {
                    SelectedTab = tab;
                }
            }
        }

        // A blank id skips loading, so all fields keep their current values.
        if (!string.IsNullOrWhiteSpace(WellIdText))
        {
            await LoadWellAsync();
        }
    }

    /// <summary>
    /// Starts the load without awaiting it, so a binding that sets the id returns at once.
    /// </summary>
    partial void OnWellIdTextChanged(string value) => _ = LoadWellAsync();

    [RelayCommand]
    private void SelectTab(object? parameter)
    {
        // A blank key from the parameter is ignored, so the current tab stays selected.
        var tab = ContextResolver.ResolveKey(parameter);
        if (!string.IsNullOrWhiteSpace(tab))
        {
            SelectedTab = tab;
        }
    }

    [RelayCommand]
    private void SetReportKind(object? parameter)
    {
        var kind = ContextResolver.ResolveKey(parameter);
        if (!string.IsNullOrWhiteSpace(kind))
        {
            ReportKind = WellReportKind.Normalize(kind);
        }
    }

    private async Task LoadWellAsync()
    {
        // Text that is not a GUID leaves every field untouched and _well unchanged.
        if (!Guid.TryParse(WellIdText, out var wellId))
        {
            return;
        }

        _well = await _wells.GetAsync(wellId);
        // An unknown id leaves _well null, so later saves return false without writing anything.
        if (_well is null)
        {
            return;
        }

        Name = _well.Name;
        Rig = _well.Rig ?? AppStrings.Empty;
        Operator = _well.Operator ?? AppStrings.Empty;
        ReportFor = _well.ReportFor ?? AppStrings.Empty;
        FieldBlock = _well.FieldBlock ?? AppStrings.Empty;
        SpudDate = _well.SpudDate?.ToString(AppStrings.TimestampUtcRoundTrip) ?? AppStrings.Empty;
        Contractor = _well.Contractor ?? AppStrings.Empty;
        ContractorReportFor = _well.ContractorReportFor ?? AppStrings.Empty;
        SectionTownship = _well.SectionTownship ?? AppStrings.Empty;
        CountyArea = _well.CountyArea ?? AppStrings.Empty;
        StateProvince = _well.StateProvince ?? AppStrings.Empty;
        Country = _well.Country ?? AppStrings.Empty;
        OutputDirectory = _well.OutputDirectory ?? AppStrings.Empty;
        ReportKind = WellReportKind.Normalize(_well.ReportKind);
        MudCompanyName = _well.MudCompanyName ?? AppStrings.Empty;
        MudCompanyAddress = _well.MudCompanyAddress ?? AppStrings.Empty;
        MudCompanyPhone = _well.MudCompanyPhone ?? AppStrings.Empty;
        MudCompanyEmail = _well.MudCompanyEmail ?? AppStrings.Empty;
        MudCompanyStockPoint = _well.MudCompanyStockPoint ?? AppStrings.Empty;
        UseMudCompanyLogoOnExport = _well.UseMudCompanyLogoOnExport;
        UseOperatorLogoOnExport = _well.UseOperatorLogoOnExport;
        SetLogoPreview(_well.MudCompanyLogoPath, isMud: true);
        SetLogoPreview(_well.RigOperatorLogoPath, isMud: false);

        // The active session's report is preferred only when the session holds this same well. If
        // it has no products, the report with the highest ReportNumber is used instead; for
        // example, a session report with 0 products and stored reports 3 and 7 gives report 7's
        // inventory.
        InventoryReportData? inventorySource =
            _session.Well?.Id == wellId ? _session.Report?.Inventory : null;
        var reports = await _reports.ListFullByWellAsync(wellId);
        if (inventorySource is null || inventorySource.Products.Count == 0)
        {
            inventorySource = reports.OrderByDescending(r => r.ReportNumber).FirstOrDefault()?.Inventory;
        }

        // With the session's well, its template is round-tripped through JsonSerializer, so edits
        // here change a new object rather than the session's instance; otherwise the stored
        // template is used.
        WellInventoryData? templateSource = _session.Well?.Id == wellId ? _session.Well.InventoryTemplate : null;
        _inventory = InventoryCatalogSync.NormalizeTemplate(
            templateSource is null
                ? _well.InventoryTemplate
                : System.Text.Json.JsonSerializer.Deserialize<WellInventoryData>(
                    System.Text.Json.JsonSerializer.Serialize(templateSource)),
            inventorySource);

        // Takes the maximum over template ids and ids from every report. For example, template ids
        // 1 and 4 plus a report product with id 9 give 9, so the next added product gets 10; with
        // no products at all, DefaultIfEmpty gives 0 and the first id is 1.
        _nextProductId = _inventory.Products.Select(p => p.Id)
            .Concat(reports.SelectMany(r => r.Inventory?.Products ?? []).Select(p => p.Id))
            .DefaultIfEmpty(0)
            .Max();
        // Report packages contribute their ReferenceId, with null counted as 0, so they never
        // lower the maximum.
        _nextPackageId = _inventory.Packages.Select(p => p.Id)
            .Concat(reports.SelectMany(r => r.Inventory?.Packages ?? []).Select(p => p.ReferenceId ?? 0))
            .DefaultIfEmpty(0)
            .Max();

        ApplyInventoryToUi();
    }

    /// <summary>
    /// Copies the inventory settings into the properties, then clears and refills each collection,
    /// so repeated loads do not pile up rows.
    /// </summary>
    private void ApplyInventoryToUi()
    {
        IncludePackages = _inventory.IncludePackages;
        IncludeServices = _inventory.IncludeServices;
        IncludeEngineering = _inventory.IncludeEngineering;
        CountByUsed = _inventory.CountByUsed;
        BulkTankSetupFeeText = FormatNullable(_inventory.BulkTankSetupFee);
        TaxRateText = FormatNullable(_inventory.TaxRatePercent);
        StartingMudVolText = FormatNullable(_inventory.StartingMudVolBbl);
        PriceApplyMode = _inventory.PriceApplyMode;
        // A stored date of null shows today's date in the picker.
        PriceApplyFromDate = _inventory.PriceApplyFromDate?.ToDateTime(TimeOnly.MinValue) ?? DateTime.Today;

        InventoryProducts.Clear();
        foreach (var p in _inventory.Products)
        {
            InventoryProducts.Add(InventoryProductRow.From(p));
        }

        // Numbers the product rows 1..n right after they are filled, since the rows are built
        // without row numbers.
        RenumberInventoryRows();
        Packages.Clear();
        foreach (var p in _inventory.Packages)
        {
            Packages.Add(InventoryPackageRow.From(p));
        }

        Services.Clear();
        foreach (var s in _inventory.Services)
        {
            Services.Add(InventoryServiceRow.From(s));
        }

        Engineering.Clear();
        foreach (var e in _inventory.Engineering)
        {
            Engineering.Add(InventoryServiceRow.From(e));
        }

        // The option lists are refreshed only after all four collections are filled, because the
        // unit options read units from every one of them.
        RefreshProductGroupOptions();
        RefreshUnitOptions();
    }

    /// <summary>Rebuilds the grid dropdown: standard classes plus any custom values already applied.</summary>
    private void RefreshProductGroupOptions() => CollectionHelper.SyncObservableCollection(
        ProductGroupOptions,
        ChemicalProductClasses.OptionsWith(InventoryProducts.Select(r => r.Group)));

    /// <summary>Rebuilds the grid dropdown: standard units plus any custom values already in the list.</summary>
    private void RefreshUnitOptions() => CollectionHelper.SyncObservableCollection(
        ProductUnitOptions,
        ProductUnitCatalog.OptionsWith(InventoryProducts.Select(r => r.Unit)
            .Concat(Packages.Select(p => p.Unit))
            .Concat(Services.Select(s => s.Unit))
            .Concat(Engineering.Select(e => e.Unit))));

    [RelayCommand]
    private async Task ApplyAsync()
    {
        // Saves in place and keeps the overlay open; the status line names the well only when the
        // save succeeds.
        if (await SaveCoreAsync())
        {
            StatusMessage = AppStrings.SaveTemplateOnlyStatusPrefix + _well?.Name;
        }
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        if (await SaveCoreAsync())
        {
            // The flag is set before PopAsync so that the closing hooks it triggers do not save a
            // second time.
            _overlayCloseConfirmed = true;
            await _overlay.PopAsync();
        }
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        // Closes without saving; the flag stops the closing hooks from saving. A logo path already
        // written onto _well stays only in memory.
        _overlayCloseConfirmed = true;
        await _overlay.PopAsync();
    }

    /// <summary>
    /// Intentionally empty; the work on close happens in OnOverlayClosingAsync.
    /// </summary>
    public void OnOverlayClosing()
    {
    }

    public async Task OnOverlayClosingAsync()
    {
        // A close that Save or Cancel did not start auto-saves; its result is ignored here, so a
        // validation failure shows the alert but does not stop the close.
        if (!_overlayCloseConfirmed)
        {
            await SaveCoreAsync();
        }
    }

    /// <summary>
    /// Returns the save result, so a field with an invalid number keeps the overlay open; returns
    /// true at once after Save or Cancel.
    /// </summary>
    public async Task<bool> TryCloseAsync()
    {
        if (_overlayCloseConfirmed)
        {
            return true;
        }

        return await SaveCoreAsync();
    }

    private async Task<bool> SaveCoreAsync()
    {
        if (_well is null)
        {
            return false;
        }

        // Focus is reset before the values are read or validated.
        await ShellFocusReset.ResetFocusAsync(_overlay);

        // Blank text counts as valid. Only the first field that DecimalText cannot parse is
        // reported, under the Pricing tab title, and nothing is written to the well.
        foreach (var (label, text) in EnumerateNumericFields())
        {
            if (!string.IsNullOrWhiteSpace(text) && DecimalText.Parse(text) is null)
            {
                StatusMessage = label + AppStrings.InvalidNumberStatusSuffix;
                await ShellDialogs.ShowAlert(
                    AppStrings.TabPricing,
                    StatusMessage,
                    AppStrings.ButtonOk);
                return false;
            }
        }

        // The well, the database and the sync queue are updated in this order, so the queued
        // upsert carries the values just saved.
        ApplyUiToWell(_well);
        await _wells.SaveAsync(_well);
        await _syncService.QueueWellUpsertSyncAsync(_well);
        // The sync cycle is started and not awaited, so saving does not wait for it to finish.
        _syncService.RunSyncCycleAsync();
        // The session callback is optional and runs only when one is set.
        if (_session.RefreshAfterWellCatalogChangeAsync is not null)
        {
            await _session.RefreshAfterWellCatalogChangeAsync();
        }

        return true;
    }

    /// <summary>
    /// Labels join the row's name with a column suffix, so the alert can say which cell is bad; the
    /// fields are yielded in grid order, which decides which error is reported first.
    /// </summary>
    private IEnumerable<(string Label, string? Text)> EnumerateNumericFields()
    {
        yield return (AppStrings.BulkTankSetupFeeLabel, BulkTankSetupFeeText);
        yield return (AppStrings.SalesTaxPercentLabel, TaxRateText);
        yield return (AppStrings.StartingMudVolumeLabel, StartingMudVolText);
        foreach (var p in InventoryProducts)
        {
            yield return (p.Product + AppStrings.PriceColumnSuffix, p.PriceText);
            yield return (p.Product + AppStrings.GravityColumnSuffix, p.SpecificGravityText);
            yield return (p.Product + AppStrings.BeginningColumnSuffix, p.InitialText);
        }

        foreach (var p in Packages)
        {
            yield return (p.Package + AppStrings.BeginningColumnSuffix, p.InitialText);
            yield return (p.Package + AppStrings.PriceColumnSuffix, p.PriceText);
        }

        foreach (var s in Services.Concat(Engineering))
        {
            yield return (s.Name + AppStrings.PriceColumnSuffix, s.PriceText);
        }
    }

    [RelayCommand]
    private async Task PickOutputFolderAsync()
    {
        // A blank result, such as a cancelled pick or a folder that fails validation, keeps the
        // current output directory.
        var folder = await ExportPathHelper.ValidatePickedFolderAsync(await _folderPicker.PickFolderAsync());
        if (!string.IsNullOrWhiteSpace(folder))
        {
            OutputDirectory = folder;
        }
    }

    [RelayCommand]
    private async Task PickMudLogoAsync() => await PickLogoAsync(isMud: true);

    [RelayCommand]
    private async Task PickOperatorLogoAsync() => await PickLogoAsync(isMud: false);

    /// <summary>
    /// Clearing sets the well's logo path to null right away and resets the preview.
    /// </summary>
    [RelayCommand]
    private void ClearMudLogo() => SetLogoSource(null, true);

    [RelayCommand]
    private void ClearOperatorLogo() => SetLogoSource(null, false);

    private async Task PickLogoAsync(bool isMud)
    {
        try
        {
            // A cancelled picker returns null, which leaves the logo unchanged.
            var result = await FilePicker.Default.PickAsync(new PickOptions
            {
                PickerTitle = isMud ? AppStrings.PickMudCompanyLogoPickerTitle : AppStrings.PickOperatorLogoPickerTitle,
                FileTypes = FilePickerFileType.Images,
            });
            if (result is null)
            {
                return;
            }

            // The picked stream is copied to a temp file named after the picked file, so
            // LogoStorage receives a path on disk. The file is closed before SaveCopy reads it.
            await using var source = await result.OpenReadAsync();
            var tempPath = Path.Combine(Path.GetTempPath(), result.FileName);
            await using (var dest = File.Create(tempPath))
            {
                await source.CopyToAsync(dest);
            }

            var logoTag = isMud ? LogoStorage.MudCompanyTag : LogoStorage.OperatorTag;
            // The stored copy is named from the current well Name plus a mud or operator tag.
            var saved = LogoStorage.SaveCopy(tempPath, Name + logoTag);
            SetLogoSource(saved, isMud);
        }
        catch (Exception ex)
        {
            // Any failure while picking, copying or storing is shown in the status line instead of
            // being thrown.
            StatusMessage = AppStrings.LogoErrorPrefix + ex.Message;
        }
    }

    /// <summary>
    /// Writes the path straight onto _well, not just to the UI, so it is stored by the next save;
    /// it is ignored when no well is loaded.
    /// </summary>
    private void SetLogoSource(string? path, bool isMud)
    {
        if (_well is null)
        {
            return;
        }

        if (isMud)
        {
            _well.MudCompanyLogoPath = path;
        }
        else
        {
            _well.RigOperatorLogoPath = path;
        }

        SetLogoPreview(path, isMud);
    }

    private void SetLogoPreview(string? path, bool isMud)
    {
        // The preview shows only a path that exists on disk; a missing file shows the no-file
        // label, while the path itself stays on the well.
        var exists = !string.IsNullOrWhiteSpace(path) && File.Exists(path);
        ImageSource? image = exists ? ImageSource.FromFile(path!) : null;
        var label = exists ? Path.GetFileName(path) : AppStrings.NoFileSelected;

        if (isMud)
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

    private void RenumberInventoryRows()
    {
        for (var i = 0; i < InventoryProducts.Count; i++)
        {
            // Row numbers are 1-based and follow the current collection order, so they must be
            // rebuilt after any insert, remove or move.
            InventoryProducts[i].RowNumber = i + 1;
        }
    }

    [RelayCommand]
    private void AddInventoryProduct()
    {
        // The new row goes right after the selected row, or at the end when nothing is selected.
        // For example, with 3 rows and the second one selected (index 1), it is inserted at index
        // 2 and the rows are renumbered 1 to 4.
        var anchor = SelectedProduct;
        var anchorIndex = anchor is null ? -1 : InventoryProducts.IndexOf(anchor);

        var row = new InventoryProductRow
        {
            Id = NextProductId(),
            Display = true,
            Unit = AppStrings.DefaultUnit,
        };

        var insertAt = anchorIndex >= 0 ? anchorIndex + 1 : InventoryProducts.Count;
        InventoryProducts.Insert(insertAt, row);
        RenumberInventoryRows();
        SelectedProduct = row;
        // The event fires after the row is selected, so a handler sees the new row as
        // SelectedProduct.
        InventoryProductAdded?.Invoke(row);
    }

    [RelayCommand]
    private void SelectInventoryProduct(object? parameter)
    {
        if (parameter is InventoryProductRow row && InventoryProducts.Contains(row))
        {
            // Tapping the selected row again clears the selection; rows that are not in the list
            // are ignored.
            SelectedProduct = ReferenceEquals(SelectedProduct, row) ? null : row;
        }
    }

    [RelayCommand]
    private void RemoveInventoryProduct(object? parameter)
    {
        // A row passed with the command is removed before the current selection is.
        RemoveAndSelectNeighbor(InventoryProducts, GetSelectedProduct, SyncSelectedProduct,
            explicitRow: ContextResolver.ResolveContext<InventoryProductRow>(parameter));
        RenumberInventoryRows();
    }

    [RelayCommand]
    private void MoveInventoryProductUp()
    {
        // With nothing selected, the last row is moved. Moving the first row up or the last row
        // down does nothing.
        MoveSelected(
            InventoryProducts,
            SelectedProduct ?? InventoryProducts.LastOrDefault(),
            -1);
        RenumberInventoryRows();
    }

    [RelayCommand]
    private void MoveInventoryProductDown()
    {
        MoveSelected(
            InventoryProducts,
            SelectedProduct ?? InventoryProducts.LastOrDefault(),
            1);
        RenumberInventoryRows();
    }

    [RelayCommand]
    private void AddPackage()
    {
        // The pre-increment makes the first package after a load with a maximum id of 5 get id 6;
        // service and engineering rows get no id here.
        var row = new InventoryPackageRow { Id = ++_nextPackageId };
        Packages.Add(row);
        SelectedPackage = row;
    }

    [RelayCommand]
    private void RemovePackage(object? parameter) =>
        RemoveAndSelectNeighbor(Packages, GetSelectedPackage, SyncSelectedPackage, explicitRow: ContextResolver.ResolveContext<InventoryPackageRow>(parameter));

    [RelayCommand]
    private void AddService()
    {
        var row = new InventoryServiceRow();
        Services.Add(row);
        SelectedService = row;
    }

    [RelayCommand]
    private void RemoveService(object? parameter) =>
        RemoveAndSelectNeighbor(Services, GetSelectedService, SyncSelectedService, explicitRow: ContextResolver.ResolveContext<InventoryServiceRow>(parameter));

    [RelayCommand]
    private void AddEngineering()
    {
        var row = new InventoryServiceRow();
        Engineering.Add(row);
        SelectedEngineering = row;
    }

    [RelayCommand]
    private void RemoveEngineering(object? parameter) =>
        RemoveAndSelectNeighbor(Engineering, GetSelectedEngineering, SyncSelectedEngineering, explicitRow: ContextResolver.ResolveContext<InventoryServiceRow>(parameter));

    private InventoryProductRow? GetSelectedProduct() => SelectedProduct;

    private void SyncSelectedProduct(InventoryProductRow? value) => SelectedProduct = value;

    private InventoryPackageRow? GetSelectedPackage() => SelectedPackage;

    private void SyncSelectedPackage(InventoryPackageRow? value) => SelectedPackage = value;

    private InventoryServiceRow? GetSelectedService() => SelectedService;

    private void SyncSelectedService(InventoryServiceRow? value) => SelectedService = value;

    private InventoryServiceRow? GetSelectedEngineering() => SelectedEngineering;

    private void SyncSelectedEngineering(InventoryServiceRow? value) => SelectedEngineering = value;

    /// <summary>
    /// Keeps the computed CountByFinal in step whenever CountByUsed changes.
    /// </summary>
    partial void OnCountByUsedChanged(bool value) => OnPropertyChanged(nameof(CountByFinal));

    partial void OnReportKindChanged(string value) => OnPropertyChanged(nameof(ReportKindPreview));

    /// <summary>Removes a grid row captured at button time when possible, otherwise the current selection or the last row, then selects a neighbouring row.</summary>
    private static void RemoveAndSelectNeighbor<T>(
        ObservableCollection<T> rows,
        Func<T?> getSelected,
        Action<T?> setSelected,
        T? explicitRow = null)
        where T : class
    {
        // Picks the row passed with the command if it is still in the list, otherwise the selected
        // row if it is still there, otherwise the last row; with an empty list nothing happens.
        var target = explicitRow is not null && rows.Contains(explicitRow)
            ? explicitRow
            : getSelected() is { } selected && rows.Contains(selected)
                ? selected
                : rows.LastOrDefault();
        if (target is null)
        {
            return;
        }

        var index = rows.IndexOf(target);
        rows.Remove(target);
        // The index is clamped to the shorter list. For example, removing index 4 of 5 rows
        // selects the new last row (index 3), and removing index 1 selects the row that moved up
        // into index 1.
        setSelected(rows.Count > 0 ? rows[Math.Clamp(index, 0, rows.Count - 1)] : null);
    }

    private static void MoveSelected<T>(ObservableCollection<T> rows, T? selected, int delta)
    {
        if (selected is null)
        {
            return;
        }

        var index = rows.IndexOf(selected);
        var target = index + delta;
        // A row that is not in the list (index -1) or a move past either end is a no-op.
        if (index < 0 || target < 0 || target >= rows.Count)
        {
            return;
        }

        rows.Move(index, target);
    }

    /// <summary>
    /// Takes the larger of the counter and the highest id now in the grid, then adds 1. For
    /// example, a counter of 9 with a row id of 12 gives 13, and the counter becomes 13.
    /// </summary>
    private int NextProductId() => _nextProductId = Math.Max(_nextProductId, InventoryProducts.Select(p => p.Id).DefaultIfEmpty(0).Max()) + 1;

    private void ApplyUiToWell(Well well)
    {
        // Name is trimmed but, unlike the other text fields, is never turned into null.
        well.Name = Name.Trim();
        well.Rig = Nullify(Rig);
        well.Operator = Nullify(Operator);
        well.ReportFor = Nullify(ReportFor);
        well.FieldBlock = Nullify(FieldBlock);
        // A blank or unparseable date stores null and clears the spud date.
        well.SpudDate = ParseDate(SpudDate);
        well.Contractor = Nullify(Contractor);
        well.ContractorReportFor = Nullify(ContractorReportFor);
        well.SectionTownship = Nullify(SectionTownship);
        well.CountyArea = Nullify(CountyArea);
        well.StateProvince = Nullify(StateProvince);
        well.Country = Nullify(Country);
        well.OutputDirectory = Nullify(OutputDirectory);
        well.ReportKind = WellReportKind.Normalize(ReportKind);
        well.MudCompanyName = Nullify(MudCompanyName);
        well.MudCompanyAddress = Nullify(MudCompanyAddress);
        well.MudCompanyPhone = Nullify(MudCompanyPhone);
        well.MudCompanyEmail = Nullify(MudCompanyEmail);
        well.MudCompanyStockPoint = Nullify(MudCompanyStockPoint);
        well.UseMudCompanyLogoOnExport = UseMudCompanyLogoOnExport;
        well.UseOperatorLogoOnExport = UseOperatorLogoOnExport;
        well.InventoryTemplate = BuildInventoryFromUi();
    }

    private WellInventoryData BuildInventoryFromUi()
    {
        _inventory.Products = InventoryProducts.Select(r => r.ToEntity()).ToList();
        _inventory.Packages = Packages.Select(r => r.ToEntity()).ToList();
        _inventory.Services = Services.Select(r => r.ToEntity()).ToList();
        _inventory.Engineering = Engineering.Select(r => r.ToEntity()).ToList();
        _inventory.IncludePackages = IncludePackages;
        _inventory.IncludeServices = IncludeServices;
        _inventory.IncludeEngineering = IncludeEngineering;
        _inventory.CountByUsed = CountByUsed;
        _inventory.BulkTankSetupFee = ParseNullable(BulkTankSetupFeeText);
        // A blank tax rate is stored as 0, while a blank setup fee or starting volume is stored as
        // null.
        _inventory.TaxRatePercent = ParseNullable(TaxRateText) ?? 0;
        _inventory.StartingMudVolBbl = ParseNullable(StartingMudVolText);
        // Compares with the mode stored before this save, so it must be computed before
        // PriceApplyMode is overwritten.
        var switchedToFromNow = PriceApplyMode == PriceApplyModes.FromNow
            && _inventory.PriceApplyMode != PriceApplyModes.FromNow;
        _inventory.PriceApplyMode = PriceApplyMode;
        // A given date stores the picker's date. FromNow stamps today when the mode has just been
        // switched to it, or when no date exists; otherwise it keeps the earlier date. Any other
        // mode clears the date.
        _inventory.PriceApplyFromDate = PriceApplyMode switch
        {
            PriceApplyModes.ApplyFromGivenDate =>
                DateOnly.FromDateTime(PriceApplyFromDate),
            PriceApplyModes.FromNow when switchedToFromNow || _inventory.PriceApplyFromDate is null =>
                DateOnly.FromDateTime(DateTime.Today),
            PriceApplyModes.FromNow => _inventory.PriceApplyFromDate,
            _ => null,
        };
        return _inventory;
    }

    private static string FormatNullable(decimal? value) =>
        NumberDisplay.Format(value, 10);

    private static decimal? ParseNullable(string? value) => NumberDisplay.Parse(value);

    /// <summary>
    /// Whitespace-only text becomes null; other text is trimmed.
    /// </summary>
    private static string? Nullify(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    private static DateOnly? ParseDate(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // Text that DateOnly cannot parse gives null, so a mistyped date clears the stored value
        // on save.
        return DateOnly.TryParse(value.Trim(), out var d) ? d : null;
    }
}
