/*
 * Handles picking a report and opening a well in the main shell, plus two small commands.
 * SwitchReportAsync saves the outgoing report, then loads the chosen one and its predecessor. It
 * carries geometry, depth, volume and inventory forward, may autosave, and pushes the result into
 * the shell state and every report tab. A counter bumped on each selection serves as a version
 * token: after each await the method compares it and quits if a newer selection started, so only
 * the latest pick is applied. OpenWellAsync uses a separate counter the same way, and both persist
 * the last well or report through the settings store.
 */
using App.Bootstrap;
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Excel;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// forceRefresh reloads the report already shown. keepOpen skips saving the outgoing report
    /// first.
    /// </summary>
    private async Task SwitchReportAsync(ReportListItemVm? item, bool forceRefresh = false, bool keepOpen = false)
    {
        if (item is null || currentWell is null) return;
        // Without forceRefresh, picking the report already shown does nothing.
        if (!forceRefresh && currentReportId == item.Id) return;
        // lastReportId stays set until the latest call's finally block, so a repeat pick of the
        // same item while its load is in flight is ignored, even with forceRefresh.
        if (lastReportId == item.Id) return;

        var wasShowingOutput = IsShowingOutput;
        // Each call takes the next version. For example, picks v3 then v4: once v3 resumes after
        // an await, pendingLoadCount is 4, so v3 logs "stale" and returns without touching the UI.
        var selectionVersion = ++pendingLoadCount;

        lastReportId = item.Id;
        isInitialized = true;
        try
        {
            if (pendingReportId is Guid pending && pending != item.Id)
                pendingReportId = null;
            await ShellFocusReset.ResetFocusAsync(shellOverlayService);
            if (selectionVersion != pendingLoadCount)
            {
                AppDiagnostics.Info(LogTag, $"report select stale after autosave: pick v{selectionVersion} cur=v{pendingLoadCount}");
                return;
            }

            // The outgoing report is synced only when switching to a different one. If that sync
            // fails, the list selection is moved back to the current report and the switch is
            // dropped.
            if (!keepOpen && currentReport is not null && currentWell is not null && currentReport.Id != item.Id)
            {
                if (!await SyncReportAsync(false))
                {
                    ReselectCurrentReport();
                    return;
                }
            }

            if (selectionVersion != pendingLoadCount)
            {
                AppDiagnostics.Info(LogTag, $"report select stale after save check: pick v{selectionVersion} cur=v{pendingLoadCount}");
                return;
            }

            var full = await reportRepository.GetAsync(item.Id);
            if (selectionVersion != pendingLoadCount)
            {
                AppDiagnostics.Info(LogTag, $"report select stale after GetAsync: pick v{selectionVersion} cur=v{pendingLoadCount}");
                return;
            }

            if (full == null || currentWell == null)
            {
                AppDiagnostics.Info(LogTag, $"report select skip null full={(full == null ? "y" : "n")} well={(currentWell == null ? "y" : "n")}");
                return;
            }

            // When the trace log marks this report dirty, carry-forward and chain sync are
            // skipped. The predecessor is then fetched only as `latest`, for opening stock.
            var startVolResolved = traceLog.IsDirty(item.Id);
            VeldaNex.Core.Entities.DailyReport? previous = startVolResolved
                ? null
                : await reportRepository.GetPreviousAsync(currentWell.Id, full.ReportNumber);
            // In either branch `latest` ends up as the predecessor report. `previous` stays null
            // when the report is dirty, so the patch and sync steps below see nothing to copy.
            VeldaNex.Core.Entities.DailyReport? latest = previous
                ?? (startVolResolved ? await reportRepository.GetPreviousAsync(currentWell.Id, full.ReportNumber) : null);
            if (selectionVersion != pendingLoadCount)
            {
                AppDiagnostics.Info(LogTag, $"report select stale after previous: pick v{selectionVersion} cur=v{pendingLoadCount}");
                return;
            }
            VeldaNex.Core.Entities.DailyReport? previousGeo = previous;
            // A second lookup runs only if the report needs geometry and the immediate predecessor
            // has no bore geometry. That lookup fetches the nearest earlier report that has
            // wellbore geometry.
            if (!startVolResolved
                && WellSheetCarryForward.NeedsGeometry(full.WellSheet ?? new VeldaNex.Core.Entities.WellReportData())
                && !(previous?.WellSheet is not null && WellboreSimulator.HasBoreGeometry(previous.WellSheet)))
            {
                previousGeo = await reportRepository.GetPreviousWithWellboreGeometryAsync(currentWell.Id, full.ReportNumber);
                if (selectionVersion != pendingLoadCount)
                {
                    AppDiagnostics.Info(LogTag, $"report select stale after prevGeo: pick v{selectionVersion} cur=v{pendingLoadCount}");
                    return;
                }
            }
            var patchedFromPrev = !startVolResolved && WellSheetCarryForward.PatchFromPreviousIfNeeded(full, previousGeo);
            var depthPatched = !startVolResolved && WellSheetCarryForward.PatchDepthFromPreviousIfNeeded(full, previous);

          

            // Snapshots taken before the display sync. Comparing them afterwards tells whether
            // start volume or previous inventory total changed, which feeds the autosave decision.
            var volBefore = full.Volume?.Summary?.StartVolBbl;
            var invBefore = full.Inventory?.Totals.PreviousTotal;

            if (!startVolResolved)
            {
                VolumeChainService.SyncReportForDisplay(full, previous, currentWell);
                InventoryChainService.SyncReportForDisplay(full, previous);
            }

            var volumeChanged = volBefore != full.Volume?.Summary?.StartVolBbl;
            var invChanged = invBefore != full.Inventory?.Totals.PreviousTotal;

            var shouldLock = ReportOpenLockPolicy.ShouldOpenLocked(
                full,
                pendingReportId,
                null);

            // Carried-forward changes are saved right away only when the autosave-on-switch
            // setting is on and the report would not open locked.
            if ((patchedFromPrev || volumeChanged || invChanged || depthPatched) && settingsStore.Load().AutoSaveOnReportSwitch
                && !shouldLock)
                await reportRepository.SaveAsync(full);

            // This is the last stale check before shared state is overwritten. From here on the
            // method commits to this report.
            if (selectionVersion != pendingLoadCount)
            {
                AppDiagnostics.Info(LogTag, $"report select stale before apply: pick v{selectionVersion} cur=v{pendingLoadCount}");
                return;
            }

            currentReport = full;
            currentReportId = full.Id;
            HasReportSelected = true;
            ShowEmptyState = false;
            MetaWell = currentWell.Name;
            MetaDate = full.ReportDate.ToString(AppConstants.DateFormat);
            MetaReportNo = full.ReportNumber.ToString();
            MetaMd = FormatReportDepth(full);
            IsReportLocked = ReportOpenLockPolicy.ShouldOpenLocked(currentReport, pendingReportId, null);
            IsShowingOutput = false;
            OutputWorkspaceTitle = $"{GetReportSheetTitle(full.ReportNumber)}  {full.ReportDate:yyyy-MM-dd}";
            ResolveOutputFolder();
            StatusBarText = BuildStatusText();

            // Missing sheets are replaced with blank ones so that normalizers and tabs below never
            // receive null sections.
            full.WellSheet ??= BlankReportSheets.WellSheet();
            full.Mud ??= BlankReportSheets.Mud();
            full.Volume ??= BlankReportSheets.Volume();
            full.Inventory ??= BlankReportSheets.Inventory();
            full.Pump ??= BlankReportSheets.Pump();
            full.Concentration ??= BlankReportSheets.Concentration();
            full.Drilling ??= new DrillingInfo();
            WellReportDataNormalizer.EnsureStructure(currentReport.WellSheet);
            if (currentReport.Pump is not null)
                PumpReportDataNormalizer.EnsureStructure(currentReport.Pump);
            ReportContextSync.EnsureReportFromWell(currentWell, currentReport);
            ReportContextSync.ApplyWellSheetToReport(currentReport, currentWell);
            // Opening stock is chained from the predecessor's inventory only when the report is
            // editable.
            if (!IsReportLocked)
                InventoryChainService.ChainOpeningStock(currentReport.Inventory, latest?.Inventory, currentWell.InventoryTemplate);
            foreach (var tab in reportTabs)
                tab.Load(currentReport, currentWell);
            PushSessionContext();
            ApplyReadOnlyToTabs();
            // If pending edits cannot be committed, the method returns before the fingerprint is
            // captured, the menu is rebuilt and the last report is saved to settings. The finally
            // block still clears the flags.
            if (!await CommitPendingEditsAsync(true))
                return;
            ApplyMetaReportNo();
            CaptureFingerprint();
            OnPropertyChanged(nameof(ReportDate));
            RebuildMenu();
            var reportSetting = settingsStore.Load();
            reportSetting.LastReportId = currentReport.Id;
            reportSetting.LastWellId = currentWell.Id;
            settingsStore.Save(reportSetting);
            ScheduleAutoSave();
            isInitialized = false;
            SetSelectedReport(item);
            // If the output view was showing before the switch, it is toggled back on and its
            // previously selected tab is restored.
            if (wasShowingOutput)
            {
                var tabToRestore = SelectedOutputTab;
                await ToggleEditModeAsync();
                if (!string.IsNullOrWhiteSpace(tabToRestore))
                    SelectedOutputTab = tabToRestore!;
            }
        }
        catch (Exception ex)
        {
            // An error is shown only if this call is still the latest selection and a shell
            // exists. Stale failures are silent.
            if (selectionVersion == pendingLoadCount && Shell.Current is not null)
                await ShellDialogs.ShowAlert("读取报告失败", ex.Message, "确定");
        }
        finally
        {
            // Only the latest call resets the in-flight markers. A superseded call must not clear
            // the state of the load that replaced it.
            if (selectionVersion == pendingLoadCount)
            {
                isInitialized = false;
                lastReportId = null;
            }
        }
    }

    private async Task OpenWellAsync(WellListItem? item)
    {
        if (item is null) return;
        // The current report is synced only when moving to a different well. A failed sync cancels
        // the open.
        if (currentWell?.Id != item.Id && !await SyncReportAsync(false)) return;

        // pendingSaveCount is the version token here. A later OpenWellAsync call bumps it, and
        // this call then stops after its next await.
        var version = ++pendingSaveCount;
        SelectedWellItem = item;

        var full = await wellRepository.GetAsync(item.Id);
        if (full is null || version != pendingSaveCount) return;

        currentWell = full;
        WellTitle = currentWell.Name;
        MetaWell = currentWell.Name;
        ResolveOutputFolder();
        // The report selection is cleared before the shell is rebuilt, so no report from the old
        // well stays attached to the new one.
        SelectedReportItem = null;
        currentReport = null;
        currentReportId = null;
        NotifyReportStateChanged();
        if (version != pendingSaveCount) return;

        await InitializeShellAsync();
        if (version != pendingSaveCount) return;
        // If the new well has no reports, the report view is reset to its empty selection.
        if (ReportItems.Count == 0)
            ClearReportSelection();
        var settings = settingsStore.Load();
        settings.LastWellId = currentWell.Id;
        settingsStore.Save(settings);
    }

    [RelayCommand]
    private async Task ChooseOutputFolderAsync()
    {
        if (currentWell is null)
        {
            await ShellDialogs.ShowAlert(Texts.TipTitle, Texts.SelectWellFirst, Texts.Confirm);
            return;
        }
        var path = await folderPickerService.PickFolderAsync();
        // A cancelled or rejected pick gives an empty path, and the method returns without
        // changing settings.
        path = await ExportPathHelper.ValidatePickedFolderAsync(path);
        if (string.IsNullOrWhiteSpace(path)) return;
        var settings = settingsStore.Load();
        settings.DefaultOutputDirectory = path;
        settingsStore.Save(settings);
        ResolveOutputFolder();
        StatusBarText = Texts.ExportStatusPrefix + path;
    }

    [RelayCommand]
    private async Task ShowAboutAsync()
    {
        // The version shown comes from the MAUI app info at runtime.
        var version = AppInfo.Current.VersionString;
        await ShellDialogs.ShowAlert(Texts.AboutTitle, $"{Texts.AboutBodyPrefix}{version}{Texts.AboutBodySuffix}", Texts.Confirm);
    }
}
