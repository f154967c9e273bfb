/*
 * Runs the report side of the main shell: listing a well's reports, opening one, creating wells
 * and reports, and saving with forward re-chaining and sync queueing. Opening a report goes
 * through SelectReportCoreAsync, which takes a new version number and re-checks it after each
 * await, so a newer request makes an older one return without touching state. While a switch runs,
 * _reportSwitching makes SaveReportAsync refuse; while a save runs, _reportSaveInProgress makes
 * switching refuse. Saves pass through _reportSaveGate into PersistActiveReportCoreAsync, which
 * writes the open report, re-chains later reports of the same well, and saves and queues only the
 * reports whose fingerprint changed. Code-driven changes to SelectedReportItem are bracketed by
 * _suppressReportSelection.
 */
using System.Diagnostics;
using App.Client.Maui.Controls;
using App.Client.Maui.Ui;
using App.Core.Data;
using App.Core.Settings;
using App.Core.Sync;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel
{
    /// <summary>
    /// Another workstation may update this report via cloud sync while it is open
    /// locally. Notice that, keep the local session and tell the operator.
    /// </summary>
    private async Task ReconcileOpenReportWithRemoteAsync()
    {
        // With no open report there is nothing to reconcile.
        if (_activeReport is null)
        {
            return;
        }

        var remote = await _reports.GetAsync(_activeReport.Id);
        // Only UpdatedAt is compared, so equal timestamps count as no remote change, and a row
        // missing from the database leaves the session untouched.
        if (remote is null || remote.UpdatedAt <= _activeReport.UpdatedAt)
        {
            // Our copy is at least as new as the database: save normally.
            return;
        }

        // Bump our UpdatedAt to the remote's so the next save is accepted,
        // but keep our own session contents rather than the remote's.
        _activeReport.UpdatedAt = remote.UpdatedAt;
        _openReportChangedRemotely = true;
        SyncStatus = "This report was updated on another workstation. Reopen it to see their changes, or Save to keep yours.";
        AppDiagnostics.Info("RemoteSync", $"Open report {_activeReport.Id} changed remotely; local session kept.");
    }

    private void ClearWorkspace()
    {
        StopAutosaveLoop();
        _activeReport = null;
        _activeReportId = null;
        SelectedReportItem = null;
        HasReportSelected = false;
        ShowEmptyState = true;
        IsShowingOutput = false;
        // The well name stays in the header when a well is still active, so the empty state still
        // shows which well is open.
        MetaWell = _activeWell?.Name ?? "";
        MetaDate = "";
        MetaReportNo = "";
        MetaMd = "";
        StatusBarText = "";
        IsReportLocked = false;
        // Dropping the session unlock and the saved fingerprint means the next report opens under
        // the normal lock policy with a fresh baseline.
        _sessionUnlockedReportId = null;
        _savedFingerprint = null;
        OutputDisplayMapper.Clear(this);
        NotifyWellContextChanged();
    }

    private void NotifyWellContextChanged()
    {
        // These computed properties depend on _activeWell, so they are raised by hand before the
        // menu groups are rebuilt.
        OnPropertyChanged(nameof(HasWellSelected));
        OnPropertyChanged(nameof(EmptyNewWellReportLabel));
        OnPropertyChanged(nameof(EmptyTitleText));
        OnPropertyChanged(nameof(EmptyHintText));
        RefreshMenuGroups();
    }

    private async Task LoadReportListAsync()
    {
        // Captured before the list is cleared, preferring the active report over the current
        // selection, so the same report can be found again among the rebuilt rows.
        var keepId = _activeReportId ?? SelectedReportItem?.Id;
        ReportItems.Clear();
        // With no active well the list stays empty and the workspace is left as it is.
        if (_activeWell is null)
        {
            return;
        }

        foreach (var row in await _reports.ListByWellAsync(_activeWell.Id))
        {
            ReportItems.Add(ReportListItemVm.From(row, _localization));
        }

        // A well with no reports clears the workspace instead of keeping a report from elsewhere.
        if (ReportItems.Count == 0)
        {
            SelectedReportItem = null;
            ClearWorkspace();
            return;
        }

        // Selection order: the kept id, then LastReportId from settings, then the first row. For
        // example, if the kept report is no longer listed but LastReportId is, that row is chosen.
        if (keepId is { } id)
        {
            var match = ReportItems.FirstOrDefault(r => r.Id == id);
            if (match is not null)
            {
                SelectedReportItem = match;
                return;
            }
        }

        if (_settings.Load().LastReportId is { } lastId)
        {
            var last = ReportItems.FirstOrDefault(r => r.Id == lastId);
            if (last is not null)
            {
                SelectedReportItem = last;
                return;
            }
        }

        // The first row is used only when nothing is selected yet.
        SelectedReportItem ??= ReportItems[0];
    }

    /// <summary>
    /// Dims non-matching rows rather than filtering them out: the tree keeps its
    /// shape, so operators don't lose their place while hunting for a report.
    /// </summary>
    private void ApplyReportSearch()
    {
        // A null or whitespace-only search counts as an empty query.
        var query = ReportSearchText?.Trim() ?? "";
        // An empty query starts as a match, so the no-match banner can never show; each row still
        // gets IsMatch from Matches("").
        var anyMatch = query.Length == 0;
        foreach (var item in ReportItems)
        {
            item.IsMatch = item.Matches(query);
            anyMatch |= item.IsMatch;
        }

        // The banner needs a non-empty list in which no row matched.
        HasNoReportMatches = !anyMatch && ReportItems.Count > 0;
    }

    /// <summary>Report at <paramref name="offset"/> from the active one in the (well-filtered) list.</summary>
    private ReportListItemVm? NeighbourReport(int offset)
    {
        if (_activeReportId is not { } id)
        {
            return null;
        }

        // Positions follow ReportItems order, so "previous" means the row above in the list.
        var list = ReportItems.ToList();
        var index = list.FindIndex(r => r.Id == id);
        if (index < 0)
        {
            return null;
        }

        var target = index + offset;
        // There is no wrap-around: offset -1 from index 0 gives -1 and returns null.
        return target < 0 || target >= ReportItems.Count ? null : ReportItems[target];
    }

    [RelayCommand]
    private void GoToPreviousReport()
    {
        // At either end of the list the command does nothing.
        var previous = NeighbourReport(-1);
        if (previous is not null)
        {
            SelectedReportItem = previous;
        }
    }

    [RelayCommand]
    private void GoToNextReport()
    {
        var next = NeighbourReport(1);
        if (next is not null)
        {
            SelectedReportItem = next;
        }
    }

    private static void LaunchWindowsTool(string exe)
    {
        try
        {
            // UseShellExecute lets the operating system resolve the executable; any failure is
            // only logged as a warning.
            Process.Start(new ProcessStartInfo(exe) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("Tools", $"Could not launch {exe}: {ex.Message}", ex);
        }
    }

    [RelayCommand]
    private async Task SelectReportAsync(ReportListItemVm? item)
    {
        // A normal selection skips reloading the report already open and still asks before leaving
        // it.
        await SelectReportCoreAsync(item, forceReload: false);
    }

    /// <summary>
    /// forceReload reopens the same id again, and skipLeaveConfirm skips the leave prompt for
    /// callers that have already asked.
    /// </summary>
    private async Task SelectReportCoreAsync(ReportListItemVm? item, bool forceReload, bool skipLeaveConfirm = false)
    {
        if (item is null || _activeWell is null)
        {
            return;
        }

        if (!forceReload && _activeReportId == item.Id)
        {
            return;
        }

        // Switching during a save is refused, and the list selection is put back on the loaded
        // report so the list does not show a report that is not open.
        if (_reportSaveInProgress)
        {
            RevertSelectedReportItem();
            return;
        }

        // A second request for the id already loading, such as a double click, is dropped before
        // it takes a version, so it does not supersede the running load.
        if (_switchInFlightId == item.Id)
        {
            return;
        }

        // Every later check compares against this value; if another call has bumped it in the
        // meantime, this call returns and leaves state to the newer one.
        var version = ++_reportSelectVersion;
        _switchInFlightId = item.Id;
        _reportSwitching = true;
        // Loading sets IsShowingOutput to false, so the earlier value is kept to restore the
        // output view at the end.
        var wasShowingOutput = IsShowingOutput;

        try
        {
            // A session unlock covers a single report; moving to another report drops it.
            if (_sessionUnlockedReportId is { } sessionUnlocked && sessionUnlocked != item.Id)
            {
                _sessionUnlockedReportId = null;
            }

            // Pending binding edits in the overlay are committed before the leave check and the
            // load run.
            await BindingCommitHelper.CommitAsync(_overlay);
            if (version != _reportSelectVersion)
            {
                AppDiagnostics.Info("SelectReport", "superseded at step 1");
                return;
            }

            if (!skipLeaveConfirm
                && _activeReport is not null
                && _activeWell is not null
                && _activeReport.Id != item.Id)
            {
                // If the operator declines to leave, the list selection goes back to the open
                // report.
                if (!await ConfirmLeaveActiveReportAsync(false))
                {
                    RevertSelectedReportItem();
                    return;
                }
            }

            if (version != _reportSelectVersion)
            {
                AppDiagnostics.Info("SelectReport", "superseded at step 2");
                return;
            }

            var report = await _reports.GetAsync(item.Id);
            if (version != _reportSelectVersion)
            {
                AppDiagnostics.Info("SelectReport", "superseded at step 3");
                return;
            }

            // A report deleted between listing and loading ends the call here; the finally block
            // still clears the switch flags.
            if (report is null || _activeWell is null)
            {
                AppDiagnostics.Info("SelectReport", "report or well null");
                return;
            }

            // Ids created by NewReportAsync that have not been saved yet.
            var isFreshReport = _newUnsavedReportIds.Contains(item.Id);

            // Carry the well sheet from the previous report. A fresh report is
            // blank by design, so it never carries; it still chains opening stock.
            DailyReport? previous = isFreshReport
                ? null
                : await _reports.GetPreviousAsync(_activeWell.Id, report.ReportNumber);
            // Whichever way isFreshReport goes, one of these two lines fetches the preceding
            // report, so previous is the same for fresh and existing reports; freshness matters
            // only in the carry steps below.
            previous ??= isFreshReport
                ? await _reports.GetPreviousAsync(_activeWell.Id, report.ReportNumber)
                : null;
            // The report whose inventory seeds the opening stock once the report is active.
            var stockPrevious = previous;
            if (version != _reportSelectVersion)
            {
                AppDiagnostics.Info("SelectReport", "superseded at step 4");
                return;
            }

            var geometrySource = previous;
            // An existing report that needs geometry, with a predecessor lacking bore geometry,
            // searches further back for the nearest earlier report that has it. A null sheet is
            // tested as a blank one.
            if (!isFreshReport
                && WellSheetCarryForward.NeedsGeometry(report.WellSheet ?? new WellReportData()))
            {
                if (geometrySource?.WellSheet is null || !WellboreSimulator.HasBoreGeometry(geometrySource.WellSheet))
                {
                    geometrySource = await _reports.GetPreviousWithWellboreGeometryAsync(
                        _activeWell.Id,
                        report.ReportNumber);
                    if (version != _reportSelectVersion)
                    {
                        AppDiagnostics.Info("SelectReport", "superseded at step 5");
                        return;
                    }
                }
            }

            // The && short-circuit means the patch methods are never called for a fresh report.
            var wellSheetCarried = !isFreshReport
                && WellSheetCarryForward.PatchFromPreviousIfNeeded(report, geometrySource);
            var depthCarried = !isFreshReport
                && WellSheetCarryForward.PatchDepthFromPreviousIfNeeded(report, previous);
            // Snapshots taken before chaining, so the comparisons below can tell whether the
            // display sync changed the start volume or the previous total.
            var incTankBbl = report.Volume?.Summary?.StartVolBbl;
            var stockChain = report.Inventory?.Totals.PreviousTotal;
            // A fresh report still starts its volume at the previous end (or the well's starting
            // volume) and its FenmeRix to-date figures at the previous report's.
            VolumeChainService.SyncReportForDisplay(report, previous, _activeWell);
            FenmeRixEngine.ChainFromPrevious(report, previous);
            if (!isFreshReport)
            {
                InventoryChainService.SyncReportForDisplay(report, previous);
            }

            // A change from null to a value also counts as synced.
            var volSynced = incTankBbl != report.Volume?.Summary?.StartVolBbl;
            var inventorySynced = stockChain != report.Inventory?.Totals.PreviousTotal;

            // Worked out before the save so a report that opens locked is never auto-saved.
            var openLocked = ReportOpenLockPolicy.ShouldOpenLocked(report, _sessionUnlockedReportId);

            // Carried values are written only when AutoSaveOnReportSwitch is on and the report is
            // not locked; otherwise they live in memory until the operator saves.
            if ((wellSheetCarried || depthCarried || volSynced || inventorySynced)
                && _settings.Load().AutoSaveOnReportSwitch
                && !openLocked)
            {
                await _reports.SaveAsync(report);
            }

            // A superseded call may already have saved its carried values above, but it does not
            // become the active report.
            if (version != _reportSelectVersion)
            {
                AppDiagnostics.Info("SelectReport", "superseded at step 6");
                return;
            }

            _activeReport = report;
            _activeReportId = _activeReport.Id;
            HasReportSelected = true;
            ShowEmptyState = false;
            MetaWell = _activeWell.Name;
            MetaDate = _activeReport.ReportDate.ToString("M/d/yyyy");
            MetaReportNo = _activeReport.ReportNumber.ToString();
            MetaMd = FormatMd(_activeReport);
            // Same inputs as openLocked, now applied to the active report.
            IsReportLocked = ReportOpenLockPolicy.ShouldOpenLocked(_activeReport, _sessionUnlockedReportId);
            IsShowingOutput = false;
            OutputWorkspaceTitle = $"{FormatOutputWorkspaceTitle(_activeReport.ReportNumber)} · {_activeReport.ReportDate:M/d/yyyy}";
            UpdateOutputFolderPath();
            StatusBarText = BuildStatusBarText();
            // Missing sections are filled with blanks before the normalizers and tabs read them.
            _activeReport.WellSheet ??= BlankReportSheets.WellSheet();
            _activeReport.Mud ??= BlankReportSheets.Mud();
            _activeReport.Volume ??= BlankReportSheets.Volume();
            _activeReport.Inventory ??= BlankReportSheets.Inventory();
            _activeReport.Pump ??= BlankReportSheets.Pump();
            _activeReport.Concentration ??= BlankReportSheets.Concentration();
            _activeReport.Drilling ??= new DrillingInfo();
            WellReportDataNormalizer.EnsureStructure(_activeReport.WellSheet);
            if (_activeReport.Pump is not null)
            {
                PumpReportDataNormalizer.EnsureStructure(_activeReport.Pump);
            }
            ReportContextSync.EnsureReportFromWell(_activeWell, _activeReport);
            ReportContextSync.ApplyWellSheetToReport(_activeReport, _activeWell);
            // Opening stock is chained from the previous report only when the report is editable;
            // a locked report keeps its stored stock.
            if (!IsReportLocked)
            {
                InventoryChainService.ChainOpeningStock(
                    _activeReport.Inventory,
                    stockPrevious?.Inventory,
                    _activeWell.InventoryTemplate);
            }

            // Every tab loads from the same report and well instances.
            foreach (var tab in _tabs)
            {
                tab.Load(_activeReport, _activeWell);
            }

            UpdateActiveReportSession();
            ApplyReadOnlyToTabs();
            // If the tabs cannot be written back, the report stays active but no clean fingerprint
            // is captured, autosave is not started and the settings are not updated.
            if (!await ApplyAllTabsToReportAsync(true))
            {
                return;
            }

            ApplyOpenReportFields();
            // The baseline is captured after the tabs are applied, so changes made while opening
            // do not count as edits.
            CaptureCleanFingerprint();
            OnPropertyChanged(nameof(IsReportEditable));
            RefreshMenuGroups();

            // LastReportId is the second choice in LoadReportListAsync the next time the list
            // loads.
            var settings = _settings.Load();
            settings.LastReportId = _activeReport.Id;
            settings.LastWellId = _activeWell.Id;
            _settings.Save(settings);

            StartAutosaveLoop();
            // Cleared before the awaited output restore below, so saves are accepted again from
            // this point on.
            _reportSwitching = false;
            SyncSelectedReportItem(item);
            if (wasShowingOutput)
            {
                // The output tab is captured first and set back afterwards when it was not blank.
                var keepTab = SelectedOutputTab;
                await GoToOutputAsync();
                if (!string.IsNullOrWhiteSpace(keepTab))
                {
                    SelectedOutputTab = keepTab;
                }
            }
        }
        catch (Exception ex)
        {
            // Only the current request alerts, and only while a shell exists; failures of
            // superseded requests are silent.
            if (version == _reportSelectVersion && Shell.Current is not null)
            {
                await ShellUi.AlertAsync("Report load failed", ex.Message, "OK");
            }
        }
        finally
        {
            // Only the latest request clears the flags; an older one finishing late must not clear
            // a newer one's in-flight state.
            if (version == _reportSelectVersion)
            {
                _reportSwitching = false;
                _switchInFlightId = null;
            }
        }
    }

    [RelayCommand]
    private async Task NewReportAsync()
    {
        // The operator is asked about leaving before anything is created.
        if (!await ConfirmLeaveActiveReportAsync(false))
        {
            return;
        }

        if (!await EnsureActiveWellForNewReportAsync())
        {
            return;
        }

        // EnsureActiveWellForNewReportAsync returned true only with a well active.
        var report = await _reports.CreateAsync(_activeWell!.Id);
        // Marks the report as fresh, so opening it skips the well-sheet, depth and inventory
        // carry; the first successful save removes the mark.
        _newUnsavedReportIds.Add(report.Id);
        await LoadReportListAsync();
        var item = ReportItems.FirstOrDefault(r => r.Id == report.Id);
        if (item is not null)
        {
            // Forced reload, and no second leave prompt since one was already shown above.
            await SelectReportCoreAsync(item, forceReload: true, skipLeaveConfirm: true);
        }
    }

    [RelayCommand]
    private async Task CreateNewWellAsync()
    {
        var name = await ShellUi.PromptAsync(
            "New well",
            "Enter the well name:",
            accept: "Create",
            cancel: "Cancel",
            placeholder: "e.g. Alpha-1");
        // Cancel or a blank name creates nothing.
        if (string.IsNullOrWhiteSpace(name))
        {
            return;
        }

        await AddAndSelectWellAsync(name.Trim());
    }

    /// <summary>
    /// Prompts only when no well is active, and returns true only if a well is active afterwards.
    /// </summary>
    private async Task<bool> EnsureActiveWellForNewReportAsync()
    {
        if (_activeWell is not null)
        {
            return true;
        }

        var name = await ShellUi.PromptAsync(
            "New well & report",
            "Enter a well name to create your first daily report:",
            accept: "Continue",
            cancel: "Cancel",
            placeholder: "Well name");
        if (string.IsNullOrWhiteSpace(name))
        {
            return false;
        }

        await AddAndSelectWellAsync(name.Trim());
        return _activeWell is not null;
    }

    private async Task AddAndSelectWellAsync(string name)
    {
        // A new well starts with the default inventory template.
        var well = new Well { Name = name, InventoryTemplate = WellInventoryData.CreateDefault() };
        await _wells.AddAsync(well);
        // The new well is queued for sync straight after the local insert.
        await _sync.QueueWellUpsertSyncAsync(well);

        // The wells list is reloaded so the new well's row exists before it is selected.
        await LoadWellsAsync();
        var item = Wells.FirstOrDefault(w => w.Id == well.Id);
        if (item is not null)
        {
            await SelectWellAsync(item);
        }
    }

    [RelayCommand]
    private async Task<bool> SaveReportAsync()
    {
        // A save issued while another report is still being assembled would stamp
        // that report's contents onto the incoming report.
        if (_reportSwitching || _activeReport is null || _activeWell is null)
        {
            return false;
        }

        // Locked reports are refused with an alert instead of being saved.
        if (_activeReport.IsLocked)
        {
            await ShellUi.AlertAsync("Locked report", "Unlock the report before saving changes.", "OK");
            return false;
        }

        var saved = await PersistActiveReportAsync(refreshList: true);
        if (!saved)
        {
            return false;
        }

        // The status text depends on whether cloud sync is enabled.
        SyncStatus = _settings.Load().EnableCloudSync ? _localization.Get("Status_SavedSyncing") : _localization.Get("Status_Saved");
        return true;
    }
    private void SyncSelectedReportItem(ReportListItemVm item)
    {
        // Falls back to the given item when the rebuilt list has no row with its id.
        var match = ReportItems.FirstOrDefault(r => r.Id == item.Id) ?? item;
        if (ReferenceEquals(SelectedReportItem, match))
        {
            return;
        }

        // The flag covers both assignments and is reset in finally even if a setter throws.
        _suppressReportSelection = true;
        try
        {
            // Clear before applying a reloaded row instance so the list
            // picks up the new selection.
            SelectedReportItem = null;
            SelectedReportItem = match;
            OnPropertyChanged(nameof(SelectedReportId));
        }
        finally
        {
            _suppressReportSelection = false;
        }
    }
    private void RevertSelectedReportItem()
    {
        // Null when no report is open or its row is gone, which leaves the list with no selection.
        var match = _activeReportId is { } id
            ? ReportItems.FirstOrDefault(r => r.Id == id)
            : null;
        _suppressReportSelection = true;
        try
        {
            SelectedReportItem = null;
            OnPropertyChanged(nameof(SelectedReportId));
            SelectedReportItem = match;
            OnPropertyChanged(nameof(SelectedReportId));
        }
        finally
        {
            _suppressReportSelection = false;
        }
    }

    private async Task<bool> PersistActiveReportAsync(bool refreshList)
    {
        return await _reportSaveGate.RunAsync(async () =>
        {
            // Set inside the gate; SelectReportCoreAsync reads it to refuse switches.
            _reportSaveInProgress = true;
            try
            {
                return await PersistActiveReportCoreAsync(refreshList);
            }
            catch (Exception ex)
            {
                // A database failure must never escape into the command invoker.
                AppDiagnostics.Warn("SaveReport", "Report save did not complete.", ex);
                // The report stays open and false is returned, so callers stop.
                SyncStatus = _localization.Get("Status_AutosaveFailed");
                await ShellUi.AlertAsync(
                    "Save incomplete",
                    $"The save could not complete: {ex.Message}\n\nYour report remains open. Do not close the app; correct the problem and try Save again.",
                    "OK");
                return false;
            }
            finally
            {
                _reportSaveInProgress = false;
            }
        });
    }

    private async Task<bool> PersistActiveReportCoreAsync(bool refreshList)
    {
        if (_activeReport is null || _activeWell is null)
        {
            return false;
        }

        // Header validation comes first; nothing is written when it fails.
        if (MetaReportNoInvalid || MetaMdInvalid)
        {
            await ShellUi.AlertAsync("Cannot save", "Fix the report number and measured depth in the header before saving.", "OK");
            return false;
        }

        // The tabs must write back successfully before anything is persisted.
        if (!await ApplyAllTabsToReportAsync(true))
        {
            return false;
        }

        ApplyOpenReportFields();

        _syncingShellMeta = true;
        // The header is refreshed from the report as stored, with _syncingShellMeta set around the
        // assignments.
        MetaDate = _activeReport.ReportDate.ToString("M/d/yyyy");
        MetaReportNo = _activeReport.ReportNumber.ToString();
        MetaMd = FormatMd(_activeReport);
        _syncingShellMeta = false;

        // The recovery draft is secondary to the database save: a failure to
        // write or later remove it is logged but does not fail the save.
        try
        {
            await SaveDraftSnapshotAsync();
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("DraftSave", "Recovery draft could not be written; continuing with the primary database save.", ex);
        }

        // First save of the open report; the fresh mark is removed once it has succeeded.
        await _reports.SaveAsync(_activeReport);
        _newUnsavedReportIds.Remove(_activeReport.Id);
        // The open report takes the place of its database copy, so the chain runs through it and
        // its chained opening stock and previous total are saved with it.
        var wellReports = (await _reports.ListFullByWellAsync(_activeWell.Id))
            .Select(r => r.Id == _activeReport.Id ? _activeReport : r)
            .ToList();
        // Fingerprints are taken before re-chaining, so only reports whose values actually
        // changed are saved and queued for sync.
        var before = wellReports.ToDictionary(r => r.Id, ReportChangeFingerprint.From);

        // Inventory is re-chained forward from the open report across the well's list, in which
        // the open instance replaces its database copy.
        InventoryChainService.RechainForwardFrom(wellReports, _activeReport, _activeWell.InventoryTemplate);
        // The later reports' FenmeRix to-date figures follow this one, as their opening would chain them.
        var ordered = wellReports.OrderBy(r => r.ReportNumber).ThenBy(r => r.ReportDate).ToList();
        // Walks the reports after the open one in report-number then date order, chaining each
        // from the one before. For example, with the open report at index 2 of 5, i runs 3 and 4;
        // if IndexOf returns -1, i starts at 0 and the pattern stops the loop at once.
        for (var i = ordered.IndexOf(_activeReport) + 1; i is > 0 && i < ordered.Count; i++)
        {
            FenmeRixEngine.ChainFromPrevious(ordered[i], ordered[i - 1]);
        }

        // A second save happens only when re-chaining changed the open report, and the inventory
        // tab is refreshed to show it.
        if (ReportChangeFingerprint.HasChanges(_activeReport, before[_activeReport.Id]))
        {
            await _reports.SaveAsync(_activeReport);
            InventoryTab.RefreshFromInventory(_activeReport.Inventory);
        }

        // Other reports are saved and queued only when their fingerprint changed; locked reports
        // are skipped.
        foreach (var report in wellReports)
        {
            if (report.Id == _activeReport.Id || report.IsLocked)
            {
                continue;
            }

            if (!before.TryGetValue(report.Id, out var previousFingerprint)
                || ReportChangeFingerprint.HasChanges(report, previousFingerprint))
            {
                await _reports.SaveAsync(report);
                await QueueReportSyncAsync(report);
            }
        }

        // The well is saved and queued after the reports, then the open report is queued.
        await _wells.SaveAsync(_activeWell);
        await _sync.QueueWellUpsertSyncAsync(_activeWell);
        await QueueActiveReportSyncAsync();
        if (refreshList)
        {
            await LoadReportListAsync();
        }

        // The baseline is taken again after the save and any list refresh, so the report now
        // counts as clean.
        CaptureCleanFingerprint();
        try
        {
            // The draft is cleared last; a failure is only logged and the save still returns true.
            await _drafts.ClearDraftAsync();
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("DraftSave", "The report is saved, but its redundant recovery draft could not be removed.", ex);
        }
        return true;
    }

    private async Task QueueActiveReportSyncAsync()
    {
        if (_activeReport is null)
        {
            return;
        }

        await QueueReportSyncAsync(_activeReport);
    }

    private async Task QueueReportSyncAsync(DailyReport report)
    {
        // The whole report is serialized as an Update payload for the DailyReport entity.
        var payload = ReportJsonSerializer.Serialize(report);
        await _sync.QueueOperationAsync(
            new SyncOperation
            {
                EntityType = "DailyReport",
                EntityId = report.Id.ToString(),
                Action = SyncAction.Update,
                PayloadJson = payload,
            });
        // The sync cycle is started without being awaited, so a save does not wait for it to
        // finish.
        _ = _sync.RunSyncCycleAsync();
    }

    /// <summary>
    /// Reloads every tab from the in-memory report. Must not touch <see cref="_reports"/>.
    /// </summary>
    private async Task ReloadReportTabsAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            return;
        }

        foreach (var tab in _tabs)
        {
            // Only in-memory instances are used here.
            tab.Load(_activeReport, _activeWell);
        }

        // The work is synchronous; this await only satisfies the async signature.
        await Task.CompletedTask;
    }

    private async Task RefreshShellAfterImportAsync(Guid? wellId, Guid? reportId)
    {
        if (wellId is { } wid)
        {
            // After an import, every report of the well is re-chained from scratch and the
            // unlocked ones are saved; locked reports keep their stored values, and nothing is
            // queued for sync here.
            var wellReports = await _reports.ListFullByWellAsync(wid);
            InventoryChainService.RechainAll(wellReports, wid);
            foreach (var report in wellReports)
            {
                if (!report.IsLocked)
                {
                    await _reports.SaveAsync(report);
                }
            }
        }

        await RefreshImportedSelectionAsync(wellId, reportId);
    }

    private async Task RefreshImportedSelectionAsync(
        Guid? wellId,
        Guid? reportId,
        bool openForEditing = false)
    {
        // The earlier value is restored afterwards, so a caller that was already suppressing keeps
        // its suppression.
        var wasSuppressed = _suppressReportSelection;
        _suppressReportSelection = true;
        try
        {
            await LoadWellsAsync();
            if (wellId is { } wid)
            {
                var wellItem = Wells.FirstOrDefault(w => w.Id == wid);
                if (wellItem is not null)
                {
                    await SelectWellAsync(wellItem);
                }
            }

            if (_activeWell is not null)
            {
                await LoadReportListAsync();
            }
        }
        finally
        {
            _suppressReportSelection = wasSuppressed;
        }

        // The report is opened only after suppression is lifted.
        if (reportId is { } rid && _activeWell is not null)
        {
            var reportItem = ReportItems.FirstOrDefault(r => r.Id == rid);
            if (reportItem is not null)
            {
                if (openForEditing)
                {
                    // Opening for editing unlocks this report for the session, forces a reload and
                    // skips the leave prompt.
                    _sessionUnlockedReportId = rid;
                }
                await SelectReportCoreAsync(
                    reportItem,
                    forceReload: openForEditing,
                    skipLeaveConfirm: openForEditing);
                if (openForEditing)
                {
                    // Switches to the editing view instead of the output view.
                    IsShowingOutput = false;
                }
            }
        }
    }

    [RelayCommand]
    private Task SelectTab(object? parameter)
    {
        var id = CommandArg.Text(parameter);
        // A blank id, or the current tab in any letter case, is ignored.
        if (string.IsNullOrWhiteSpace(id) || string.Equals(id, SelectedTab, StringComparison.OrdinalIgnoreCase))
        {
            return Task.CompletedTask;
        }

        // The focused entry's edit is committed before the tab changes.
        SheetEditHelper.CommitFocusedEntries();
        SelectedTab = id;
        return Task.CompletedTask;
    }
}
