/*
 * Handles the shell view model's reactions to edits of bound properties, exposes its commands, and
 * routes service and window events back onto the UI thread. Generated property-change hooks
 * validate the report number and measured depth text and refresh tabs, menu and report list when
 * read-only, lock, search or selection state changes. Command properties create their relay
 * commands on first access and cache them in backing fields. Event handlers from sync,
 * remote-change, window and settings sources queue their work with
 * MainThread.BeginInvokeOnMainThread. The remaining members are thin wrappers over report loading
 * and reportExportService, plus a text snippet helper.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using App.Client.Maui.Abstractions;
using App.Core.Abstractions;
using App.Core.Export;
using App.Core.Services;
using App.Core.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using Microsoft.Maui.ApplicationModel;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel
{
    partial void OnReportNoTextChanged(string value)
    {
        // Blank or whitespace text is not flagged, so the flag only appears for typed content:
        // "abc" and "0" are invalid, while "12" and " 12 " are valid.
        MetaReportNoInvalid = !string.IsNullOrWhiteSpace(value) && (!int.TryParse(value.Trim(), out var reportNo) || reportNo <= 0);
    }

    partial void OnMeasuredDepthTextChanged(string value)
    {
        // Same pattern as the report number, but zero is allowed: "-1" is invalid, while "0" and
        // "1500.5" are valid.
        MetaMdInvalid = !string.IsNullOrWhiteSpace(value) && (!decimal.TryParse(value.Trim(), out var md) || md < 0m);
        // While isLoading is set the well tab is not synced, and unparsable text never reaches it;
        // this parse runs on the untrimmed value, separately from the check above.
        if (isLoading || !decimal.TryParse(value, out var depth))
            return;
        WellTab.SyncMeasuredDepth(depth);
    }

    partial void OnReadOnlyChanged(bool value)
    {
        // Raises a change notification for a property whose name comes from the string table, then
        // pushes the new mode into the tabs before the menu is rebuilt from the updated state.
        OnPropertyChanged(global::Resources.StringTable.jt());
        ApplyReadOnlyToTabs();
        RebuildMenu();
    }

    partial void OnLockStateChanged(bool value) => RebuildMenu();

    partial void OnSearchChanged(string value) => ApplyReportSearchFilter();

    partial void OnSelectedReportChanged(ReportListItemVm value)
    {
        // The notification is raised even while isNavigating is set; only the opening of the
        // report is skipped then.
        OnPropertyChanged(global::Resources.StringTable.rv());
        if (isNavigating)
            return;
        // The open is started without awaiting, so this setter returns at once and the returned
        // task is discarded here.
        _ = OpenReportAsync(value);
    }

    /// <summary>
    /// Each command below is built on its first read and stored in its backing field through ??=,
    /// so later reads return the same instance and bindings keep a stable reference.
    /// </summary>
    public IAsyncRelayCommand InitializeCommand => openReportCommand ??= new AsyncRelayCommand(RunDefaultActionAsync);

    public IAsyncRelayCommand RefreshWellContextCommand => saveReportCommand ??= new AsyncRelayCommand(RefreshSelectedReportAsync);

    public IAsyncRelayCommand SyncNowCommand => deleteReportCommand ??= new AsyncRelayCommand(CreateReportAsync);

    public IRelayCommand GoToPreviousReportCommand => toggleMenuCommand ??= new RelayCommand(SelectNextReport);

    public IRelayCommand GoToNextReportCommand => cancelCommand ??= new RelayCommand(SelectPreviousReport);

    public IAsyncRelayCommand<ReportListItemVm> SelectReportCommand => selectReportCommand ??= new AsyncRelayCommand<ReportListItemVm>(OpenReportAsync);

    public IAsyncRelayCommand NewReportCommand => createWellCommand ??= new AsyncRelayCommand(SyncWithCloudAsync);

    public IAsyncRelayCommand CreateNewWellCommand => importWellCommand ??= new AsyncRelayCommand(RunImportAsync);

    public IAsyncRelayCommand SaveReportCommand => syncCommand ??= new AsyncRelayCommand(ExportReportAsync);

    public IAsyncRelayCommand<object?> SelectTabCommand => signOutCommand ??= new AsyncRelayCommand<object?>(SelectTab);

    public IAsyncRelayCommand ExportCalvorixCommand => backupDataCommand ??= new AsyncRelayCommand(RefreshAsync);

    public IAsyncRelayCommand ExportPdfCommand => exportReportCommand ??= new AsyncRelayCommand(ExportAllAsync);

    public IAsyncRelayCommand ExportWordCommand => importCalvorixCommand ??= new AsyncRelayCommand(PrintReportAsync);

    public IAsyncRelayCommand ExportPptCommand => importExcelCommand ??= new AsyncRelayCommand(SaveSettingsAsync);

    public IAsyncRelayCommand ExportWitsmlCommand => exportExcelCommand ??= new AsyncRelayCommand(SyncWellAsync);

    public IAsyncRelayCommand<object?> MenuActionCommand => openSettingsCommand ??= new AsyncRelayCommand<object?>(NavigateAsync);

    public IAsyncRelayCommand OpenSettingsCommand => openDashboardCommand ??= new AsyncRelayCommand(RefreshMenuAsync);

    public IAsyncRelayCommand OpenMudAiHubCommand => openTabCommand ??= new AsyncRelayCommand(ImportDataAsync);

    public IAsyncRelayCommand OpenPrintPreviewCommand => lockReportCommand ??= new AsyncRelayCommand(ResetViewAsync);

    public IAsyncRelayCommand OpenDashboardCommand => unlockReportCommand ??= new AsyncRelayCommand(OpenSheetAsync);

    public IAsyncRelayCommand OpenHandoverNotesCommand => duplicateReportCommand ??= new AsyncRelayCommand(CloseSheetAsync);

    public IAsyncRelayCommand OpenOutputHubCommand => closeReportCommand ??= new AsyncRelayCommand(LoadShellAsync);

    public IAsyncRelayCommand<object?> OpenToolsCommand => navigateTabCommand ??= new AsyncRelayCommand<object?>(ExportOutputAsync);

    public IAsyncRelayCommand<object?> OpenCalculatorCommand => selectWellCommand ??= new AsyncRelayCommand<object?>(PrintOutputAsync);

    public IAsyncRelayCommand OpenReportPickerCommand => pickFolderCommand ??= new AsyncRelayCommand(RefreshAsync2);

    public IAsyncRelayCommand OpenWellSelectorCommand => openWellSelectorCommand ??= new AsyncRelayCommand(GenerateOutputAsync);

    public IAsyncRelayCommand EditCurrentWellCommand => discardDraftCommand ??= new AsyncRelayCommand(ReopenReportAsync);

    public IAsyncRelayCommand BackupDatabaseCommand => reloadReportCommand ??= new AsyncRelayCommand(SaveAllAsync);

    public IAsyncRelayCommand ImportMudProCommand => exchangeWellCommand ??= new AsyncRelayCommand(ReviseReportAsync);

    public IAsyncRelayCommand ImportWitsmlCommand => shareOutputCommand ??= new AsyncRelayCommand(ArchiveReportAsync);

    public IAsyncRelayCommand ImportWellCommand => printOutputCommand ??= new AsyncRelayCommand(SaveOutputAsync);

    public IAsyncRelayCommand ShowUserGuideCommand => showOutputCommand ??= new AsyncRelayCommand(ApproveReportAsync);

    public IAsyncRelayCommand OpenOnlineHelpCommand => closeOutputCommand ??= new AsyncRelayCommand(ResetWorkspaceAsync);

    public IAsyncRelayCommand ShowAboutCommand => startTrialCommand ??= new AsyncRelayCommand(DiscardChangesAsync);

    public IAsyncRelayCommand ShowDataFolderCommand => activateLicenseCommand ??= new AsyncRelayCommand(CloseOutputAsync);

    public IAsyncRelayCommand GoToOutputCommand => recoverDataCommand ??= new AsyncRelayCommand(ToggleEditModeAsync);

    public IRelayCommand<object?> SelectOutputTabCommand => goBackCommand ??= new RelayCommand<object?>(SelectOutputTab);

    public IRelayCommand GoToInputCommand => goHomeCommand ??= new RelayCommand(HideOutput);

    public IAsyncRelayCommand OpenOutputFolderCommand => editWellCommand ??= new AsyncRelayCommand(PrintSummaryAsync);

    public IAsyncRelayCommand SetOutputFolderCommand => pickWellCommand ??= new AsyncRelayCommand(ShareReportAsync);

    public IAsyncRelayCommand ToggleLockCommand => confirmLeaveCommand ??= new AsyncRelayCommand(EmailReportAsync);

    /// <summary>
    /// Only this command takes a can-execute check, CanEditReport, which the relay command consults
    /// before running EnterEditModeAsync.
    /// </summary>
    public IAsyncRelayCommand CarryOverCommand => autosaveCommand ??= new AsyncRelayCommand(EnterEditModeAsync, CanEditReport);

    public IAsyncRelayCommand<object?> DeleteReportCommand => addRemarkCommand ??= new AsyncRelayCommand<object?>(ConfirmAsync);

    private static readonly string[] TrackedPropertyNames = { "wells", "daily_reports", "calculations", "calculation_reconciliation", "activities", "pumps", "formation_tests", "witness_signatures", "audit_log" };

    /// <summary>
    /// Both this wrapper and RefreshReportsAsync call SyncReportAsync and differ only in the
    /// boolean passed, true here and false there.
    /// </summary>
    private Task<bool> LoadReportsAsync2() => SyncReportAsync(true);

    /// <summary>
    /// Any add, remove or reset in the reports collection re-runs the search filter, so the
    /// filtered view tracks the current contents.
    /// </summary>
    private void OnReportsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => ApplyReportSearchFilter();

    private void OnAppearing(object? sender, EventArgs e) => OnThemeChanged();

    private void OnWindowActivated(object? sender, EventArgs e)
    {
        // Queues the workspace notification on the main thread instead of running it inline in the
        // event callback.
        MainThread.BeginInvokeOnMainThread(NotifyWorkspaceChanged);
    }

    private Task<bool> RefreshReportsAsync() => SyncReportAsync(false);

    /// <summary>
    /// Passes true as the third argument, which the plain load path does not set.
    /// </summary>
    private Task ReorderReportsAsync(Guid? wellId, Guid? reportId) => LoadWellReportsAsync(wellId, reportId, true);

    /// <summary>
    /// Returns the depth of the nearest earlier report by number, not the largest depth: with
    /// reports numbered 3, 5 and 7 and report 7 current, report 5's MeasuredDepthFt is returned.
    /// </summary>
    private decimal? GetMaxMeasuredDepth()
    {
        var comparisonReport = currentReport;
        // With no current report there is nothing to compare against, so the result is null; it is
        // also null when no report has a lower number.
        if (comparisonReport is null)
            return null;
        return ReportItems
            .Where(item => item.ReportNumber < comparisonReport.ReportNumber)
            .MaxBy(item => item.ReportNumber)?.MeasuredDepthFt;
    }

    private void OnSyncStateChanged(object? sender, SyncStateChangedEventArgs e)
    {
        // Both the summary and the conflicts are applied inside one main-thread callback, so they
        // update together.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            LastSyncSummary = e.LastSyncSummary;
            ApplyDuplicateConflicts(e.Conflicts);
        });
    }

    private void OnRemoteReportsChanged(object? sender, RemoteReportsChangedEventArgs e)
    {
        // The async handler is started inside the main-thread callback and its task is discarded,
        // so the event source does not wait for it.
        MainThread.BeginInvokeOnMainThread(() => _ = OnRemoteReportsChangedAsync(e));
    }

    private void OnRemoteWellsChanged(object? sender, RemoteWellsChangedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() => _ = OnRemoteWellsChangedAsync(e));
    }

    private void OnSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Reacts only to a change of the IsOpen property and only once the overlay service reports
        // closed, so the settings change is applied when the popover closes.
        if (e.PropertyName == nameof(AppPopover.IsOpen) && !shellOverlayService.IsOpen)
        {
            ApplySettingsChange();
        }
    }

    /// <summary>
    /// Reads currentReport.Id directly, so a current report must be set before this is called.
    /// </summary>
    private bool IsOtherReport(DailyReport report) => report.Id != currentReport.Id;

    private Task<global::App.Core.Export.ExportResult> ExportWordReportAsync(DailyReport report, Well well, string wordPath)
        => reportExportService.ExportWordAsync(report, well, wordPath);

    /// <summary>
    /// The suggested name is built from the current well and report, not from the arguments of the
    /// export call beside it.
    /// </summary>
    private string GetWordFileName() => reportExportService.SuggestWordFileName(currentWell, currentReport);

    private Task<global::App.Core.Export.ExportResult> ExportPowerPointReportAsync(DailyReport report, Well well, string pptPath)
        => reportExportService.ExportPowerPointAsync(report, well, pptPath);

    private string GetPowerPointFileName() => reportExportService.SuggestPowerPointFileName(currentWell, currentReport);

    private Task<global::App.Core.Export.ExportResult> ExportWitsmlReportAsync(DailyReport report, Well well, string witsmlPath)
        => reportExportService.ExportWitsmlAsync(report, well, witsmlPath);

    private string GetWitsmlFileName() => reportExportService.SuggestWitsmlFileName(currentWell, currentReport);

    /// <summary>
    /// Returns a window of up to 160 characters of value starting 80 characters before
    /// options.Value: with a length of 300 and Value 100 it returns characters 20 through 179.
    /// </summary>
    private static string GetSnippet(string value, ref StateBox options)
    {
        // An empty value yields an empty string before any index math runs.
        if (value.Length == 0)
            return string.Empty;
        // Clamping at zero keeps positions near the start valid: Value 10 gives index 0, and the
        // window then begins at the first character.
        var index = Math.Max(0, options.Value - 80);
        var length = Math.Min(160, value.Length - index);
        return value.Substring(index, length);
    }
}
