/*
 * Holds the shell view model's injected services, its shell-level state flags and the read-only
 * projections the shell UI binds to. Fields marked ObservableProperty are turned into public
 * change-notifying properties by the CommunityToolkit source generator, and
 * NotifyPropertyChangedFor makes a change to one of them also raise notifications for derived
 * properties such as ShowReportTabs, ShowEmptyWorkspace, SyncDotBindingValue and ShowSyncControls.
 * The collection properties hand out the class's own collection fields, while the label properties
 * look up localized text through localizationService on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using global::App.Client.Maui.Localization;
using global::App.Client.Maui.Services;
using global::App.Client.Maui.Ui;
using App.Core.AI;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using App.Infrastructure.Data;
using Microsoft.Maui;
using VeldaNex.Core.Entities;
using Resources;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Root shell view model.
/// </summary>
public partial class MainShellViewModel : ObservableObject
{
    private readonly IWellRepository wellRepository;
    private readonly IReportRepository reportRepository;
    private readonly SoldeVanDatabaseInitializer databaseInitializer;
    private readonly ISyncService syncService;
    private readonly IReportExportService reportExportService;
    private readonly ICalvorixImportService calvorixImportService;
    private readonly IWellExchangeService wellExchangeService;
    private readonly IAppSettingsStore settingsStore;
    private readonly IFolderPickerService folderPickerService;
    private readonly IDataBackupService dataBackupService;
    private readonly IMudAiService mudAiService;
    private readonly ActiveReportSession activeReportSession;
    private readonly WellPickSession wellPickSession;
    private readonly OverlayPickerService overlayPickerService;
    private readonly IShellOverlayService shellOverlayService;
    private readonly ShellNavigationBroker shellNavigationBroker;
    private readonly ILocalizationService localizationService;
    private readonly AppSignOutService appSignOutService;
    private readonly IAppAccessService appAccessService;
    private readonly TrialOfferPresenter trialOfferPresenter;
    private readonly IReportDraftService reportDraftService;
    private readonly ReportAutosaveHost reportAutosaveHost;
    private readonly ReportLeaveGuard reportLeaveGuard;
    private readonly IReadOnlyList<IReportTab> reportTabs;

    private string lastFingerprint;

    private bool isLoading;

    private CancellationTokenSource loadCancellation;

    private System.Nullable<System.Guid> pendingReportId;

    /// <summary>
    /// The generator emits a public Title property that raises PropertyChanged only when the
    /// assigned value differs from the current one.
    /// </summary>
    [ObservableProperty]
    private string title;

    /// <summary>
    /// Toggling the report panel also raises a notification for ShowReportTabs, so bindings on that
    /// computed property re-read it even though it has no setter of its own.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    private bool isReportPanelOpen;

    [ObservableProperty]
    private bool isSyncing;

    /// <summary>
    /// A change here re-notifies both sync properties below, which read IsCloudSyncEnabled; without
    /// these attributes the sync dot and sync controls would keep showing their old state after the
    /// toggle flips.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SyncDotBindingValue))]
    [NotifyPropertyChangedFor(nameof(ShowSyncControls))]
    private bool cloudSyncToggle;

    [ObservableProperty]
    private bool isLoadingReports;

    [ObservableProperty]
    private bool isSaving;

    [ObservableProperty]
    private bool isExporting;

    [ObservableProperty]
    private bool isImporting;

    /// <summary>
    /// Opening or closing the well panel refreshes both computed workspace visibilities,
    /// ShowReportTabs and ShowEmptyWorkspace, in one change.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    [NotifyPropertyChangedFor(nameof(ShowEmptyWorkspace))]
    private bool isWellPanelOpen;

    [ObservableProperty]
    private bool isDirty;

    [ObservableProperty]
    private decimal flowRate;

    [ObservableProperty]
    private bool isOutputRefreshing;

    [ObservableProperty]
    private WellListItem selectedWell;

    [ObservableProperty]
    private bool isMenuOpen;

    // Feature tab sub-VMs.
    private readonly WellTabViewModel wellTabModel;
    
    private readonly SurveyTabViewModel surveyTabModel;
    
    private readonly MudTabViewModel mudTabModel;
    
    private readonly InventoryTabViewModel inventoryTabModel;
    
    private readonly PumpTabViewModel pumpTabModel;
    
    private readonly VolumeTabViewModel volumeTabModel;
    private readonly ConcentrationTabViewModel concentrationTabModel;
    private readonly FenmeRixTabViewModel fenmeRixTabModel;
    private readonly RemarksTabViewModel remarksTabModel;

    [ObservableProperty]
    private ReportListItemVm currentReportItem;

    private DailyReport currentReport;

    private readonly ExcelImportWorkflow excelImportWorkflow;

    /// <summary>
    /// HasWellSelected is computed from this field, and the empty-state labels choose their text
    /// from HasWellSelected.
    /// </summary>
    private Well currentWell;

    private System.Nullable<System.Guid> currentReportId;

    private bool isEditingLocked;

    private int pendingSaveCount;

    private int pendingLoadCount;

    private bool isInitialized;

    private bool isNavigating;

    private System.Nullable<System.Guid> lastReportId;

    [ObservableProperty]
    private bool isWellBusy;

    /// <summary>
    /// Exposes IsCloudSyncEnabled under the name the cloudSyncToggle attribute notifies for, which
    /// gives the sync controls a refresh when the toggle changes.
    /// </summary>
    public bool ShowSyncControls
    {
        get
        {
            return IsCloudSyncEnabled;
        }
    }

    /// <summary>Tri-state for the green/red connection dot: null while cloud
    /// sync is disabled, otherwise the actual connection state.</summary>
    public object SyncDotBindingValue
    {
        // The return type is object so that null can sit beside a boxed bool: with sync disabled
        // the result is null, and with sync enabled but offline it is false.
        get
        {
            if (!IsCloudSyncEnabled)
            {
                return null;
            }

            return IsSyncOnline;
        }
    }

    /// <summary>True when a report is selected and the output page is not showing.</summary>
    public bool ShowReportTabs
    {
        // Worked cases: a report selected while the output page shows gives false; a report
        // selected with output hidden gives true; no report selected gives false whatever
        // IsShowingOutput holds.
        get
        {
            if (HasReportSelected)
            {
                return !IsShowingOutput;
            }

            return false;
        }
    }

    /// <summary>Drives the empty-state overlay visibility as a single property
    /// combining the empty state with the output page being hidden.</summary>
    public bool ShowEmptyWorkspace
    {
        // The empty overlay shows only when ShowEmptyState holds and the output page is hidden, so
        // the output page always covers the empty state.
        get
        {
            if (ShowEmptyState)
            {
                return !IsShowingOutput;
            }

            return false;
        }
    }

    /// <summary>True when the active report snapshot may be edited in the UI.</summary>
    public bool IsReportEditable
    {
        // Both conditions must hold: a selected but locked report gives false, and with no report
        // selected the result is false even if IsReportLocked is false.
        get
        {
            return HasReportSelected && !IsReportLocked;
        }
    }

    public bool HasWellSelected
    {
        get
        {
            return currentWell != null;
        }
    }

    /// <summary>
    /// Each output property returns the same collection instance on every read, so the UI can bind
    /// once and still pick up in-place adds and removes through ObservableCollection notifications.
    /// </summary>
    public ObservableCollection<OutputGeometryDisplayRow> OutputGeometry
    {
        get
        {
            return geometryRows;
        }
    }

    public ObservableCollection<OutputCirculationDisplayRow> OutputCirculation
    {
        get
        {
            return circulationRows;
        }
    }

    public ObservableCollection<OutputHydraulicsDisplayRow> OutputHydraulics
    {
        get
        {
            return hydraulicsRows;
        }
    }

    public ObservableCollection<OutputSolidsDisplayRow> OutputSolids
    {
        get
        {
            return solidsRows;
        }
    }

    public ObservableCollection<OutputMetricDisplayRow> OutputBitHydraulics
    {
        get
        {
            return bitHydraulicsRows;
        }
    }

    /// <summary>
    /// OutputVolumes is backed by secondaryMetricRows, which holds the same row type as
    /// OutputBitHydraulics but is a separate collection.
    /// </summary>
    public ObservableCollection<OutputMetricDisplayRow> OutputVolumes
    {
        get
        {
            return secondaryMetricRows;
        }
    }

    public ObservableCollection<OutputCostDisplayRow> OutputCost
    {
        get
        {
            return costRows;
        }
    }

    /// <summary>
    /// Both cost views share OutputCostDisplayRow but read separate collections, costRows and
    /// costByProductRows, so filling one leaves the other unchanged.
    /// </summary>
    public ObservableCollection<OutputCostDisplayRow> OutputCostByProduct
    {
        get
        {
            return costByProductRows;
        }
    }

    public ObservableCollection<OutputCostGroupDisplayRow> OutputCostByGroup
    {
        get
        {
            return costByGroupRows;
        }
    }

    public ObservableCollection<LocalizedOptionVm> OutputTabs
    {
        get
        {
            return outputOptions;
        }
    }

    public ObservableCollection<WellListItem> Wells
    {
        get
        {
            return wellItems;
        }
    }

    public ObservableCollection<ShellMenuGroup> MenuGroups
    {
        get
        {
            return menuGroups;
        }
    }

    public ObservableCollection<ReportListItemVm> ReportItems
    {
        get
        {
            return reportItems;
        }
    }

    public ObservableCollection<TabItemVm> Tabs
    {
        get
        {
            return tabItems;
        }
    }

    /// <summary>
    /// The text is fetched from localizationService on each read rather than cached, so a read made
    /// after the language changes returns the current translation.
    /// </summary>
    public string WindowTitle
    {
        get
        {
            return localizationService.Get(StringTable.GR());
        }
    }

    /// <summary>
    /// Maps the localization service's right-to-left flag onto the MAUI FlowDirection that layouts
    /// consume.
    /// </summary>
    public FlowDirection UiFlowDirection
    {
        get
        {
            if (!localizationService.IsRightToLeft)
            {
                return FlowDirection.LeftToRight;
            }

            return FlowDirection.RightToLeft;
        }
    }

    public string BtnReportsLabel
    {
        get
        {
            return localizationService.Get(StringTable.rQ());
        }
    }

    public string BtnDashboardLabel
    {
        get
        {
            return localizationService.Get(StringTable.rq());
        }
    }

    public string BtnSyncLabel
    {
        get
        {
            return localizationService.Get(StringTable.rR());
        }
    }

    public string EmptyNoReportLabel
    {
        get
        {
            return localizationService.Get(StringTable.rr());
        }
    }

    public string EmptyHintLabel
    {
        get
        {
            return localizationService.Get(StringTable.rS());
        }
    }

    /// <summary>
    /// Returns one of two localized captions depending on whether a well is selected, so the same
    /// button text can follow the selection state.
    /// </summary>
    public string EmptyNewWellReportLabel
    {
        get
        {
            if (!HasWellSelected)
            {
                return localizationService.Get(StringTable.rs());
            }

            return localizationService.Get(StringTable.jM());
        }
    }

    public string EmptyCreateWellLabel
    {
        get
        {
            return localizationService.Get(StringTable.rT());
        }
    }

    public string EmptyImportWellLabel
    {
        get
        {
            return localizationService.Get(StringTable.rt());
        }
    }

    /// <summary>
    /// With no well selected a dedicated localized title is returned; once a well is selected it
    /// falls back to EmptyNoReportLabel, so the two properties show the same text in that case.
    /// </summary>
    public string EmptyTitleText
    {
        get
        {
            if (!HasWellSelected)
            {
                return localizationService.Get(StringTable.rU());
            }

            return EmptyNoReportLabel;
        }
    }

    /// <summary>
    /// Follows the same split as EmptyTitleText: a separate hint while no well is selected,
    /// otherwise the shared EmptyHintLabel text.
    /// </summary>
    public string EmptyHintText
    {
        get
        {
            if (!HasWellSelected)
            {
                return localizationService.Get(StringTable.ru());
            }

            return EmptyHintLabel;
        }
    }

    /// <summary>
    /// Tab accessors return the readonly sub view model fields directly.
    /// </summary>
    public WellTabViewModel WellTab
    {
        get
        {
            return wellTabModel;
        }
    }

    public SurveyTabViewModel SurveyTab
    {
        get
        {
            return surveyTabModel;
        }
    }

    public MudTabViewModel MudTab
    {
        get
        {
            return mudTabModel;
        }
    }

    public InventoryTabViewModel InventoryTab
    {
        get
        {
            return inventoryTabModel;
        }
    }

    public PumpTabViewModel PumpTab
    {
        get
        {
            return pumpTabModel;
        }
    }

    public VolumeTabViewModel VolumeTab
    {
        get
        {
            return volumeTabModel;
        }
    }

    public ConcentrationTabViewModel ConcentrationTab
    {
        get
        {
            return concentrationTabModel;
        }
    }

    public FenmeRixTabViewModel FenmeRixTab
    {
        get
        {
            return fenmeRixTabModel;
        }
    }

    public RemarksTabViewModel RemarksTab
    {
        get
        {
            return remarksTabModel;
        }
    }

    /// <summary>
    /// Yields Guid.Empty when SelectedReportItem is null, so callers get a non-null value and must
    /// treat Guid.Empty as meaning that no report is selected.
    /// </summary>
    public Guid SelectedReportId
    {
        get
        {
            return SelectedReportItem?.Id ?? Guid.Empty;
        }
    }
}
