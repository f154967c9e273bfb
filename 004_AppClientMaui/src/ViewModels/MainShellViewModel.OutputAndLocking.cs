/*
 * Runs the main shell's export, import, output-view, report-locking, carry-over, deletion,
 * status-bar and autosave actions for the active well and report. Most actions first check
 * _activeWell and _activeReport and return or alert when one is missing. They then call a library
 * service and show the result through bound properties such as ExportStatus and StatusBarText. Tab
 * edits reach the report through ApplyAllTabsToReportAsync before output calculation or
 * carry-over, and tabs are reloaded with Load whenever the report changes underneath them. Locking
 * and carry-over save through the report repository, and locking and deletion also queue sync
 * operations. Autosave runs on a background task that hands each tick back to the main thread and
 * is stopped through the shared _autosaveCts.
 */
using System.Text.Json;
using App.Core.Data;
using App.Core.Import;
using App.Core.Settings;
using App.Core.Sync;
using App.Shared;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Data;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;
using VeldaNex.Core;
using VeldaNex.Core.Export;
using VeldaNex.Core.WellFiles;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Returns null when no well is active or when ListReportsForExportAsync yields null. An empty
    /// report list still goes to RecapEngine.Build.
    /// </summary>
    private async Task<VeldaNex.Core.Services.RecapSummary?> BuildActiveWellRecapAsync()
    {
        if (_activeWell is null)
            return null;

        var reports = await ListReportsForExportAsync();
        if (reports is null)
            return null;

        return VeldaNex.Core.Services.RecapEngine.Build(_activeWell, reports);
    }

    private async Task ExportRecapBolAsync()
    {
        await ExportRecapSliceAsync(
            (recap, path) => RecapExcelExporter.ExportBol(recap, path),
            "Recap-BOL");
    }

    private async Task ExportRecapTourAsync()
    {
        await ExportRecapSliceAsync(
            (recap, path) => RecapExcelExporter.ExportTourTreatments(recap, path),
            "Recap-Tour");
    }

    private async Task ExportRecapInventoryAsync()
    {
        await ExportRecapSliceAsync(
            (recap, path) => RecapExcelExporter.ExportInventoryRecap(recap, path),
            "Recap-Inventory");
    }

    private async Task ExportRecapConcentrationAsync()
    {
        await ExportRecapSliceAsync(
            (recap, path) => RecapExcelExporter.ExportConcentrationRecap(recap, path),
            "Recap-Concentration");
    }

    /// <summary>
    /// Shared path for the four recap exports; each wrapper supplies only the exporter call and a
    /// file-name prefix. The suggested name is "&lt;prefix&gt;-&lt;well name&gt;.xlsx", so prefix
    /// "Recap-BOL" and well "Alpha 3" give "Recap-BOL-Alpha 3.xlsx". It returns silently when there
    /// is no well, no recap, or the save prompt returns null.
    /// </summary>
    private async Task ExportRecapSliceAsync(Action<VeldaNex.Core.Services.RecapSummary, string> export, string prefix)
    {
        if (_activeWell is null)
            return;

        var recap = await BuildActiveWellRecapAsync();
        if (recap is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync($"{prefix}-{_activeWell.Name}.xlsx", "Export recap", "File name");
        if (path is null)
            return;

        try
        {
            // The exporter runs synchronously here. The status text and the file reveal happen
            // only if it does not throw; any exception's message goes to ReportExportErrorAsync.
            export(recap, path);
            ExportStatus = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }
    /// <summary>
    /// Both import entry points refresh the active report session before handing control to the
    /// import UI.
    /// </summary>
    private async Task OpenImportTextAsync()
    {
        UpdateActiveReportSession();
        await _overlay.PushAsync<ImportTextPage>();
    }

    private async Task OpenExcelImportAsync(string mode)
    {
        UpdateActiveReportSession();
        await _excelImport.StartAsync(mode);
    }

    /// <summary>
    /// Picks a well file, parses it, settles any name clash with a stored well, and imports it. It
    /// then reloads the well list and selects the imported well. A parse exception is shown and
    /// ends the command before anything is stored.
    /// </summary>
    [RelayCommand]
    private async Task ImportWellAsync()
    {
        var picked = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudWell,
            PickerTitle = _localization.Get("Menu_ImportWell")
        });
        if (picked is null)
            return;

        VeldaNex.Core.WellFiles.VeldaNexImportResult imported;
        try
        {
            imported = VeldaNexExchangeService.ImportFile(picked.FullPath);
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync(_localization.Get("Menu_ImportWell"), ex.Message);
            return;
        }

        // Only the imported name is trimmed, and the comparison ignores case, so an imported "
        // alpha 3" matches a stored "Alpha 3".
        var safeName = imported.Well.Name.Trim();
        var existing = (await _wells.ListAsync()).FirstOrDefault(w =>
            string.Equals(w.Name, safeName, StringComparison.OrdinalIgnoreCase));

        // With no matching well, Replace is passed through unchanged. The user is asked only when
        // a match exists, and choosing Cancel ends the import here.
        var conflict = WellImportConflictAction.Replace;
        if (existing is not null)
        {
            var count = await _wells.ReportCountAsync(existing.Id);
            conflict = await _picker.PickImportConflictAsync(
                $"Well \"{safeName}\" already exists ({count} reports).");

            if (conflict == WellImportConflictAction.Cancel)
                return;
        }

        var outcome = await _wellExchange.ImportParsedAsync(imported, conflict);
        // A successful outcome with a null Well is treated as a failure. The fallback text is used
        // when the service gives no error message.
        if (!outcome.Success || outcome.Well is null)
        {
            await ShellUi.AlertAsync(_localization.Get("Menu_ImportWell"), outcome.Error ?? "Import failed.");
            return;
        }

        // The list is reloaded first so that selection uses the refreshed Wells entry with the
        // same Id, not the object returned by the import.
        await LoadWellsAsync();
        var importedWell = Wells.FirstOrDefault(w => w.Id == outcome.Well!.Id);
        if (importedWell is not null)
            await SelectWellAsync(importedWell);

        await ShellUi.AlertAsync(
            _localization.Get("Menu_ImportWell"),
            $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} reports ({outcome.SourceFormat}).");
    }

    /// <summary>
    /// Shows a localized alert when no well is active or when the well has zero reports. A null
    /// report list ends the command silently.
    /// </summary>
    private async Task ExportWellAsync()
    {
        if (_activeWell is null)
        {
            await ShellUi.AlertAsync(_localization.Get("Menu_ExportWell"), _localization.Get("Export_WellNeedWell"));
            return;
        }

        var reports = await ListReportsForExportAsync();
        if (reports is null)
            return;

        if (reports.Count == 0)
        {
            await ShellUi.AlertAsync(_localization.Get("Menu_ExportWell"), _localization.Get("Export_WellNeedReports"));
            return;
        }

        // The default name is operator and well name joined by a space and trimmed, with every
        // invalid file-name character replaced by '_'. For example, an empty operator and name
        // "A/B" give "A/B" after trimming, then "A_B" wherever '/' is invalid.
        var wellName = (_activeWell.Operator + " " + _activeWell.Name).Trim();
        foreach (var invalid in Path.GetInvalidFileNameChars())
            wellName = wellName.Replace(invalid, '_');

        var path = await WellFileExportUi.PromptAsync(_localization, wellName + ".MUD2");
        if (path is null)
            return;

        var outcome = await _wellExchange.ExportAsync(_activeWell, reports, path);
        // Status, announcement and reveal run only after the exchange service reports success. A
        // failure shows its error, or a fallback text, and stops.
        if (!outcome.Success)
        {
            await ShellUi.AlertAsync(_localization.Get("Menu_ExportWell"), outcome.Error ?? "Export failed.");
            return;
        }

        ExportStatus = $"Exported well to {path}";
        await WellFileExportUi.AnnounceSavedAsync(_localization, path, reports.Count);
        VeldaNex.Core.Services.ReportOutputPaths.RevealFile(path);
    }

    [RelayCommand]
    private async Task ShowUserGuideAsync()
    {
        await _overlay.PushAsync<HelpGuidePage>();
    }

    [RelayCommand]
    private async Task OpenOnlineHelpAsync()
    {
        // A launcher failure is shown in an alert instead of escaping the command.
        try
        {
            await Launcher.Default.OpenAsync("https://vendor.example/");
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync("Online help", ex.Message);
        }
    }

    [RelayCommand]
    private async Task ShowAboutAsync()
    {
        var version = AppInfo.Current.VersionString;
        await ShellUi.AlertAsync(
            "About VeldaNex",
            $"VeldaNex {version}\nDrilling mud reporting for the wellsite.\n\n© EVVENO ENTERPRISES\nhttps://vendor.example");
    }

    [RelayCommand]
    private async Task ShowDataFolderAsync()
    {
        var folder = DatabasePaths.DefaultDirectory;
        // The folder is created before it is opened, so a first run still has a folder to show. If
        // opening fails, the alert shows the path along with the error.
        ReportOutputPaths.EnsureExists(folder);
        try
        {
            ReportOutputPaths.OpenFolder(folder);
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync("Data folder", $"{folder}\n\n{ex.Message}");
        }
    }

    /// <summary>
    /// Moves to the output workspace only when a report and well are active and every tab applies;
    /// notifyInvalid lets tabs report their invalid input.
    /// </summary>
    [RelayCommand]
    private async Task GoToOutputAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            await ShellUi.AlertAsync("Output", "Select a daily report first.");
            return;
        }

        if (!await ApplyAllTabsToReportAsync(notifyInvalid: true))
            return;

        await EnsureOutputWellboreGeometryAsync();
        // IsShowingOutput is set before BuildStatusBarText and UpdateOutputAiInsight because both
        // read it. Set afterwards, the status would show the input-form segment and the insight
        // would stay hidden.
        IsShowingOutput = true;
        SelectedOutputTab = "Summary";
        OutputWorkspaceTitle = $"{_localization.Get("Out_Title")} — {_activeWell.Name} · {string.Format(_localization.Get("Status_Report"), _activeReport.ReportNumber)}";
        StatusBarText = BuildStatusBarText();
        UpdateOutputAiInsight();
        await RefreshOutputSnapshotAsync();
    }

    [RelayCommand]
    private void SelectOutputTab(object? parameter)
    {
        // A blank or whitespace argument leaves the current tab selected.
        var tab = CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(tab))
            SelectedOutputTab = tab;
    }

    /// <summary>
    /// Recomputes the output figures. With no active report or well the display is cleared;
    /// otherwise tabs are applied, missing geometry is patched, and the engine runs off the UI
    /// thread.
    /// </summary>
    private async Task RefreshOutputSnapshotAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            OutputDisplayMapper.Clear(this);
            return;
        }

        if (!await ApplyAllTabsToReportAsync(notifyInvalid: true))
            return;
        await EnsureOutputWellboreGeometryAsync();

        // When the MetaMd text parses as a number, it overwrites the report's measured depth
        // before calculation. Unparseable text leaves the stored value alone.
        if (NumberDisplay.ParseText(MetaMd) is { } mdFt)
            _activeReport.MeasuredDepthFt = mdFt;

        IsOutputCalculating = true;
        try
        {
            // Locals capture the well and report as they are now, so the background calculation
            // uses them even if the fields change during the awaits.
            var well = _activeWell;
            var report = _activeReport;
            var priors = await _reports.ListFullByWellAsync(well.Id);
            var snapshot = await Task.Run(
                () => ReportOutputEngine.Calculate(well, report, priors));

            OutputDisplayMapper.ApplySnapshot(snapshot, this);
        }
        catch (Exception ex)
        {
            // A failure is reported through ExportStatus and the output is cleared. The finally
            // block resets the busy flag and refreshes the insight on both paths.
            ExportStatus = "Output calculation failed: " + ex.Message;
            OutputDisplayMapper.Clear(this);
        }
        finally
        {
            IsOutputCalculating = false;
            UpdateOutputAiInsight();
        }
    }

    /// <summary>
    /// Fills missing wellbore geometry from the nearest earlier report that has it. Reports whose
    /// ids are in _newUnsavedReportIds are skipped. A null WellSheet is checked as an empty sheet.
    /// </summary>
    private async Task EnsureOutputWellboreGeometryAsync()
    {
        if (_activeReport is null || _activeWell is null)
            return;

        if (_newUnsavedReportIds.Contains(_activeReport.Id))
            return;

        var ws = _activeReport.WellSheet ?? new WellReportData();
        if (!WellSheetCarryForward.NeedsGeometry(ws))
            return;

        var prior = await _reports.GetPreviousWithWellboreGeometryAsync(_activeWell.Id, _activeReport.ReportNumber);
        // Nothing more happens unless an earlier report exists and PatchFromPreviousIfNeeded
        // reports a change. Only then is the structure normalized, each tab reloaded and the
        // session updated.
        if (prior is null || !WellSheetCarryForward.PatchFromPreviousIfNeeded(_activeReport, prior))
            return;

        WellReportDataNormalizer.EnsureStructure(_activeReport.WellSheet);
        foreach (var tab in _tabs)
            tab.Load(_activeReport, _activeWell);

        UpdateActiveReportSession();

        // The patch is saved only when the auto-save-on-switch setting is on and the report is not
        // locked; otherwise it stays in memory.
        if (_settings.Load().AutoSaveOnReportSwitch && !IsReportLocked)
            await _reports.SaveAsync(_activeReport);
    }

    private void UpdateOutputAiInsight()
    {
        // The insight is hidden and emptied when AI is off, nothing is active, or the input view
        // is showing.
        if (!MudAiEnabled || _activeReport is null || _activeWell is null || !IsShowingOutput)
        {
            ShowOutputAiInsight = false;
            OutputAiInsight = "";
            return;
        }

        var insightReport = MudAiInsightEngine.Analyze(_activeWell, _activeReport);
        ShowOutputAiInsight = true;
        // With 1 error and 2 warnings the text reads "AI: 1 critical, 2 warnings — " followed by
        // the first insight's title and detail. If Insights is empty despite those counts, it ends
        // with the review reminder instead.
        if (insightReport.ErrorCount + insightReport.WarningCount > 0)
        {
            var first = insightReport.Insights.FirstOrDefault();
            OutputAiInsight = first is null
                ? $"AI: {insightReport.ErrorCount} critical, {insightReport.WarningCount} warnings — review before export."
                : $"AI: {insightReport.ErrorCount} critical, {insightReport.WarningCount} warnings — {first.Title}: {first.Detail}";
        }
        else
        {
            OutputAiInsight = "AI: report looks clean for CALVORIX/PDF export.";
        }
    }

    private void GoToOutput()
    {
        // Starts the generated command and discards its task, so this method returns before the
        // output view finishes loading.
        _ = GoToOutputCommand.ExecuteAsync(null);
    }

    [RelayCommand]
    private void GoToInput()
    {
        IsShowingOutput = false;
        // Recomputed because the status segment differs between the input and output views.
        StatusBarText = BuildStatusBarText();
    }

    [RelayCommand]
    private async Task OpenOutputFolderAsync()
    {
        if (_activeWell is null)
        {
            await ShellUi.AlertAsync("Output folder", "Select a well first.");
            return;
        }

        // The path is resolved again from the current settings, created if missing, and then
        // opened.
        UpdateOutputFolderPath();
        ReportOutputPaths.EnsureExists(OutputFolderPath);
        ReportOutputPaths.OpenFolder(OutputFolderPath);
        StatusBarText = "Output folder: " + OutputFolderPath;
    }

    [RelayCommand]
    private async Task SetOutputFolderAsync()
    {
        if (_activeWell is null)
        {
            await ShellUi.AlertAsync("Set output folder", "Select a well first.");
            return;
        }

        var picked = await _folderPicker.PickFolderAsync();
        // The picked folder is validated first. A blank result, from cancelling or from a folder
        // the helper rejects, leaves the settings unchanged.
        var root = await ExportPathHelper.ValidatePickedFolderAsync(picked);
        if (string.IsNullOrWhiteSpace(root))
            return;

        var settings = _settings.Load();
        settings.DefaultOutputDirectory = root;
        _settings.Save(settings);
        // After the root is saved, UpdateOutputFolderPath resolves the active well's folder
        // beneath it.
        UpdateOutputFolderPath();
        StatusBarText = "Output folder set → " + root;
    }

    /// <summary>
    /// Two lock states exist here: IsReportLocked is what the view enforces, and
    /// _activeReport.IsLocked is the stored flag. Unlocking clears the stored flag and timestamp
    /// and records the report as unlocked for this session; it saves and syncs only if the stored
    /// flag was set. Locking first runs SaveReportAsync and stops if that fails, then stamps the
    /// UTC time, saves again and queues sync.
    /// </summary>
    [RelayCommand]
    private async Task ToggleLockAsync()
    {
        if (_activeReport is null)
        {
            await ShellUi.AlertAsync("Lock report", "Select a report first.");
            return;
        }

        if (IsReportLocked)
        {
            var wasLocked = _activeReport.IsLocked;
            _activeReport.IsLocked = false;
            _activeReport.LockedAt = null;
            _sessionUnlockedReportId = _activeReport.Id;
            if (wasLocked)
            {
                await _reports.SaveAsync(_activeReport);
                await QueueActiveReportSyncAsync();
            }
        }
        else
        {
            if (!await SaveReportAsync())
                return;
            _activeReport.IsLocked = true;
            _activeReport.LockedAt = DateTime.UtcNow;
            _sessionUnlockedReportId = null;
            await _reports.SaveAsync(_activeReport);
            await QueueActiveReportSyncAsync();
        }

        // The view state is derived from the policy, using the report and the session-unlocked id,
        // rather than simply being flipped.
        IsReportLocked = ReportOpenLockPolicy.ShouldOpenLocked(_activeReport, _sessionUnlockedReportId);
        // The list row keeps the stored flag, which the list's Delete checks.
        if (ReportItems.FirstOrDefault(r => r.Id == _activeReport.Id) is { } row)
        {
            row.IsLocked = _activeReport.IsLocked;
        }
        StatusBarText = BuildStatusBarText();
        RefreshMenuGroups();
    }

    /// <summary>
    /// Besides the IsReportEditable gate on the command, the stored lock flag is checked again
    /// inside the method.
    /// </summary>
    [RelayCommand(CanExecute = nameof(IsReportEditable))]
    private async Task CarryOverAsync()
    {
        if (_activeWell is null || _activeReport is null)
        {
            await ShellUi.AlertAsync("Carry over", "Select a report first.");
            return;
        }

        if (_activeReport.IsLocked)
        {
            await ShellUi.AlertAsync("Locked report", "Unlock the current report before carrying over data.");
            return;
        }

        try
        {
            var previous = await _reports.GetPreviousAsync(_activeWell.Id, _activeReport.ReportNumber);
            if (previous is null)
            {
                // With no earlier report, the well's list items are mapped to DailyReport objects
                // that carry only id, well, number and date, and these are used to describe the
                // numbers that exist.
                var available = await _reports.ListByWellAsync(_activeWell.Id);
                var availableNumbers = ReportCarryOverService.DescribeAvailableReports(
                    available.Select(i => new DailyReport
                    {
                        Id = i.Id,
                        WellId = _activeWell.Id,
                        ReportNumber = i.ReportNumber,
                        ReportDate = i.ReportDate
                    }),
                    _activeReport);

                await ShellUi.AlertAsync(
                    "Carry over",
                    $"There is no earlier report to copy into Report #{_activeReport.ReportNumber}.\n\n" +
                    $"Reports on this well: {availableNumbers}.\n\n" +
                    "Carry over needs a lower report number (for example Report #1 before Report #2). " +
                    "Create the missing earlier report, or open a later report to carry from the one before it.");
                return;
            }

            if (!await ShellUi.ConfirmAsync(
                    "Carry over — overwrite current report?",
                    $"Copy data from Report #{previous.ReportNumber} ({previous.ReportDate:M/d/yyyy}) " +
                    $"into Report #{_activeReport.ReportNumber} ({_activeReport.ReportDate:M/d/yyyy})?\n\n" +
                    "Inventory and volume daily figures will roll forward for a new day; remarks carry over.",
                    "Continue",
                    "Cancel"))
                return;

            // Tab edits are written into the report before the carry-over, so the copy works on
            // what is on screen. The tabs are then reloaded to show the carried values. If
            // persisting fails, the method stops before the menus and status are updated.
            if (!await ApplyAllTabsToReportAsync(notifyInvalid: true))
                return;

            ReportCarryOverService.ApplyFromPrevious(previous, _activeReport);
            ReportContextSync.FinalizeAfterTabsApply(_activeWell, _activeReport);

            foreach (var tab in _tabs)
                tab.Load(_activeReport, _activeWell);

            if (!await PersistActiveReportAsync(false))
                return;

            RefreshMenuGroups();
            StatusBarText = $"Carried over from report #{previous.ReportNumber} → #{_activeReport.ReportNumber}";
            await ShellUi.AlertAsync(
                "Carry over",
                $"Report #{_activeReport.ReportNumber} now has data carried over from Report #{previous.ReportNumber}.");
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync("Carry over failed", ex.Message);
        }
    }

    [RelayCommand]
    private async Task DeleteReportAsync(object? parameter)
    {
        // Uses the report passed as the command argument, or falls back to the selected list row.
        var item = CommandArg.Of<ReportListItemVm>(parameter) ?? SelectedReportItem;
        if (item is null || _activeWell is null)
            return;

        // The check reads the list row's stored lock flag, which ToggleLockAsync keeps in step
        // with the report.
        if (item.IsLocked)
        {
            await _picker.ConfirmAsync("Locked report", "Unlock the report before deleting it.", "OK", "Close");
            return;
        }

        var prefs = _settings.Load();
        if (prefs.ConfirmDeleteReport)
        {
            var confirmed = await _picker.ConfirmAsync(
                "Delete report",
                $"Are you sure you want to delete report #{item.ReportNumber} ({item.DateTimeLine})?\n\nThis cannot be undone.",
                "Delete",
                "Cancel");
            if (!confirmed)
                return;
        }

        try
        {
            // Captured before deletion because it decides whether the workspace is cleared
            // afterwards.
            var wasActive = _activeReport?.Id == item.Id;
            if (!await _reports.DeleteAsync(item.Id))
            {
                await _picker.ConfirmAsync("Delete report", "The report could not be deleted.", "OK", "Close");
                return;
            }

            // The id is dropped from the unsaved set and a delete is queued for sync, tagged with
            // the well id.
            _newUnsavedReportIds.Remove(item.Id);
            await QueueReportDeleteSyncAsync(item.Id, _activeWell.Id);

            if (wasActive)
            {
                _activeReport = null;
                _activeReportId = null;
                ClearWorkspace();
            }

            // The remembered last report is cleared only when it points at the deleted one, so
            // that setting no longer names a report that is gone.
            if (prefs.LastReportId == item.Id)
            {
                prefs.LastReportId = null;
                _settings.Save(prefs);
            }

            await LoadReportListAsync();
            RefreshMenuGroups();
            StatusBarText = wasActive
                ? BuildStatusBarText()
                : $"Deleted report #{item.ReportNumber}";
        }
        catch (Exception ex)
        {
            await _picker.ConfirmAsync("Delete report", ex.Message, "OK", "Close");
        }
    }

    private async Task QueueReportDeleteSyncAsync(Guid reportId, Guid wellId)
    {
        // The payload holds only the well id, serialized as an object with a single wellId
        // property. The sync cycle is started without being awaited, so the delete finishes once
        // the operation is queued.
        var payload = JsonSerializer.Serialize(new { wellId });
        await _sync.QueueOperationAsync(new SyncOperation
        {
            EntityType = "DailyReport",
            EntityId = reportId.ToString(),
            Action = SyncAction.Delete,
            PayloadJson = payload
        });

        _ = _sync.RunSyncCycleAsync();
    }

    /// <summary>
    /// With no active report, returns SyncStatus, or the localized ready text when SyncStatus is
    /// blank. Otherwise it builds a segment for either the output view or the report number with
    /// its M/d/yyyy date. It appends the locked marker, then the AI error and warning counts when
    /// EnableMudAi is set and their sum is above zero, and finally SyncStatus if present, each
    /// joined with " · ".
    /// </summary>
    private string BuildStatusBarText()
    {
        if (_activeReport is null)
            return string.IsNullOrWhiteSpace(SyncStatus) ? _localization.Get("Status_Ready") : SyncStatus;

        var segment = IsShowingOutput
            ? string.Format(_localization.Get("Status_OutputReport"), _activeReport.ReportNumber)
            : $"{string.Format(_localization.Get("Status_Report"), _activeReport.ReportNumber)} · {_activeReport.ReportDate:M/d/yyyy}";
        if (IsReportLocked)
            segment += " · " + _localization.Get("Status_Locked");

        if (_settings.Load().EnableMudAi && _activeWell is not null)
        {
            var ai = MudAiInsightEngine.Analyze(_activeWell, _activeReport);
            if (ai.ErrorCount + ai.WarningCount > 0)
                segment += " · " + string.Format(_localization.Get("Status_AiSummary"), ai.ErrorCount, ai.WarningCount);
        }

        return string.IsNullOrWhiteSpace(SyncStatus) ? segment : $"{segment} · {SyncStatus}";
    }

    private void UpdateOutputFolderPath()
    {
        var settings = _settings.Load();
        // Without a well, the path is the configured directory or the library's default root; with
        // a well, it is resolved per well from the configured directory.
        OutputFolderPath = _activeWell is null
            ? settings.DefaultOutputDirectory ?? ReportOutputPaths.DefaultOutputRoot
            : ReportOutputPaths.ResolveForWell(_activeWell, settings.DefaultOutputDirectory);
        UpdateActiveReportSession();
    }

    /// <summary>
    /// Shows measured depth as a whole number (10234.6 gives "10235"). It falls back to the mud
    /// depth, and returns an empty string when both are null.
    /// </summary>
    private static string FormatMd(DailyReport r) =>
        r.MeasuredDepthFt is { } md
            ? md.ToString("0")
            : r.Mud?.DepthFt is { } bitMd
                ? bitMd.ToString("0")
                : "";

    private void RefreshSyncPresentation()
    {
        // Any sync status is replaced by the local text while sync is disabled. The notifications
        // refresh bindings that depend on the sync state.
        if (!IsCloudSyncEnabled)
            SyncStatus = _localization.Get("Status_Local");

        StatusBarText = BuildStatusBarText();
        OnPropertyChanged(nameof(ShowSyncControls));
        OnPropertyChanged(nameof(SyncDotBindingValue));
    }

    /// <summary>
    /// Precedence: sync disabled gives the local text, a finished cycle gives its summary, and
    /// otherwise the text is the offline or online state with the pending count.
    /// </summary>
    private string FormatSyncStatus(SyncStateChangedEventArgs e)
    {
        if (!IsCloudSyncEnabled)
            return _localization.Get("Status_Local");

        var cycle = e.LastCycle;
        if (cycle is not null)
            return FormatCycleStatus(cycle, e.PendingCount, e.IsOnline);

        if (!e.IsOnline)
            return $"{_localization.Get("Status_Offline")} · {e.PendingCount} {_localization.Get("Status_Queued")}";

        return $"{_localization.Get("Status_Online")} · {e.PendingCount} {_localization.Get("Status_Pending")}";
    }

    /// <summary>
    /// Starts with the online or offline word and adds only the nonzero counts. For example, 3
    /// pushed and nothing else gives "Online · 3 pushed"; if nothing is added, the up-to-date text
    /// follows the state.
    /// </summary>
    private string FormatCycleStatus(SyncCycleResult cycle, int pending = 0, bool online = true)
    {
        var state = online ? _localization.Get("Status_Online") : _localization.Get("Status_Offline");
        var parts = new List<string> { state };
        if (cycle.Pushed > 0)
            parts.Add($"{cycle.Pushed} {_localization.Get("Status_Pushed")}");
        if (cycle.Pulled > 0)
            parts.Add($"{cycle.Pulled} {_localization.Get("Status_Pulled")}");
        if (cycle.Deleted > 0)
            parts.Add($"{cycle.Deleted} {_localization.Get("Status_Deleted")}");
        if (cycle.Skipped > 0)
            parts.Add(string.Format(_localization.Get("Status_Conflicts"), cycle.Skipped));
        if (pending > 0)
            parts.Add($"{pending} {_localization.Get("Status_Pending")}");
        if (parts.Count == 1)
            parts.Add(_localization.Get("Status_UpToDate"));

        return string.Join(" · ", parts);
    }

    #region Autosave

    /// <summary>
    /// Any running loop is stopped first, so the old token is cancelled before a new one is made.
    /// No loop starts without a report or while the report is locked. The interval is read from
    /// settings on every pass, so a changed setting applies from the next wait.
    /// </summary>
    private void StartAutosaveLoop()
    {
        StopAutosaveLoop();
        if (_activeReport is null || IsReportLocked)
            return;

        _autosaveCts = new CancellationTokenSource();
        var token = _autosaveCts.Token;
        _ = Task.Run(async () =>
        {
            while (!token.IsCancellationRequested)
            {
                await Task.Delay(TimeSpan.FromSeconds(_settings.Load().AutosaveIntervalSeconds), token);
                if (token.IsCancellationRequested)
                    break;
                // Each tick runs on the main thread because it works on view-model state.
                await MainThread.InvokeOnMainThreadAsync(() => AutosaveTickAsync());
            }
        }, token);
    }

    private void StopAutosaveLoop()
    {
        // Cancelling ends the pending Task.Delay in the loop. The source is then disposed and the
        // field nulled, so the next start creates a fresh one.
        _autosaveCts?.Cancel();
        _autosaveCts?.Dispose();
        _autosaveCts = null;
    }

    /// <summary>
    /// Stops the loop, then runs one tick with forcePersist on the main thread. It returns without
    /// saving when nothing is active or the report is locked, and throws if the tick reports
    /// failure, so the caller sees that the report was not flushed.
    /// </summary>
    private async Task FlushAutosaveAsync()
    {
        StopAutosaveLoop();
        if (_activeReport is null || _activeWell is null || IsReportLocked)
            return;

        var flushed = await MainThread.InvokeOnMainThreadAsync(() => AutosaveTickAsync(forcePersist: true));
        if (!flushed)
        {
            throw new InvalidOperationException(
                "The active report could not be flushed before shutdown.");
        }
    }

    #endregion
}
