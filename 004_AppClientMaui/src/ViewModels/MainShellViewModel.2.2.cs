/*
 * Acts as the shell's central view model: the constructor stores the injected services and the
 * nine report tab models, hands its own methods to the report session, autosave host, leave guard
 * and well tab as callbacks, and subscribes to language, theme, navigation, sync and overlay
 * events. It then builds the tab, output-tab and menu lists and sets the window title. The helpers
 * below rebuild the localized labels on demand, re-read settings, reset the workspace when no
 * report is selected, filter the report list, and move the selection. The selection-changing
 * helpers raise the isNavigating flag while they run.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Ui;
using App.Core.AI;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Settings;
using App.Core.Sync;
using App.Client.Maui.Services;
using VeldaNex.Core.Services.WellboreSimulator;
using App.Infrastructure.Data;
using App.Client.Maui.Localization;
using VeldaNex.Data.Entities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using App.Core.Licensing;
using App.Infrastructure.Diagnostics;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private readonly GuidListStore traceLog = new();

    [ObservableProperty] private string metaWell = "";
    [ObservableProperty]
    private bool showEmptyWorkspace = true;
    /// <summary>
    /// The constructor overwrites this fallback with the localized "home.well.none" text, so the
    /// literal only shows before construction finishes.
    /// </summary>
    [ObservableProperty] private string wellTitle = "钻井液记录软件";

    // ── Sync indicator (bottom-left Grid.Column=2 dot) ──
    [ObservableProperty, NotifyPropertyChangedFor(nameof(SyncDotBindingValue))]
    private bool isSyncOnline = true;

    [ObservableProperty] private string metaDate = "";
    [ObservableProperty] private string metaReportNo = "";
    [ObservableProperty] private string metaMd = "";
    [ObservableProperty] private string statusBarText = "";
    [ObservableProperty] private string outputWorkspaceTitle = "";
    [ObservableProperty] private string reportSearchText = "";
    [ObservableProperty] private string selectedTabKey = "";
    /// <summary>
    /// Starts on the overview code, which RebuildOutputTabs always adds as the first output tab.
    /// </summary>
    [ObservableProperty] private string selectedOutputCode = OutputWorkspaceService.OverviewTab;

    [ObservableProperty] private IReadOnlyList<Segment> wellboreSegments = Array.Empty<Segment>();
    [ObservableProperty] private decimal defaultMeasuredDepth = 1000m;

    /// <summary>
    /// These collections are readonly, so their instances are created once and never replaced;
    /// views can bind to them for the view model's whole lifetime.
    /// </summary>
    private readonly ObservableCollection<OutputGeometryDisplayRow> geometryRows = new();
    private readonly ObservableCollection<OutputCirculationDisplayRow> circulationRows = new();
    private readonly ObservableCollection<OutputHydraulicsDisplayRow> hydraulicsRows = new();
    private readonly ObservableCollection<OutputSolidsDisplayRow> solidsRows = new();
    private readonly ObservableCollection<OutputMetricDisplayRow> bitHydraulicsRows = new();
    private readonly ObservableCollection<OutputMetricDisplayRow> secondaryMetricRows = new();
    private readonly ObservableCollection<OutputCostDisplayRow> costRows = new();
    private readonly ObservableCollection<OutputCostDisplayRow> costByProductRows = new();
    private readonly ObservableCollection<OutputCostGroupDisplayRow> costByGroupRows = new();

    private readonly ObservableCollection<LocalizedOptionVm> outputOptions = new();

    private readonly ObservableCollection<WellListItem> wellItems = new();
    private readonly ObservableCollection<ShellMenuGroup> menuGroups = new();
    private readonly ObservableCollection<ReportListItemVm> reportItems = new();

    [ObservableProperty] private string reportNumberText = "";
    [ObservableProperty] private string emptyStateText = "";
    [ObservableProperty] private string searchPlaceholderText = "";

    private readonly ObservableCollection<TabItemVm> tabItems = new();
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
        wellRepository = wells;
        reportRepository = reports;
        databaseInitializer = dbInit;
        syncService = sync;
        reportExportService = export;
        calvorixImportService = calvorixImport;
        wellExchangeService = wellExchange;
        settingsStore = settings;
        folderPickerService = folderPicker;
        dataBackupService = backup;
        mudAiService = ai;
        activeReportSession = reportSession;
        excelImportWorkflow = excelImport;
        wellPickSession = wellPick;
        overlayPickerService = picker;
        shellOverlayService = overlay;
        shellNavigationBroker = navigation;
        localizationService = localization;
        appSignOutService = signOut;
        appAccessService = access;
        trialOfferPresenter = trialOffer;
        reportDraftService = drafts;
        reportAutosaveHost = autosaveHost;
        reportLeaveGuard = leaveGuard;
        // Registration hands method groups to the autosave host and leave guard; those services
        // decide when to invoke them.
        reportAutosaveHost.Register(RunStartupAsync);
        reportLeaveGuard.Register(LoadReportsAsync2);

        ReportItems.CollectionChanged += OnReportsCollectionChanged;
        // Applying the saved language here, before any label is built, means the tabs, menu and
        // titles created at the end of the constructor come out in the configured language.
        localizationService.ApplyFromSettings(settingsStore.Load().Language);
        localizationService.LanguageChanged += OnAppearing;
        MudAppTheme.Changed += OnWindowActivated;

        shellNavigationBroker.ActionRequested += LoadWellAsync;
        // The report session does not reference the shell; it calls back through these delegate
        // slots, so each slot must be filled before the session triggers an apply, reload or
        // import refresh.
        activeReportSession.ApplyReportChangesAsync = ValidateReportAsync;
        activeReportSession.ReloadReportTabsAsync = ReloadTabsAsync;
        activeReportSession.RefreshAfterWellCatalogChangeAsync = CloseReportAsync;
        activeReportSession.RefreshShellAfterImportAsync = ReselectAfterImportAsync;
        activeReportSession.PrepareForImportAsync = RefreshReportsAsync;
        activeReportSession.RefreshAfterExcelImportAsync = ReorderReportsAsync;

        wellTabModel = wellTab;
        surveyTabModel = surveyTab;
        mudTabModel = mudTab;
        inventoryTabModel = inventoryTab;

        // The well tab gets a delegate, not a value, so the previous measured depth is computed
        // from this view model's state each time the tab asks.
        wellTab.PreviousReportMd = GetMaxMeasuredDepth;
        pumpTabModel = pumpTab;
        volumeTabModel = volumeTab;
        concentrationTabModel = concentrationTab;
        fenmeRixTabModel = fenmeRixTab;
        remarksTabModel = remarksTab;
        // The order here is the order ApplyReadOnlyToTabs walks; all nine tab models are included.
        reportTabs = new ReadOnlyListWrapper<IReportTab>(new IReportTab[] { wellTab, surveyTab, mudTab, inventoryTab, pumpTab, volumeTab, concentrationTab, fenmeRixTab, remarksTab });

        IsCloudSyncEnabled = settingsStore.Load().EnableCloudSync;
        // The online flag is seeded before RefreshSyncDisplay runs so the first drawing of the
        // sync dot matches the service's current state.
        IsSyncOnline = syncService.IsOnline;

        RefreshSyncDisplay();
        syncService.StateChanged += OnSyncStateChanged;
        syncService.RemoteReportsChanged += OnRemoteReportsChanged;
        syncService.RemoteWellsChanged += OnRemoteWellsChanged;
        shellOverlayService.PropertyChanged += OnSettingsPropertyChanged;
        WellTitle = localizationService.Get("home.well.none");
        RebuildOutputTabs();
        RebuildTabs();
        RebuildMenu();
        UpdateWindowTitle();
    }

    /// <summary>
    /// Raises change notifications for the computed workspace and picker visibility properties so
    /// the bindings re-read them.
    /// </summary>
    private void NotifyWorkspaceChanged()
    {
        OnPropertyChanged(nameof(ShowEmptyWorkspace));
        OnPropertyChanged(nameof(IsWellPickerOpen));
        OnPropertyChanged(nameof(IsPickerVisibleSubCategory));
    }

    /// <summary>
    /// Run after a language or appearance change: rebuilds every label collection from fresh
    /// localization strings, asks eight of the tab models to refresh their own text, and raises
    /// change notifications for computed titles and visibility properties whose getters read
    /// localized or permission state.
    /// </summary>
    private void OnThemeChanged()
    {
        RebuildMenu();
        RebuildTabs();
        RebuildOutputTabs();
        StatusBarText = BuildStatusText();
        // The output workspace title embeds the report number, so it is only rebuilt while a
        // report is open.
        if (currentReport is { } rebuildItem)
        {
            OutputWorkspaceTitle = GetOutputWorkspaceTitle(rebuildItem.ReportNumber);
        }
        WellTab.RefreshLocalization();
        PumpTab.RefreshLocalization();
        MudTab.RefreshLocalization();
        VolumeTab.RefreshLocalization();
        SurveyTab.RefreshLocalization();
        InventoryTab.RefreshLocalization();
        ConcentrationTab.RefreshLocalization();
        FenmeRixTab.RefreshLocalization();
        RefreshReportItems();
        UpdateWindowTitle();
        OnPropertyChanged(nameof(LicenseTabVisibility));
        OnPropertyChanged(nameof(CustomerPermissionVisibility));
        OnPropertyChanged(nameof(CustomerCommercialVisibility));
        OnPropertyChanged(nameof(AdminCommercialVisibility));
        OnPropertyChanged(nameof(AdminPermissionVisibility));
        RefreshSyncDisplay();
        OnPropertyChanged(nameof(AdminTabTitle));
        OnPropertyChanged(nameof(AdminActorTitle));
        OnPropertyChanged(nameof(WindowTitle));
        OnPropertyChanged(nameof(MetaWell));
        OnPropertyChanged(nameof(MetaDate));
        OnPropertyChanged(nameof(MetaReportNo));
        OnPropertyChanged(nameof(MetaMd));
    }

    /// <summary>
    /// One tab per key in TrackedPropertyNames; each label is looked up as TabPrefix followed by
    /// the key.
    /// </summary>
    private void RebuildTabs()
    {
        Tabs.Clear();
        foreach (var key in TrackedPropertyNames)
        {
            Tabs.Add(new TabItemVm { Key = key, Label = localizationService.Get(LocalizationKeys.TabPrefix + key) });
        }
    }

    private void RefreshReportItems()
    {
        foreach (var item in ReportItems)
        {
            item.Refresh(localizationService);
        }
    }

    /// <summary>
    /// Clears and refills the list, so calling it again after a language change leaves exactly four
    /// entries: overview, geometry, circulation and hydraulics.
    /// </summary>
    private void RebuildOutputTabs()
    {
        OutputTabs.Clear();
        OutputTabs.Add(new LocalizedOptionVm { Code = OutputWorkspaceService.OverviewTab, Label = localizationService.Get(LocalizationKeys.UiOutputOverview) });
        OutputTabs.Add(new LocalizedOptionVm { Code = OutputWorkspaceService.GeometryTab, Label = localizationService.Get(LocalizationKeys.UiPageOutputGeometryAlt) });
        OutputTabs.Add(new LocalizedOptionVm { Code = OutputWorkspaceService.CirculationTab, Label = localizationService.Get(LocalizationKeys.UiOutputCirculationTitle) });
        OutputTabs.Add(new LocalizedOptionVm { Code = OutputWorkspaceService.HydraulicsTab, Label = localizationService.Get(LocalizationKeys.UiOutputHydraulicsTitle) });
    }

    private string GetOutputWorkspaceTitle(int reportNumber)
    {
        // The report-number text is used as a format string, with reportNumber passed as its
        // argument.
        return localizationService.Get(LocalizationKeys.OutputTitle)
            + LocalizationDefaults.WorkspaceSeparator
            + string.Format(localizationService.Get(LocalizationKeys.CommonReportNumber), reportNumber);
    }

    private void UpdateWindowTitle()
    {
        // Only the first application window gets the title; before a window exists the call does
        // nothing.
        var window = Application.Current?.Windows.FirstOrDefault();
        if (window is not null)
        {
            window.Title = WindowTitle;
        }
    }

    /// <summary>
    /// Re-reads settings after the overlay reports a change. The previous cloud-sync flag is
    /// captured first so the change can be detected.
    /// </summary>
    private void ApplySettingsChange()
    {
        var before = IsCloudSyncEnabled;
        IsCloudSyncEnabled = settingsStore.Load().EnableCloudSync;
        RefreshSyncDisplay();

        // Only an off-to-on switch starts ApplyCloudSyncChangeAsync; turning sync off, or leaving
        // it on, does not. The task is not awaited.
        if (!before && IsCloudSyncEnabled)
        {
            _ = ApplyCloudSyncChangeAsync();
        }

        RebuildMenu();
        StatusBarText = BuildStatusText();
        RemarksTab.RefreshAiState();
        WellTab.RefreshWarningDisplay();
        UpdateAiInsight();
        // The open report is refreshed without awaiting, and only while a well is loaded.
        if (currentWell is not null)
        {
            _ = RefreshSelectedReportAsync();
        }
    }

    private void ApplyReadOnlyToTabs()
    {
        foreach (var tab in reportTabs)
        {
            // Every tab takes the same lock state, so all editors switch to read-only or editable
            // together.
            tab.SetReadOnly(IsReportLocked);
        }
    }

    private void ClearReportSelection()
    {
        // Pending saves are cancelled before currentReport is nulled, while the report being left
        // is still the current one.
        CancelPendingSave();
        currentReport = null;
        currentReportId = null;
        SelectedReportItem = null;
        HasReportSelected = false;
        ShowEmptyState = true;
        IsShowingOutput = false;
        // The well name stays in the header after the report is deselected; only the
        // report-specific meta fields are blanked.
        MetaWell = currentWell?.Name ?? "";
        MetaDate = "";
        MetaReportNo = "";
        MetaMd = "";
        StatusBarText = "";
        IsReportLocked = false;
        pendingReportId = null;
        // Clearing the fingerprint means the next report loaded is compared against nothing.
        lastFingerprint = null;
        OutputDisplayMapper.Clear(this);
        NotifyReportStateChanged();
    }

    private void NotifyReportStateChanged()
    {
        OnPropertyChanged(nameof(CurrentReportId));
        OnPropertyChanged(nameof(WindowTitle));
        OnPropertyChanged(nameof(MetaReportNo));
        OnPropertyChanged(nameof(MetaMd));
        RebuildMenu();
    }

    private void ApplyReportSearchFilter()
    {
        // A null search text is treated as empty.
        var query = ReportSearchText?.Trim() ?? "";
        // An empty query counts as matching from the start, so the no-matches banner never shows
        // when the search box is blank.
        var hasMatch = query.Length == 0;

        foreach (var item in ReportItems)
        {
            item.IsMatch = item.Matches(query);
            hasMatch |= item.IsMatch;
        }

        // Example: three reports and query "12" that none match gives hasMatch false and
        // HasNoReportMatches true; with zero reports the flag stays false whatever the query.
        HasNoReportMatches = !hasMatch && ReportItems.Count > 0;
    }

    /// <summary>在日报列表上，从当前选中项向后跳 delta（1=下一条，-1=上一条）。</summary>
    private ReportListItemVm? FindReportAtOffset(int delta)
    {
        // With no report open there is no anchor to step from, so nothing is returned.
        if (currentReportId is not { } currentId)
            return null;

        var visible = ReportItems.ToList();
        var index = visible.FindIndex(p => p.Report.Id == currentId);
        // The current id may be missing from the list, for example after a reload; that case also
        // returns null rather than jumping to an end.
        if (index < 0)
            return null;

        // Walks all entries in ReportItems, including those the search filter marked as not
        // matching. Example: items [A, B, C] with B current gives index 1; delta 1 returns C, and
        // delta -1 from A gives -1, which returns null.
        var targetIndex = index + delta;
        if (targetIndex < 0 || targetIndex >= ReportItems.Count)
            return null;

        return ReportItems[targetIndex];
    }

    [RelayCommand]
    private void SelectNextReport()
    {
        // Nothing changes at the end of the list; there is no wrap-around.
        var target = FindReportAtOffset(1);
        if (target is not null)
            SelectedReportItem = target;
    }

    [RelayCommand]
    private void SelectPreviousReport()
    {
        var target = FindReportAtOffset(-1);
        if (target is not null)
            SelectedReportItem = target;
    }

    private static void OpenExternalLink(string url)
    {
        try
        {
            // UseShellExecute makes the operating system open the URL with its default handler
            // instead of treating it as an executable path.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            // A failure is logged as a warning and swallowed, so a bad link never reaches the
            // caller.
            AppDiagnostics.Warn(nameof(MainShellViewModel), "Open external project failed. url=" + url + ": " + exception.Message, exception);
        }
    }

    private void SetSelectedReport(ReportListItemVm item)
    {
        // Resolves by Id to the instance held in ReportItems, so selecting a stale copy of a
        // report still highlights the list's own object; the passed item is used only if no entry
        // matches.
        var target = ReportItems.FirstOrDefault(p => p.Report.Id == item.Report.Id) ?? item;
        if (ReferenceEquals(SelectedReportItem, target))
            return;

        // The flag stays raised while the selection changes and is reset in finally, even if a
        // change handler throws.
        isNavigating = true;
        try
        {
            // Going through null first makes the selection pass through a real null-to-item change
            // before the target is set.
            SelectedReportItem = null;
            SelectedReportItem = target;
            OnPropertyChanged(nameof(ShowEmptyWorkspace));
        }
        finally
        {
            isNavigating = false;
        }
    }

    private void ReselectCurrentReport()
    {
        // If currentReportId is not in the list, item is null and the selection ends cleared.
        var item = ReportItems.FirstOrDefault(p => p.Report.Id == currentReportId);
        isNavigating = true;
        try
        {
            // Setting null then the same item forces change notifications even when the list still
            // holds the already-selected object; ShowEmptyWorkspace is re-announced after each
            // step.
            SelectedReportItem = null;
            OnPropertyChanged(nameof(ShowEmptyWorkspace));
            SelectedReportItem = item;
            OnPropertyChanged(nameof(ShowEmptyWorkspace));
        }
        finally
        {
            isNavigating = false;
        }
    }
}
