/*
 * Wires the main shell view model to its services and tab view models, and runs the app's startup
 * and the refreshes that follow sync and settings changes. The constructor only stores
 * collaborators, hands shell callbacks to the report session, autosave host and leave guard, links
 * the report tabs, and subscribes to sync, overlay, language, theme and unit events, posting UI
 * work to the main thread. Data loading waits for InitializeAsync: it initializes the database,
 * recovers drafts, loads wells, reopens the last well and may run a sync. Later calls refresh the
 * current well instead. Well selection and remote refreshes check a version counter and the
 * switching and saving flags, so a stale async result does not overwrite newer state.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using static VeldaNex.Core.Services.WellboreSimulator;
using App.Core.AI;
using App.Core.Data;
using App.Infrastructure.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Sync;
using App.Core.Settings;
using App.Client.Maui.Services;
using App.Infrastructure.Diagnostics;
using App.Client.Maui.Localization;
using App.Client.Maui.Ui;
using App.Core.Licensing;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private readonly ReportSaveGate _reportSaveGate = new();
    /// <summary>
    /// Holds ids of new reports not yet saved; at startup, leftovers from an interrupted session
    /// are only logged and cleared, so those reports are not deleted here.
    /// </summary>
    private readonly PendingNewReportTracker _newUnsavedReportIds = new();

    /// <summary>
    /// The output collections are get-only and bound once, so refreshes must change their contents
    /// rather than replace them.
    /// </summary>
    public ObservableCollection<OutputGeometryDisplayRow> OutputGeometry { get; } = [];
    public ObservableCollection<OutputCirculationDisplayRow> OutputCirculation { get; } = [];
    public ObservableCollection<OutputHydraulicsDisplayRow> OutputHydraulics { get; } = [];
    public ObservableCollection<OutputSolidsDisplayRow> OutputSolids { get; } = [];
    public ObservableCollection<OutputMetricDisplayRow> OutputBitHydraulics { get; } = [];
    public ObservableCollection<OutputMetricDisplayRow> OutputVolumes { get; } = [];
    public ObservableCollection<OutputCostDisplayRow> OutputCost { get; } = [];
    public ObservableCollection<OutputCostDisplayRow> OutputCostByProduct { get; } = [];
    public ObservableCollection<OutputCostGroupDisplayRow> OutputCostByGroup { get; } = [];
    /// <summary>
    /// Rebuilt by RefreshOutputTabs whenever the language changes; each Code stays fixed while its
    /// Label is translated.
    /// </summary>
    public ObservableCollection<LocalizedOptionVm> OutputTabs { get; } = [];

    [ObservableProperty]
    private string _syncStatus = "";

    /// <summary>
    /// ShowEmptyWorkspace depends on this flag, so it is notified whenever the flag changes.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowEmptyWorkspace))]
    private bool _showEmptyState = true;

    public ObservableCollection<WellListItem> Wells { get; } = [];
    public ObservableCollection<TabItemVm> Tabs { get; } = [];

    /// <summary>
    /// Holds a tab key, the same strings RefreshTabs stores as TabItemVm.Key, not a translated
    /// label.
    /// </summary>
    [ObservableProperty]
    private string _selectedTab = "Well";

    /// <summary>
    /// SyncDotBindingValue is derived from this flag and is re-notified with it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SyncDotBindingValue))]
    private bool _isSyncOnline = true;

    [ObservableProperty]
    private string _metaWell = "";

    [ObservableProperty]
    private string _metaDate = "";

    [ObservableProperty]
    private string _metaReportNo = "";

    [ObservableProperty]
    private string _metaMd = "";

    [ObservableProperty]
    private string _statusBarText = "";

    [ObservableProperty]
    private string _outputWorkspaceTitle = "Output";

    [ObservableProperty]
    private string _outputFolderPath = "";

    /// <summary>
    /// Holds an OutputTabs Code such as "Summary", never the localized label.
    /// </summary>
    [ObservableProperty]
    private string _selectedOutputTab = "Summary";

    [ObservableProperty]
    private IReadOnlyList<Segment> _schematicSegments = [];

    [ObservableProperty]
    private decimal _outputMaxMdFt = 1000m;

    public ObservableCollection<global::App.Client.Maui.Ui.ShellMenuGroup> MenuGroups { get; } = [];
    public ObservableCollection<ReportListItemVm> ReportItems { get; } = [];

    [ObservableProperty]
    private string _reportSearchText = "";

    [ObservableProperty]
    private string _exportStatus = "";

    [ObservableProperty]
    private string _outputAiInsight = "";

    /// <summary>
    /// Only stores collaborators, registers callbacks and builds localized chrome; wells and
    /// reports are not loaded until InitializeAsync runs.
    /// </summary>
    public MainShellViewModel(
        IWellRepository wells,
        IReportRepository reports,
        SoldeVanDatabaseInitializer dbInit,
        ISyncService sync,
        IReportExportService export,
        ICalvorixImportService calvorixImport,
        IWellExchangeService wellExchange,
        IAppSettingsStore settings,
        IFolderPickerService folderPicker,
        IDataBackupService backup,
        IMudAiService ai,
        ActiveReportSession reportSession,
        ExcelImportWorkflow excelImport,
        WellPickSession wellPick,
        OverlayPickerService picker,
        IShellOverlayService overlay,
        ShellNavigationBroker navigation,
        ILocalizationService localization,
        AppSignOutService signOut,
        IAppAccessService access,
        TrialOfferPresenter trialOffer,
        IReportDraftService drafts,
        ReportAutosaveHost autosaveHost,
        ReportLeaveGuard leaveGuard,
        WellTabViewModel wellTab,
        SurveyTabViewModel surveyTab,
        MudTabViewModel mudTab,
        InventoryTabViewModel inventoryTab,
        PumpTabViewModel pumpTab,
        VolumeTabViewModel volumeTab,
        ConcentrationTabViewModel concentrationTab,
        FenmeRixTabViewModel fenmeRixTab,
        RemarksTabViewModel remarksTab)
    {
        _wells = wells;
        _reports = reports;
        _dbInit = dbInit;
        _sync = sync;
        _export = export;
        _calvorixImport = calvorixImport;
        _wellExchange = wellExchange;
        _settings = settings;
        _folderPicker = folderPicker;
        _backup = backup;
        _ai = ai;
        _reportSession = reportSession;
        _excelImport = excelImport;
        _wellPick = wellPick;
        _picker = picker;
        _overlay = overlay;
        _navigation = navigation;
        _localization = localization;
        _signOut = signOut;
        _access = access;
        _trialOffer = trialOffer;
        _drafts = drafts;
        _autosaveHost = autosaveHost;
        _leaveGuard = leaveGuard;
        // Autosave and navigation ask this shell to flush and confirm.
        _autosaveHost.Register(FlushAutosaveAsync);
        _leaveGuard.Register(() => ConfirmLeaveActiveReportAsync());

        // Every change to ReportItems re-applies the search filter, so the filtered view follows
        // each reload of the report list.
        ReportItems.CollectionChanged += (_, _) => ApplyReportSearch();
        // The saved language is applied before any localized text is fetched below, for example
        // the loading title, tabs and menus.
        _localization.ApplyFromSettings(_settings.Load().Language);
        _localization.LanguageChanged += (_, _) => OnLanguageChanged();
        // Theme and display-unit events may be raised off the UI thread, so their handlers are
        // posted to the main thread.
        MudAppTheme.Changed += (_, _) => MainThread.BeginInvokeOnMainThread(RefreshChromeForTheme);
        DisplayUnits.Changed += (_, _) => MainThread.BeginInvokeOnMainThread(RefreshReportListLocalization);
        _navigation.ActionRequested += async actionId => await MenuActionAsync(actionId);
        // These delegates let the report session drive shell work, such as applying tab edits,
        // reloading tabs and refreshing after imports, without holding the shell. Import
        // preparation reuses the same leave confirmation as switching reports.
        _reportSession.ApplyReportChangesAsync = ApplyAllTabsAsync;
        _reportSession.ReloadReportTabsAsync = ReloadReportTabsAsync;
        _reportSession.RefreshAfterWellCatalogChangeAsync = RefreshWellCatalogAsync;
        _reportSession.RefreshShellAfterImportAsync = RefreshShellAfterImportAsync;
        _reportSession.PrepareForImportAsync = () => ConfirmLeaveActiveReportAsync();
        _reportSession.RefreshAfterExcelImportAsync = (well, report) => RefreshImportedSelectionAsync(well, report, openForEditing: true);
        WellTab = wellTab;
        SurveyTab = surveyTab;
        MudTab = mudTab;
        InventoryTab = inventoryTab;
        // Finds the nearest earlier report by number, excluding the open one. For example, with
        // report 5 open and reports 2, 4 and 7 listed, it returns report 4's depth. It returns
        // null when no report is open or none is earlier.
        wellTab.PreviousReportMd = () =>
        {
            var current = _activeReport;
            if (current is null)
                return null;
            return ReportItems
                .Where(item => item.Id != current.Id && item.ReportNumber < current.ReportNumber)
                .MaxBy(item => item.ReportNumber)?.MeasuredDepthFt;
        };
        PumpTab = pumpTab;
        VolumeTab = volumeTab;
        // The volume tab reads the well, mud and inventory tabs, and the concentration tab reads
        // the inventory and volume tabs, so these links are made once here.
        volumeTab.ConnectReportTabs(wellTab, mudTab, inventoryTab);
        ConcentrationTab = concentrationTab;
        concentrationTab.ConnectReportTabs(inventoryTab, volumeTab);
        FenmeRixTab = fenmeRixTab;
        RemarksTab = remarksTab;
        // These nine tabs are the ones that ApplyReadOnlyToTabs locks and unlocks together.
        _tabs = [WellTab, SurveyTab, MudTab, InventoryTab, PumpTab, VolumeTab, ConcentrationTab, FenmeRixTab, RemarksTab];
        // Cloud sync and online state are read once here; afterwards, StateChanged and
        // RefreshAfterOverlayClosed keep them current.
        IsCloudSyncEnabled = _settings.Load().EnableCloudSync;
        IsSyncOnline = _sync.IsOnline;
        RefreshSyncPresentation();
        // The online dot always follows the event, but the cycle status text is shown only when
        // cloud sync is enabled; otherwise the local label is used.
        _sync.StateChanged += (_, e) =>
            MainThread.BeginInvokeOnMainThread(() =>
            {
                IsSyncOnline = e.IsOnline;
                if (IsCloudSyncEnabled)
                    SyncStatus = FormatSyncStatus(e);
                else
                    SyncStatus = _localization.Get("Status_Local");
                StatusBarText = BuildStatusBarText();
            });
        // The refresh task is started on the main thread and not awaited, so the sync service's
        // event does not wait on UI reloads.
        _sync.RemoteReportsChanged += (_, e) =>
            MainThread.BeginInvokeOnMainThread(() => _ = OnRemoteReportsChangedAsync(e));
        _sync.RemoteWellsChanged += (_, e) =>
            MainThread.BeginInvokeOnMainThread(() => _ = OnRemoteWellsChangedAsync(e));
        // Reacts only when IsOpen turns false, that is, when the overlay closes, so settings
        // changed inside it are picked up at that point.
        _overlay.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName != nameof(IShellOverlayService.IsOpen) || _overlay.IsOpen)
                return;
            RefreshAfterOverlayClosed();
        };
        // Shows the loading text until InitializeAsync selects a well or clears the title.
        WellTitle = _localization.Get("Status_Loading");
        RefreshOutputTabs();
        RefreshTabs();
        RefreshMenuGroups();
        ApplyWindowTitle();
    }

    /// <summary>
    /// Raises change notices without changing any values, so bindings that depend on these
    /// selections re-evaluate under the new theme.
    /// </summary>
    private void RefreshChromeForTheme()
    {
        OnPropertyChanged(nameof(SelectedReportId));
        OnPropertyChanged(nameof(SelectedTab));
        OnPropertyChanged(nameof(SelectedOutputTab));
    }

    /// <summary>
    /// Rebuilds the translated lists, then raises notices for computed labels that have no backing
    /// field to notify on their own. The output title is rebuilt only when a report is open,
    /// because it needs that report's number.
    /// </summary>
    private void OnLanguageChanged()
    {
        RefreshMenuGroups();
        RefreshTabs();
        RefreshOutputTabs();
        StatusBarText = BuildStatusBarText();

        if (_activeReport is not null)
            OutputWorkspaceTitle = FormatOutputWorkspaceTitle(_activeReport.ReportNumber);

        WellTab.RefreshLocalization();
        PumpTab.RefreshLocalization();
        MudTab.RefreshLocalization();
        VolumeTab.RefreshLocalization();
        SurveyTab.RefreshLocalization();
        InventoryTab.RefreshLocalization();
        ConcentrationTab.RefreshLocalization();
        FenmeRixTab.RefreshLocalization();
        RefreshReportListLocalization();
        ApplyWindowTitle();

        OnPropertyChanged(nameof(WindowTitle));
        OnPropertyChanged(nameof(UiFlowDirection));
        OnPropertyChanged(nameof(BtnReportsLabel));
        OnPropertyChanged(nameof(BtnDashboardLabel));
        OnPropertyChanged(nameof(BtnSyncLabel));
        RefreshSyncPresentation();
        OnPropertyChanged(nameof(EmptyNoReportLabel));
        OnPropertyChanged(nameof(EmptyHintLabel));
        OnPropertyChanged(nameof(EmptyNewWellReportLabel));
        OnPropertyChanged(nameof(EmptyCreateWellLabel));
        OnPropertyChanged(nameof(EmptyImportWellLabel));
        OnPropertyChanged(nameof(EmptyTitleText));
        OnPropertyChanged(nameof(EmptyHintText));
    }

    /// <summary>
    /// Labels come from the resource key "Tab_" plus the tab key; for example, key "Well" reads
    /// "Tab_Well".
    /// </summary>
    private void RefreshTabs()
    {
        Tabs.Clear();
        foreach (var key in TabKeys)
        {
            Tabs.Add(new TabItemVm
            {
                Key = key,
                Label = _localization.Get("Tab_" + key)
            });
        }
    }

    /// <summary>
    /// Each item re-renders its own text; this also runs when display units change, so listed
    /// values follow the new unit.
    /// </summary>
    private void RefreshReportListLocalization()
    {
        foreach (var item in ReportItems)
            item.Refresh(_localization);
    }

    /// <summary>
    /// The Code strings, including the em dash in the cost variants, are identifiers kept separate
    /// from the translated labels.
    /// </summary>
    private void RefreshOutputTabs()
    {
        OutputTabs.Clear();
        OutputTabs.Add(new LocalizedOptionVm { Code = "Summary", Label = _localization.Get("Out_Tab_Summary") });
        OutputTabs.Add(new LocalizedOptionVm { Code = "Cost", Label = _localization.Get("Col_Cost") });
        OutputTabs.Add(new LocalizedOptionVm { Code = "Cost — Product", Label = _localization.Get("Out_Tab_CostProduct") });
        OutputTabs.Add(new LocalizedOptionVm { Code = "Cost — Group", Label = _localization.Get("Out_Tab_CostGroup") });
    }

    /// <summary>
    /// If Out_Title reads "Output" and Status_Report is a format like "Report {0}", report 12 gives
    /// "Output — Report 12".
    /// </summary>
    private string FormatOutputWorkspaceTitle(int reportNo) =>
        _localization.Get("Out_Title") + " — " +
        string.Format(_localization.Get("Status_Report"), reportNo);

    /// <summary>
    /// Only the first window is updated; nothing happens when the application has no window yet.
    /// </summary>
    private void ApplyWindowTitle()
    {
        var window = Application.Current?.Windows.FirstOrDefault();
        if (window is not null)
            window.Title = WindowTitle;
    }

    /// <summary>
    /// Only a change of cloud sync from off to on starts an immediate sync, and that sync is not
    /// awaited. The well context is reloaded only when a well is open, so data edited while the
    /// overlay was open is shown.
    /// </summary>
    private void RefreshAfterOverlayClosed()
    {
        var wasSyncEnabled = IsCloudSyncEnabled;
        IsCloudSyncEnabled = _settings.Load().EnableCloudSync;
        RefreshSyncPresentation();
        if (!wasSyncEnabled && IsCloudSyncEnabled)
            _ = RunSyncAsync();
        RefreshMenuGroups();
        StatusBarText = BuildStatusBarText();
        RemarksTab.RefreshAiState();
        WellTab.RefreshWarningDisplay();
        UpdateOutputAiInsight();
        if (_activeWell is not null)
            _ = RefreshWellContextAsync();
    }

    private void ApplyReadOnlyToTabs()
    {
        foreach (var tab in _tabs)
            tab.SetReadOnly(IsReportLocked);
    }

    /// <summary>
    /// Events for other wells are ignored. The flag is cleared first, so only a change found during
    /// this refresh keeps the cycle status from being written over the status that path set.
    /// </summary>
    private async Task OnRemoteReportsChangedAsync(RemoteReportsChangedEventArgs e)
    {
        if (_activeWell is null || e.WellId != _activeWell.Id)
            return;

        _openReportChangedRemotely = false;
        await RefreshAfterRemoteSyncAsync();
        if (_settings.Load().EnableCloudSync && !_openReportChangedRemotely)
            SyncStatus = FormatCycleStatus(e.Cycle, 0);
    }

    /// <summary>
    /// Skipped before startup finishes, because InitializeAsync loads the wells itself, and also
    /// when nothing was applied. Selection is restored by id and becomes null if the well is gone.
    /// </summary>
    private async Task OnRemoteWellsChangedAsync(RemoteWellsChangedEventArgs e)
    {
        if (!_initialized || e.AppliedCount <= 0)
            return;

        var selectedId = SelectedWellItem?.Id;
        await LoadWellsAsync();
        if (selectedId is not null)
            SelectedWellItem = Wells.FirstOrDefault(w => w.Id == selectedId);
    }

    [RelayCommand]
    private async Task InitializeAsync()
    {
        // Later calls only refresh the current well and offer the trial again.
        if (_initialized)
        {
            await RefreshWellContextAsync();
            await _trialOffer.TryPresentAsync();
            return;
        }

        try
        {
            await _dbInit.InitializeAsync();
        }
        catch (DatabaseCorruptException ex)
        {
            StatusBarText = "Database integrity check failed.";
            await ShellUi.AlertAsync("Database integrity", ex.Message, "OK");
            return;
        }

        // Interrupted reports and drafts are handled before wells load and a well is selected.
        PreserveInterruptedNewReports();
        await TryRecoverDraftAsync();
        await RefreshAccountMenuAsync();
        await LoadWellsAsync();
        var settings = _settings.Load();
        WellListItem? selected = null;
        // The last used well is preferred; if it no longer exists, the first listed well is used.
        if (settings.LastWellId is { } lastWellId)
            selected = Wells.FirstOrDefault(w => w.Id == lastWellId);
        selected ??= Wells.FirstOrDefault();
        if (selected is not null)
            await SelectWellAsync(selected);
        else
        {
            // With no wells, the remembered well and report ids are cleared, so the next start
            // does not look for them.
            WellTitle = "";
            MetaWell = "";
            ClearWorkspace();
            var snapshot = _settings.Load();
            snapshot.LastWellId = null;
            snapshot.LastReportId = null;
            _settings.Save(snapshot);
        }

        // RunSyncAsync checks the setting again, but here sync also requires an open well.
        if (_activeWell is not null && _settings.Load().EnableCloudSync)
            await RunSyncAsync();

        RefreshSyncPresentation();
        // Set only after startup completes, so remote well events that arrive earlier are ignored.
        _initialized = true;
        await _trialOffer.TryPresentAsync();
    }

    private void PreserveInterruptedNewReports()
    {
        var leftovers = _newUnsavedReportIds.LoadLeftovers();
        if (leftovers.Count == 0)
            return;

        AppDiagnostics.Info(
            "Startup",
            $"Preserved {leftovers.Count} report(s) from an interrupted session.");
        _newUnsavedReportIds.ClearLeftovers();
    }

    [RelayCommand]
    private async Task RefreshWellContextAsync()
    {
        // Ids are captured before the awaits below, because those awaits can let other handlers
        // change the active well and report.
        var activeWellId = _activeWell?.Id;
        var activeReportId = _activeReportId;
        var wellChanged = false;

        await LoadWellsAsync();

        if (activeWellId is { } wellId)
        {
            var well = await _wells.GetAsync(wellId);
            // The well counts as changed when it was deleted, when none was held, or when its
            // UpdatedAt differs; if it was deleted, _activeWell becomes null and the report step
            // is skipped.
            wellChanged = well is null
                || _activeWell is null
                || well.UpdatedAt != _activeWell.UpdatedAt;

            if (wellChanged)
                _activeWell = well;

            if (_activeWell is not null)
            {
                WellTitle = _activeWell.Name;
                MetaWell = _activeWell.Name;
                UpdateOutputFolderPath();
            }
        }

        // The open report is reloaded only if it is still listed after the reload.
        if (activeReportId is { } reportId && _activeWell is not null)
        {
            await LoadReportListAsync();
            var item = ReportItems.FirstOrDefault(r => r.Id == reportId);
            // The report is reloaded only when its well changed or the stored copy differs.
            if (item is not null && (wellChanged || await StoredReportDiffersAsync(reportId)))
                await SelectReportCoreAsync(item, forceReload: true);
        }
    }

    /// <summary>
    /// Returns true when the open report is not this id, since there is nothing to compare, when
    /// the stored copy is missing, or when UpdatedAt differs.
    /// </summary>
    private async Task<bool> StoredReportDiffersAsync(Guid reportId)
    {
        if (_activeReport is null || _activeReport.Id != reportId)
            return true;

        var stored = await _reports.GetAsync(reportId);
        return stored is null || stored.UpdatedAt != _activeReport.UpdatedAt;
    }

    /// <summary>
    /// The list is rebuilt from the repository and holds only ids and names.
    /// </summary>
    private async Task LoadWellsAsync()
    {
        Wells.Clear();
        foreach (var w in await _wells.ListAsync())
            Wells.Add(new WellListItem(w.Id, w.Name));
    }

    private async Task SelectWellAsync(WellListItem? item)
    {
        if (item is null)
            return;

        // While a report is saving, the selection snaps back to the active well and nothing else
        // happens.
        if (_reportSaveInProgress)
        {
            SelectedWellItem = Wells.FirstOrDefault(w => w.Id == _activeWell?.Id);
            return;
        }

        // Confirmation is asked only when switching to a different well.
        if (_activeWell?.Id != item.Id && !await ConfirmLeaveActiveReportAsync())
            return;

        // Each call takes a new version, and after every await a newer call makes this one stop.
        // For example, if A and then B are clicked quickly and A's lookup returns after B began, A
        // returns without touching state.
        var version = ++_wellSelectVersion;
        SelectedWellItem = item;
        var well = await _wells.GetAsync(item.Id);
        if (well is null || version != _wellSelectVersion)
            return;

        _activeWell = well;
        WellTitle = _activeWell.Name;
        MetaWell = _activeWell.Name;
        UpdateOutputFolderPath();
        SelectedReportItem = null;
        _activeReport = null;
        _activeReportId = null;
        NotifyWellContextChanged();
        if (version != _wellSelectVersion)
            return;

        await LoadReportListAsync();
        if (version != _wellSelectVersion)
            return;

        // An empty report list clears the workspace; otherwise the workspace is left as the list
        // load set it.
        if (ReportItems.Count == 0)
            ClearWorkspace();

        // The last well is saved only after a selection that was not overtaken by a newer one.
        var settings = _settings.Load();
        settings.LastWellId = _activeWell.Id;
        _settings.Save(settings);
    }

    [RelayCommand]
    private async Task SyncNowAsync() => await RunSyncAsync();

    /// <summary>
    /// When sync is disabled this does nothing; when offline it only shows the queued status.
    /// IsSyncing is reset in finally, even if the cycle throws.
    /// </summary>
    private async Task RunSyncAsync()
    {
        if (!_settings.Load().EnableCloudSync)
            return;

        if (!_sync.IsOnline)
        {
            SyncStatus = _localization.Get("Status_OfflineQueued");
            return;
        }

        IsSyncing = true;
        try
        {
            var cycle = await _sync.RunSyncCycleAsync();
            // Lists are reloaded only when the cycle pulled or deleted something.
            if (cycle.Pulled > 0 || cycle.Deleted > 0)
                await RefreshAfterRemoteSyncAsync();

            SyncStatus = FormatCycleStatus(cycle, 0, IsSyncOnline);
            StatusBarText = BuildStatusBarText();

            // Skipped counts remote changes that lost to a newer local copy; the user is told so
            // they can review those reports.
            if (cycle.Skipped > 0)
            {
                await ShellUi.AlertAsync(
                    "Sync conflicts",
                    $"{cycle.Skipped} remote change(s) were not applied because your local copy is newer. Review the affected reports and save again if needed.",
                    "OK");
            }
        }
        finally
        {
            IsSyncing = false;
        }
    }

    /// <summary>
    /// Keeps the previously open or selected report after a sync. If it is still listed and open,
    /// with no switch or save in progress, it is reconciled in place; otherwise it is selected
    /// again. If it is gone, the first report is selected, or the workspace is cleared when none
    /// remain.
    /// </summary>
    private async Task RefreshAfterRemoteSyncAsync()
    {
        var previousId = _activeReportId ?? SelectedReportItem?.Id;
        await LoadReportListAsync();
        if (previousId is not { } id)
            return;

        var match = ReportItems.FirstOrDefault(r => r.Id == id);
        if (match is not null)
        {
            if (_activeReportId == id && !_reportSwitching && !_reportSaveInProgress)
                await ReconcileOpenReportWithRemoteAsync();
            else
                await SelectReportAsync(match);
        }
        else if (ReportItems.Count > 0)
            SelectedReportItem = ReportItems[0];
        else
            ClearWorkspace();
    }
}
