#pragma warning disable CS8625
using App.Core.AI;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Infrastructure.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly SoldeVanDatabaseInitializer _dbInit;
    private readonly ISyncService _sync;
    private readonly IReportExportService _export;
    private readonly ICalvorixImportService _calvorixImport;
    private readonly IWellExchangeService _wellExchange;
    private readonly IAppSettingsStore _settings;
    private readonly IFolderPickerService _folderPicker;
    private readonly IDataBackupService _backup;
    private readonly IMudAiService _ai;
    private readonly ActiveReportSession _reportSession;
    private readonly WellPickSession _wellPick;
    private readonly OverlayPickerService _picker;
    private readonly IShellOverlayService _overlay;
    private readonly ShellNavigationBroker _navigation;
    private readonly ILocalizationService _localization;
    private readonly AppSignOutService _signOut;
    private readonly IAppAccessService _access;
    private readonly TrialOfferPresenter _trialOffer;
    private readonly IReportDraftService _drafts;
    private readonly ReportAutosaveHost _autosaveHost;
    private readonly ReportLeaveGuard _leaveGuard;
    private readonly IReadOnlyList<IReportTab> _tabs;
    private string? _savedFingerprint;
    private bool _syncingShellMeta;
    private CancellationTokenSource? _autosaveCts;
    private Guid? _sessionUnlockedReportId;

    /// <summary>
    /// The generator creates a public WellTitle property backed by this field, so setting WellTitle
    /// rather than the field raises PropertyChanged.
    /// </summary>
    [ObservableProperty]
    private string _wellTitle = string.Empty;

    /// <summary>
    /// ShowReportTabs reads this flag, so a change here also raises a notification for
    /// ShowReportTabs; without the attribute, tabs bound to it would keep a stale visibility.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    private bool _hasReportSelected;

    [ObservableProperty]
    private bool _isSyncing;

    /// <summary>
    /// Both derived properties read this flag, so they are re-notified with it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SyncDotBindingValue), nameof(ShowSyncControls))]
    private bool _isCloudSyncEnabled;

    public bool ShowSyncControls => IsCloudSyncEnabled;
    /// <summary>
    /// When cloud sync is off, this returns null rather than false, so the binding gets no online
    /// or offline value; when sync is on, it passes IsSyncOnline through boxed.
    /// </summary>
    public object? SyncDotBindingValue => IsCloudSyncEnabled ? IsSyncOnline : null;

    [ObservableProperty]
    private bool _showPurchaseLicenseMenu;

    [ObservableProperty]
    private bool _metaReportNoInvalid;

    [ObservableProperty]
    private bool _metaMdInvalid;

    [ObservableProperty]
    private bool _isReportLocked;

    /// <summary>
    /// Showing output hides both the report tabs and the empty workspace, so both are re-notified.
    /// For example, with HasReportSelected true, setting this to true makes ShowReportTabs false.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    [NotifyPropertyChangedFor(nameof(ShowEmptyWorkspace))]
    private bool _isShowingOutput;

    public bool ShowReportTabs => HasReportSelected && !IsShowingOutput;

    /// <summary>
    /// While output is shown, the empty workspace stays hidden whatever ShowEmptyState says.
    /// </summary>
    public bool ShowEmptyWorkspace => ShowEmptyState && !IsShowingOutput;

    /// <summary>
    /// True only when a report is selected and it is not locked. A selected report that is locked
    /// gives false.
    /// </summary>
    public bool IsReportEditable => HasReportSelected && !IsReportLocked;

    [ObservableProperty]
    private bool _isOutputCalculating;

    [ObservableProperty]
    private decimal _outputCurrentMdFt;

    [ObservableProperty]
    private bool _hasNoReportMatches;

    [ObservableProperty]
    private WellListItem? _selectedWellItem;

    [ObservableProperty]
    private bool _showOutputAiInsight;

    [ObservableProperty]
    private ReportListItemVm? _selectedReportItem;

    private DailyReport? _activeReport;
    private readonly ExcelImportWorkflow _excelImport;

    private Well? _activeWell;
    private Guid? _activeReportId;
    private bool _initialized;
    private int _wellSelectVersion;
    private int _reportSelectVersion;
    private bool _reportSwitching;
    private bool _reportSaveInProgress;
    private bool _suppressReportSelection;
    private Guid? _switchInFlightId;
    private bool _openReportChangedRemotely;

    [ObservableProperty]
    private bool _mudAiEnabled;

    /// <summary>
    /// Computed from _activeWell on each read and not generated, so it raises no change
    /// notification by itself.
    /// </summary>
    public bool HasWellSelected => _activeWell is not null;

    /// <summary>
    /// Each of these getters calls the localization service on every read and caches nothing.
    /// </summary>
    public string WindowTitle => _localization.Get("App_WindowTitle");
    public FlowDirection UiFlowDirection => _localization.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

    public string BtnReportsLabel => _localization.Get("Btn_Reports");
    public string BtnDashboardLabel => _localization.Get("Btn_Dashboard");
    public string BtnSyncLabel => _localization.Get("Btn_Sync");
    public string EmptyNoReportLabel => _localization.Get("Empty_NoReport");
    public string EmptyHintLabel => _localization.Get("Empty_Hint");
    /// <summary>
    /// With a well active, the empty-state texts prompt for a new report; with no well, they show
    /// the welcome wording.
    /// </summary>
    public string EmptyNewWellReportLabel => HasWellSelected
        ? _localization.Get("Shell_Tip_NewReport")
        : _localization.Get("Empty_NewWellReport");
    public string EmptyCreateWellLabel => _localization.Get("Empty_CreateWell");
    public string EmptyImportWellLabel => _localization.Get("Empty_ImportWell");
    public string EmptyTitleText => HasWellSelected
        ? EmptyNoReportLabel
        : _localization.Get("Empty_Welcome");
    public string EmptyHintText => HasWellSelected
        ? EmptyHintLabel
        : _localization.Get("Empty_WelcomeHint");

    /// <summary>
    /// Get-only auto-properties, so they can be assigned only during construction and stay the same
    /// instances for the view to bind to.
    /// </summary>
    public WellTabViewModel WellTab { get; }
    public SurveyTabViewModel SurveyTab { get; }
    public MudTabViewModel MudTab { get; }
    public InventoryTabViewModel InventoryTab { get; }
    public PumpTabViewModel PumpTab { get; }
    public VolumeTabViewModel VolumeTab { get; }
    public ConcentrationTabViewModel ConcentrationTab { get; }
    public FenmeRixTabViewModel FenmeRixTab { get; }
    public RemarksTabViewModel RemarksTab { get; }

    /// <summary>
    /// Returns Guid.Empty when no report item is selected, so callers always get a non-null value.
    /// </summary>
    public Guid SelectedReportId => SelectedReportItem?.Id ?? Guid.Empty;
}
#pragma warning restore CS8625
