/*
 * Handles leaving the open report, refreshing well-derived data, opening tool pages, and importing
 * and exporting wells and reports for the main shell. Before reading `_activeReport`, these
 * methods usually flush tab edits with `ApplyAllTabsToReportAsync`, often after committing pending
 * bindings. Unsaved work is detected by comparing a fingerprint of `_activeReport` against
 * `_savedFingerprint`, which is reset through `CaptureCleanFingerprint` after saves and discards.
 * Single-report exports call `PrepareOpenReportForExportAsync` first, while whole-well exports get
 * their list from `ListReportsForExportAsync`, which merges stored reports with the in-memory open
 * one. Imports share one path: pick a file, parse it, resolve a well-name clash, hand it to
 * `_wellExchange`, then reload the wells and select the new one.
 */
#pragma warning disable MVVMTK0045

using System.Text.Json;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Settings;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Gates switching away from the loaded report or exiting. If the report (or well)
    /// differs from the saved snapshot the user is asked to Save, Discard, or Cancel.
    /// Returns true to proceed with the leave action, false to stay (Cancel, save failure,
    /// or the re-entrancy guard).
    /// </summary>
    private async Task<bool> ConfirmLeaveActiveReportAsync(bool isExiting = false)
    {
        // Re-entrancy guard: a save is already in progress.
        if (_reportSaveInProgress)
            return false;

        // With no report or well open there is nothing unsaved, so leaving is allowed straight
        // away.
        if (_activeReport is null || _activeWell is null)
            return true;
        // A locked report cannot be edited here, so it cannot hold unsaved changes and no prompt
        // is needed.
        if (IsReportLocked)
            return true;

        // Pending edits are committed before tabs are read, so the value still in an editor counts
        // toward the change check below.
        await Ui.BindingCommitHelper.CommitAsync(_overlay);
        // If any tab holds invalid input, the user is told (`notifyInvalid: true`) and stays on
        // the report rather than losing or saving bad values.
        if (!await ApplyAllTabsToReportAsync(notifyInvalid: true))
            return false;

        ApplyOpenReportFields();
        // A report in `_newUnsavedReportIds` has never been stored, so it always gets the prompt,
        // even when its fingerprint matches the baseline.
        var isNewReport = _newUnsavedReportIds.Contains(_activeReport.Id);
        if (!isNewReport && !ReportChangeFingerprint.HasChanges(_activeReport, _savedFingerprint))
            return true;

        LogFingerprintDifference(isNewReport);

        // Cancel keeps the user on the report, Save persists it, and Discard falls through to the
        // branches below.
        var choice = await _picker.AskSaveDiscardAsync(
            _localization.Get("Unsaved_Title"),
            _localization.Get("Unsaved_Message"),
            _localization.Get("Unsaved_Save"),
            _localization.Get("Unsaved_Discard"));
        AppDiagnostics.Info("LeaveReport", $"Choice={choice}");
        if (choice == Services.UnsavedChangesChoice.Cancel)
            return false;

        // The leave goes ahead only if persisting succeeds; `refreshList: false` skips rebuilding
        // the report list during the leave.
        if (choice == Services.UnsavedChangesChoice.Save)
            return await PersistActiveReportAsync(refreshList: false);

        // Discarding a never-stored report goes to `DiscardUnsavedChangesAsync`, since there is no
        // stored copy to reload.
        if (isNewReport)
            return await DiscardUnsavedChangesAsync(_activeReport.Id, isExiting);

        // The draft is cleared so the discarded edits are not offered again later.
        await _drafts.ClearDraftAsync();
        // On exit the reload is skipped, because no tabs will show the report afterwards.
        if (!isExiting && _activeReport is not null)
        {
            try
            {
                // Reloading from the store replaces the edited in-memory objects; a null result
                // keeps the current instance.
                var freshReport = await _reports.GetAsync(_activeReport.Id);
                if (freshReport is not null)
                    _activeReport = freshReport;

                var well = await _wells.GetAsync(_activeWell.Id);
                if (well is not null)
                    _activeWell = well;

                if (_activeReport is not null && _activeWell is not null)
                {
                    // Each tab reloads from the fresh report and well, then read-only state and
                    // the session context are reapplied.
                    foreach (var tab in _tabs)
                        tab.Load(_activeReport, _activeWell);

                    ApplyReadOnlyToTabs();
                    UpdateActiveReportSession();
                    // Applying the tabs back silently normalises the report to what the tabs
                    // produce, so the fingerprint captured next matches what a later leave check
                    // would compute.
                    if (await ApplyAllTabsToReportAsync(notifyInvalid: false))
                        ApplyOpenReportFields();
                }
            }
            catch (Exception ex)
            {
                // A failed reload is only logged, and the discard still completes.
                AppDiagnostics.Info("LeaveReport", "Discard reload failed: " + ex.Message);
            }
        }

        // Resets the baseline so the discarded state counts as clean.
        CaptureCleanFingerprint();
        // When exiting, the autosave host is told to suppress its flush, so the discarded edits
        // are not written during shutdown.
        if (isExiting)
            _autosaveHost.SuppressFlush = true;
        return true;
    }

    /// <summary>
    /// Logs where the current fingerprint first differs from the saved one; this only aids
    /// diagnosis and decides nothing.
    /// </summary>
    private void LogFingerprintDifference(bool isNewReport)
    {
        if (_activeReport is null) return;
        var now = ReportChangeFingerprint.From(_activeReport);
        // A missing baseline is compared as an empty string, so `i` stays 0 and the saved context
        // prints empty.
        var saved = _savedFingerprint ?? "";
        var len = Math.Min(now.Length, saved.Length);
        var i = 0;
        while (i < len && now[i] == saved[i]) i++;
        // Takes up to 160 characters starting 80 before `i`; for example, with `i`=200 and length
        // 1000 it returns characters 120–279, and with `i`=150 and length 150 it returns 80
        // characters from 70.
        string Ctx(string s) => s.Length == 0 ? "" : s.Substring(Math.Max(0, i - 80), Math.Min(160, s.Length - Math.Max(0, i - 80)));
        AppDiagnostics.Info("LeaveReport", $"Unsaved prompt. new={isNewReport} firstDiff@{i} now=[{Ctx(now)}] saved=[{Ctx(saved)}]");
    }

    /// <summary>
    /// Publishes the current well, report and output folder to the shared report session, which
    /// pages such as the 3D preview read.
    /// </summary>
    private void UpdateActiveReportSession()
    {
        _reportSession.SetContext(_activeWell, _activeReport, OutputFolderPath);
    }

    /// <summary>
    /// Reloads the active well after well edits and re-derives well-dependent data across all of
    /// its reports.
    /// </summary>
    private async Task RefreshWellCatalogAsync()
    {
        if (_activeWell is null) return;
        // With no report open the well is only reloaded, so the next new report starts from the
        // edited values (e.g. the starting mud volume).
        if (_activeReport is null)
        {
            // If the reload returns null, the existing instance is kept.
            _activeWell = await _wells.GetAsync(_activeWell.Id) ?? _activeWell;
            return;
        }

        // Flush in-progress edits so the chain recalculation sees current values.
        if (!IsReportLocked && !await ApplyAllTabsToReportAsync(notifyInvalid: true))
            return;

        var refreshedWell = await _wells.GetAsync(_activeWell.Id);
        _activeWell = refreshedWell ?? _activeWell;
        // The stored copy of the open report is swapped for the in-memory instance, so unsaved
        // edits feed the chain recalculation.
        var reports = (await _reports.ListFullByWellAsync(_activeWell.Id))
            .Select(report => report.Id == _activeReport.Id ? _activeReport : report)
            .ToList();
        // A new report not yet stored is appended, so it still takes part in the chain.
        if (reports.All(report => report.Id != _activeReport.Id))
            reports.Add(_activeReport);
        foreach (var rr in reports)
        {
            // Locked reports are not updated from the well here.
            if (rr.IsLocked)
                continue;
            var report = rr.Id == _activeReport.Id ? _activeReport : rr;
            ReportContextSync.EnsureReportFromWell(_activeWell, report);
        }
        // `RechainAll` receives every report, including locked ones and the active one, along with
        // the well's inventory template.
        InventoryChainService.RechainAll(reports, _activeWell.Id, _activeWell.InventoryTemplate);
        // Only unlocked reports other than the open one are saved in this loop; the open report is
        // saved separately below.
        foreach (var rr2 in reports)
        {
            if (rr2.IsLocked)
                continue;
            var report = rr2.Id == _activeReport.Id ? _activeReport : rr2;
            if (report.Id != _activeReport.Id)
                await _reports.SaveAsync(report);
        }
        if (!_activeReport.IsLocked)
        {
            // Saving the open report and then recapturing the fingerprint keeps this refresh from
            // showing up as unsaved changes.
            await _reports.SaveAsync(_activeReport);
            CaptureCleanFingerprint();
        }
        UpdateOutputFolderPath();
        UpdateActiveReportSession();
        // Tabs reload last, so they show the recalculated values.
        await ReloadReportTabsAsync();
    }

    [RelayCommand]
    private async Task OpenToolsAsync(object? parameter)
    {
        // A "units" argument, in any letter case, opens the unit converter; any other argument
        // opens the tools hub.
        if (string.Equals(Ui.CommandArg.Text(parameter), "units", StringComparison.OrdinalIgnoreCase))
        {
            await _overlay.PushAsync<Views.UnitConverterPage>();
            return;
        }
        await _overlay.PushAsync<Views.ToolsHubPage>();
    }

    [RelayCommand]
    private async Task OpenCalculatorAsync(object? parameter)
    {
        var id = Ui.CommandArg.Text(parameter);
        // A blank tool id does nothing instead of opening an empty calculator.
        if (string.IsNullOrWhiteSpace(id))
            return;
        await _overlay.PushAsync<Views.CalculatorPage>(new Dictionary<string, object?> { ["toolId"] = id });
    }

    [RelayCommand]
    private async Task OpenReportPickerAsync()
    {
        if (_activeWell is null || ReportItems.Count == 0)
        {
            await Ui.ShellUi.AlertAsync("Reports", "No reports for this well.", "OK");
            return;
        }

        // Labels are built in the same order as `ReportItems`, so the label's index maps back to
        // its report; if two labels are identical, `IndexOf` picks the first.
        var labels = ReportItems.Select(r => r.DateTimeLine + " · " + r.ReportDepthLine).ToList();
        var picked = await _picker.PickOptionAsync("Reports — " + WellTitle, labels);
        if (string.IsNullOrEmpty(picked))
            return;

        // The bounds check also covers an unexpected picker value that is not in the list
        // (`IndexOf` gives -1).
        var idx = labels.IndexOf(picked);
        if (idx >= 0 && idx < ReportItems.Count)
            await SelectReportAsync(ReportItems[idx]);
    }

    [RelayCommand]
    private async Task OpenWellSelectorAsync()
    {
        // Wells are reloaded and the selector's callbacks are set before the page is pushed, so
        // the page acts on current data and calls back into this view model.
        await LoadWellsAsync();
        _wellPick.ActiveWellId = _activeWell?.Id;
        _wellPick.OnPickedAsync = SelectWellAsync;
        _wellPick.OnCreateNewAsync = CreateNewWellAsync;
        _wellPick.OnImportWellAsync = ImportWellAsync;
        _wellPick.OnBeforeExportAsync = PrepareWellListExportAsync;
        await _overlay.PushAsync<Views.WellSelectorPage>();
    }

    /// <summary>
    /// Before the well list is exported, any open, unlocked report is persisted; with nothing to
    /// save the export proceeds (true).
    /// </summary>
    private async Task<bool> PrepareWellListExportAsync()
    {
        if (_activeReport is null || _activeWell is null || IsReportLocked)
            return true;

        return await PersistActiveReportAsync(refreshList: false);
    }

    [RelayCommand]
    private Task ExportListedReportExcelAsync(object? parameter) => ExportListedReportAsync(parameter, "excel");

    [RelayCommand]
    private Task ExportListedReportPdfAsync(object? parameter) => ExportListedReportAsync(parameter, "pdf");

    [RelayCommand]
    private Task ExportListedReportFileAsync(object? parameter) => ExportListedReportAsync(parameter, "file");

    private async Task ExportListedReportAsync(object? parameter, string kind)
    {
        // The command argument is used when it is a list item; otherwise the selected item is
        // exported.
        var item = Ui.CommandArg.Of<ReportListItemVm>(parameter) ?? SelectedReportItem;
        if (item is null || _activeWell is null)
        {
            await Ui.ShellUi.AlertAsync(_localization.Get("Menu_ExportOneReport"), _localization.Get("Hub_StatusNoReport"), "OK");
            return;
        }

        DailyReport? report;
        // The open report is flushed and exported from memory, so edits not yet saved are
        // included; other reports are loaded from the store.
        if (_activeReport?.Id == item.Id)
        {
            if (!await PrepareOpenReportForExportAsync())
                return;
            report = _activeReport;
        }
        else
        {
            report = await _reports.GetAsync(item.Id);
        }

        if (report is null)
        {
            await Ui.ShellUi.AlertAsync(_localization.Get("Menu_ExportOneReport"), _localization.Get("Hub_StatusNoReport"), "OK");
            return;
        }

        try
        {
            // "excel" and "pdf" pick those formats, and any other kind produces the single-report
            // exchange file.
            if (kind == "excel")
                await Services.WellReportExport.ExportExcelAsync(_localization, _export, _settings, _activeWell, report);
            else if (kind == "pdf")
                await Services.WellReportExport.ExportPdfAsync(_localization, _export, _settings, _activeWell, report);
            else
                await Services.WellReportExport.ExportOneReportFileAsync(_localization, _wellExchange, _settings, _activeWell, report);
        }
        catch (Exception ex)
        {
            // Export failures are shown to the user rather than thrown out of the command.
            await Ui.ShellUi.AlertAsync(_localization.Get("Menu_ExportOneReport"), ex.Message, "OK");
        }
    }

    [RelayCommand]
    private async Task EditCurrentWellAsync()
    {
        if (_activeWell is null)
        {
            await Ui.ShellUi.AlertAsync("Well", "Select a well first.", "OK");
            return;
        }

        // The well id is passed as a string query value built by `WellQuery`.
        await _overlay.PushAsync<Views.WellEditPage>(WellQuery(_activeWell.Id));
    }

    private async Task OpenRecapAsync()
    {
        if (_activeWell is null)
        {
            await Ui.ShellUi.AlertAsync("Recap", "Select a well first.", "OK");
            return;
        }

        // Tabs are applied first; invalid input stops the navigation.
        if (!await ApplyAllTabsToReportAsync(notifyInvalid: true))
            return;

        await _overlay.PushAsync<Views.RecapPage>(WellQuery(_activeWell.Id));
    }

    private async Task OpenTrajectory3DAsync()
    {
        // The session is updated before the check, so it reflects the current state even when no
        // report is open.
        UpdateActiveReportSession();
        if (_activeReport is null)
        {
            await Ui.ShellUi.AlertAsync("3D path preview", "Select an active daily report first.", "OK");
            return;
        }

        await _overlay.PushAsync<Views.Trajectory3DPage>();
    }

    private static Dictionary<string, object?> WellQuery(Guid wellId) => new()
    {
        ["wellId"] = wellId.ToString()
    };

    /// <summary>
    /// Imports a CALVORIX Excel file into the active well, either as a new report or merged into an
    /// existing one.
    /// </summary>
    private async Task ImportCalvorixAsync()
    {
        if (_activeWell is null)
        {
            await Ui.ShellUi.AlertAsync("Import CALVORIX", "Select a well first.", "OK");
            return;
        }

        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = Services.FilePickerTypes.Excel,
            PickerTitle = "Import CALVORIX Excel"
        });
        // A null pick means the user cancelled the file dialog.
        if (result is null)
            return;

        var outcome = await _calvorixImport.ImportAsync(
            _activeWell.Id,
            result.FullPath,
            CancellationToken.None);

        if (!outcome.Success)
        {
            await Ui.ShellUi.AlertAsync("Import CALVORIX", outcome.Error ?? "Import failed.", "OK");
            return;
        }

        // The report list is reloaded so the imported report can be found by id and opened.
        await LoadReportListAsync();
        if (outcome.ReportId is { } reportId)
        {
            var item = ReportItems.FirstOrDefault(r => r.Id == reportId);
            if (item is not null)
                await SelectReportAsync(item);
        }

        // `WasMerge` decides whether the status reports a merge or a new report.
        ExportStatus = outcome.WasMerge
            ? "CALVORIX data merged into existing report."
            : "CALVORIX report imported.";
    }

    [RelayCommand]
    private async Task BackupDatabaseAsync()
    {
        var result = await _backup.CreateBackupAsync();
        // The path is shown only when the backup succeeded and returned one; otherwise the error,
        // or a generic message, is shown.
        var message = result.Success && result.FilePath is not null
            ? "Backup saved:\n" + result.FilePath
            : result.Error ?? "Backup failed.";
        await Ui.ShellUi.AlertAsync("Backup database", message, "OK");
    }

    [RelayCommand]
    private async Task ImportMudProAsync()
    {
        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = Services.FilePickerTypes.MudPro,
            PickerTitle = "Import MudPro database"
        });
        if (result is null)
            return;

        VeldaNex.Core.WellFiles.VeldaNexImportResult imported;
        try
        {
            // The callback lets the user choose which well in the file to import; returning null
            // signals the choice was cancelled.
            imported = await VeldaNex.Core.Import.MudProImportService.ImportFileWithWellPickerAsync(
                result.FullPath,
                async wells =>
                {
                    var labels = wells.Select(w => w.Name).ToList();
                    var picked = await _picker.PickOptionAsync("Select MudPro well", labels);
                    if (string.IsNullOrEmpty(picked))
                        return null;
                    // Maps the chosen label back to its well by position; with duplicate names the
                    // first match wins.
                    var idx = labels.IndexOf(picked);
                    return idx >= 0 && idx < wells.Count ? wells[idx] : null;
                });
        }
        catch (VeldaNex.Core.Import.MudProImportException ex)
        {
            await Ui.ShellUi.AlertAsync("Import MudPro", ex.Message, "OK");
            return;
        }
        catch (Exception ex)
        {
            await Ui.ShellUi.AlertAsync("Import MudPro", ex.Message, "OK");
            return;
        }

        // The name is trimmed and compared case-insensitively, so " Alpha " clashes with an
        // existing "alpha".
        var safeName = imported.Well.Name.Trim();
        var existing = (await _wells.ListAsync()).FirstOrDefault(w =>
            string.Equals(w.Name, safeName, StringComparison.OrdinalIgnoreCase));
        // With no name clash, the import goes ahead as Rename without asking.
        var conflictAction = WellImportConflictAction.Rename;
        if (existing is not null)
        {
            // The clash prompt shows how many reports the existing well holds, so the user knows
            // what is at stake before choosing.
            var reportCount = await _wells.ReportCountAsync(existing.Id);
            conflictAction = await _picker.PickImportConflictAsync(
                $"Well \"{safeName}\" already exists ({reportCount} reports).");
            if (conflictAction == WellImportConflictAction.Cancel)
                return;
        }

        // `ImportParsedAsync` carries out the chosen conflict action; a missing well in the
        // outcome is treated as a failure.
        var outcome = await _wellExchange.ImportParsedAsync(
            imported,
            conflictAction,
            CancellationToken.None);
        if (!outcome.Success || outcome.Well is null)
        {
            await Ui.ShellUi.AlertAsync("Import MudPro", outcome.Error ?? "Import failed.", "OK");
            return;
        }

        // The well list is reloaded before selecting, because the new well's row exists only after
        // the reload.
        await LoadWellsAsync();
        var row = Wells.FirstOrDefault(w => w.Id == outcome.Well.Id);
        if (row is not null)
            await SelectWellAsync(row);

        await Ui.ShellUi.AlertAsync(
            "Import MudPro",
            $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} reports ({outcome.SourceFormat}).",
            "OK");
    }

    [RelayCommand]
    private async Task ImportWitsmlAsync()
    {
        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = Services.FilePickerTypes.Witsml,
            PickerTitle = "Import WITSML fluids report"
        });
        if (result is null)
            return;

        VeldaNex.Core.WellFiles.VeldaNexImportResult imported;
        try
        {
            // The WITSML file is parsed synchronously, without a well picker; after that the flow
            // is the same as the MudPro import.
            imported = VeldaNex.Core.Import.WitsmlImportService.Import(result.FullPath);
        }
        catch (VeldaNex.Core.Import.MudProImportException ex)
        {
            await Ui.ShellUi.AlertAsync("Import WITSML", ex.Message, "OK");
            return;
        }
        catch (Exception ex)
        {
            await Ui.ShellUi.AlertAsync("Import WITSML", ex.Message, "OK");
            return;
        }

        var safeName = imported.Well.Name.Trim();
        var existing = (await _wells.ListAsync()).FirstOrDefault(w =>
            string.Equals(w.Name, safeName, StringComparison.OrdinalIgnoreCase));
        // With no name clash, Rename is used without prompting the user.
        var conflictAction = WellImportConflictAction.Rename;
        if (existing is not null)
        {
            var reportCount = await _wells.ReportCountAsync(existing.Id);
            conflictAction = await _picker.PickImportConflictAsync(
                $"Well \"{safeName}\" already exists ({reportCount} reports).");
            if (conflictAction == WellImportConflictAction.Cancel)
                return;
        }

        var outcome = await _wellExchange.ImportParsedAsync(
            imported,
            conflictAction,
            CancellationToken.None);
        if (!outcome.Success || outcome.Well is null)
        {
            await Ui.ShellUi.AlertAsync("Import WITSML", outcome.Error ?? "Import failed.", "OK");
            return;
        }

        await LoadWellsAsync();
        var row = Wells.FirstOrDefault(w => w.Id == outcome.Well.Id);
        if (row is not null)
            await SelectWellAsync(row);

        await Ui.ShellUi.AlertAsync(
            "Import WITSML",
            $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} reports ({outcome.SourceFormat}).",
            "OK");
    }

    /// <summary>
    /// Exports hydraulics for the open report; for a well named "A" and report 7, the suggested
    /// name is "Hydraulics-A-R7.xlsx".
    /// </summary>
    private async Task ExportHydraulicsAsync()
    {
        if (_activeReport is null || _activeWell is null)
            return;

        var outputPath = await Services.FileExportHelper.PromptSavePathAsync(
            $"Hydraulics-{_activeWell.Name}-R{_activeReport.ReportNumber}.xlsx",
            "Export hydraulics",
            "File name");
        if (outputPath is null)
            return;

        try
        {
            // The report is prepared after the path is chosen; if preparation fails, nothing is
            // written even though a path was given.
            if (!await PrepareOpenReportForExportAsync())
                return;
            VeldaNex.Core.Export.HydraulicsReportExporter.Export(_activeWell, _activeReport, outputPath);
            ExportStatus = "Exported " + outputPath;
            // On success, the status shows the path and the file is revealed.
            VeldaNex.Core.Services.ReportOutputPaths.RevealFile(outputPath);
        }
        catch (Exception ex)
        {
            // Exporter exceptions are reported through `ReportExportErrorAsync` instead of ending
            // the command.
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }

    private async Task ExportIntervalDetailAsync()
    {
        if (_activeWell is null)
            return;

        // A null list means the open report could not be prepared, so the export stops before
        // asking for a path.
        var reports = await ListReportsForExportAsync();
        if (reports is null)
            return;

        var path = await Services.FileExportHelper.PromptSavePathAsync(
            "IntervalDetail-" + _activeWell.Name + ".xlsx",
            "Export interval detail",
            "File name");
        if (path is null)
            return;

        try
        {
            // The interval detail covers every report in the merged list for the well.
            VeldaNex.Core.Export.IntervalDetailExporter.Export(_activeWell, reports, path);
            ExportStatus = "Exported " + path;
            VeldaNex.Core.Services.ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }

    private async Task ExportIntervalSummaryAsync()
    {
        if (_activeWell is null)
            return;

        var reports = await ListReportsForExportAsync();
        if (reports is null)
            return;

        var path = await Services.FileExportHelper.PromptSavePathAsync(
            "IntervalSummary-" + _activeWell.Name + ".xlsx",
            "Export interval summary",
            "File name");
        if (path is null)
            return;

        try
        {
            // Uses the same merged list as the detail export, but writes the summary layout.
            VeldaNex.Core.Export.IntervalSummaryExporter.Export(_activeWell, reports, path);
            ExportStatus = "Exported " + path;
            VeldaNex.Core.Services.ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }

    private async Task ExportVolumeAccountingAsync()
    {
        if (_activeReport is null || _activeWell is null)
            return;

        var outputPath = await Services.FileExportHelper.PromptSavePathAsync(
            $"VolumeAccounting-{_activeWell.Name}-R{_activeReport.ReportNumber}.xlsx",
            "Export volume accounting",
            "File name");
        if (outputPath is null)
            return;

        try
        {
            // Like the hydraulics export, this works on the in-memory open report after
            // preparation.
            if (!await PrepareOpenReportForExportAsync())
                return;
            VeldaNex.Core.Export.MudVolumeAccountingExporter.Export(_activeWell, _activeReport, outputPath);
            ExportStatus = "Exported " + outputPath;
            VeldaNex.Core.Services.ReportOutputPaths.RevealFile(outputPath);
        }
        catch (Exception ex)
        {
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }

    private async Task ExportTwoPageDailyAsync()
    {
        if (_activeWell is null)
            return;

        var reports = await ListReportsForExportAsync();
        if (reports is null)
            return;

        var path = await Services.FileExportHelper.PromptSavePathAsync(
            "TwoPageDaily-" + _activeWell.Name + ".xlsx",
            "Export two-page daily",
            "File name");
        if (path is null)
            return;

        try
        {
            // The two-page daily export covers all reports in the merged list, not just the open
            // one.
            VeldaNex.Core.Export.TwoPageDailyExporter.Export(_activeWell, reports, path);
            ExportStatus = "Exported " + path;
            VeldaNex.Core.Services.ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ReportExportErrorAsync(ex.Message, "Export failed");
        }
    }

    private async Task ExportWellComparisonAsync()
    {
        // The comparison page handles its own export, so no report preparation happens here.
        await _overlay.PushAsync<Views.WellComparisonPage>();
    }

    /// <summary>
    /// Returns null only when preparing the open report fails; with no well it returns an empty
    /// list.
    /// </summary>
    private async Task<List<DailyReport>?> ListReportsForExportAsync()
    {
        if (_activeWell is null)
            return new List<DailyReport>();

        // A locked open report has no edits to flush, so preparation is skipped for it.
        if (_activeReport is not null && !IsReportLocked)
        {
            if (!await PrepareOpenReportForExportAsync())
                return null;
        }

        var stored = await _reports.ListFullByWellAsync(_activeWell.Id);
        // The stored reports and the in-memory active report, which may be null, are combined by
        // `ActiveReportExportMerge.Merge`.
        return VeldaNex.Core.Export.ActiveReportExportMerge.Merge(stored, _activeReport);
    }
}
