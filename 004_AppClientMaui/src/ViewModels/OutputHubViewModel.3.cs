/*
 * Handles the view model's backup, export and import commands. Each command reads the active well
 * and report from reportSession, calls a service or exporter, and reports the outcome through
 * StatusText. The export commands check their inputs, write to a path and then open or reveal the
 * file. The import helpers let the user pick a file and parse it into an import result.
 * ApplyImportResultAsync then settles any name conflict, imports the parsed well and refreshes the
 * shell.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Storage;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Services;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Entities;
using App.Client.Maui.Services;
using VeldaNex.Core.WellFiles;

using App.Bootstrap;
using App.Core.Data;
using App.Core.Import;
using App.Core.Export;
using Text = global::Resources.StringTable;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
    #region Widgets

    /// <summary>
    /// Executes async logic for Create Backup command.
    /// </summary>
    [RelayCommand]
    private async Task CreateBackupAsync()
    {
        var result = await dataBackupService.CreateBackupAsync();
        // On failure, the service's own error text is shown, and the localized failure message is
        // used only when Error is null. On success, the file path is appended to the created
        // message.
        StatusText = !result.Success 
            ? result.Error ?? Text.StatusBackupFailed 
            : Text.StatusBackupCreated + result.FilePath;
    }

    /// <summary>
    /// A command implementation for Renew Snapshot.
    /// </summary>
    [RelayCommand]
    private async Task RenewSnapshotAsync()
    {
        // Renewing the snapshot only closes the topmost overlay; nothing is recomputed here.
        await shellOverlayService.PopAsync();
    }


    #endregion

    [RelayCommand]
    private async Task ExportCalvorixExcelAsync()
    {
        // The guards run in order. Without an active report, the command stops before validation,
        // and failed validation stops it before the confirmation prompt.
        if (!reportSession.HasActiveReport)
            { StatusText = localizationService.Get(Text.ErrorNoReportExport); return; }
        if (!await ValidateInputsAsync())
            return;
        // If confirmation returns false, nothing is written and StatusText keeps its previous
        // value.
        if (await CalvorixExportReadiness.ConfirmExportAsync(reportSession.Well, reportSession.Report))
            {
                // Output folder — ensure it exists before writing
                ReportOutputPaths.EnsureExists(OutputFolder);
                var outputPath = CalvorixTemplatePaths.BuildOutputPath(OutputFolder, reportSession.Well, reportSession.Report);
                var result = await reportExportService.ExportCalvorixExcelAsync(reportSession.Report, reportSession.Well, outputPath, allRows: true);
                // A successful result without a FilePath goes to the else branch, so the alert
                // covers both a failed export and a missing path.
                if (result.Success && result.FilePath is not null)
                {
                    StatusText = Text.StatusCalvorixSaved + result.FilePath;
                    ReportOutputPaths.OpenFile(result.FilePath);
                }
                else
                {
                    var calvorixError = result.Error ?? Text.ErrorCalvorixExcelExportFailed;
                    StatusText = calvorixError;
                    await ShellDialogs.ShowAlert(Text.MsgCalvorixExcelExport, calvorixError,
                        Text.UuOk);
                }
            }
    }

    [RelayCommand]
    private async Task ExportHydraulicsPdfAsync()
    {
        // This returns silently, with no status message, unlike the CALVORIX export.
        if (reportSession.Report is null || reportSession.Well is null) return;
        // The suggested name is prefix, well name, day segment, report number and extension in
        // that order. A null path from the prompt ends the command without a status.
        var path = await FileExportHelper.PromptSavePathAsync(
            $"{Text.HydraulicsFileNamePrefix}{reportSession.Well.Name}{Text.FileNameDaySegment}{reportSession.Report.ReportNumber}{Text.PdfFileExtension}",
            localizationService.Get(Text.SaveDialog_HydraulicsReport));
        if (path == null) return;
        try
        {
            // Validation runs only after a path has been chosen, so a failed check discards the
            // chosen path. Any exception from the exporter becomes the status text instead of
            // propagating.
            if (!await ValidateInputsAsync())
                return;
            HydraulicsReportExporter.Export(reportSession.Well, reportSession.Report, path);
            StatusText = Text.StatusPdfSaved + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex) { StatusText = ex.Message; }
    }

    [RelayCommand]
    private async Task ExportIntervalsActiveReportAsync()
    {
        if (reportSession.Well is null) return;
        var path = await FileExportHelper.PromptSavePathAsync(
            Text.IntervalTableFileNamePrefix + reportSession.Well.Name + Text.PdfFileExtension, localizationService.Get(Text.SaveDialog_IntervalTable));
        if (path == null) return;
        try
        {
            // A null list from LoadReportsAsync ends the command silently, after the save prompt
            // has already been shown.
            List<DailyReport>? reports = await LoadReportsAsync();
            if (reports is null)
                return;

            IntervalDetailExporter.Export(reportSession.Well, reports, path, null);

            StatusText = Text.StatusPdfSaved + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex) { StatusText = ex.Message; }
    }

    /// <summary>
    /// When the session has no save delegate, this returns true so callers go on. Otherwise it
    /// returns whatever the delegate reports.
    /// </summary>
    private async Task<bool> ApplyReportChangesAsync()
    {
        if (reportSession.ApplyReportChangesAsync is { } saveReport)
            return await saveReport();
        return true;
    }

    /// <summary>Picks a WITSML file and imports it.</summary>
    private async Task<VeldaNexImportResult?> PickAndImportWitsmlFileAsync()
    {
        var picked = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.Witsml,
            PickerTitle = localizationService.Get(Text.PickImportWitsmlTitle)
        });
        if (picked is null)
            return null;
        // A null from the picker returns null, so callers can tell no file was chosen apart from
        // an import result. The parse itself runs synchronously on the picked file's full path.
        return VeldaNex.Core.Import.WitsmlImportService.Import(picked.FullPath);
    }

    /// <summary>
    /// Picks a SoldeVan .mudwell file and imports it.
    /// </summary>
    private async Task<VeldaNexImportResult?> PickAndImportMudSuiteFileAsync()
    {
        var picked = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudWell,
            PickerTitle = localizationService.Get(Text.PickImportMudSuiteTitle)
        });
        if (picked is null)
            return null;
        // Uses the same pick-then-import pattern as the WITSML helper, but parses the file through
        // the exchange service.
        return VeldaNexExchangeService.ImportFile(picked.FullPath);
    }

    private async Task ApplyImportResultAsync(VeldaNexImportResult importResult)
    {
        // The conflict check uses the trimmed well name, and a Cancel answer stops before anything
        // is imported.
        var conflictAction = await ResolveImportConflictAsync(importResult.Well.Name.Trim());
        if (conflictAction == WellImportConflictAction.Cancel)
        {
            StatusText = Text.StatusImportCancelled;
            return;
        }

        var outcome = await wellExchangeService.ImportParsedAsync(importResult, conflictAction);
        // A success message is built only when a well came back. It joins the well name and
        // imported report count between localized text segments.
        StatusText = !outcome.Success || outcome.Well is null
            ? outcome.Error ?? Text.ErrorSelectWellFirst
            : $"{Text.StatusImportSuccess}{outcome.Well.Name}{Text.StatusImportedDays}{outcome.ReportCount}{Text.StatusImportSuffix}";

        // The shell is refreshed only after a successful import with a well and only when the
        // session provides a refresh delegate. It receives the new well's Id and null.
        if (outcome.Success && outcome.Well is not null && reportSession.RefreshShellAfterImportAsync is not null)
            await reportSession.RefreshShellAfterImportAsync(outcome.Well.Id, null);
    }

}
