/*
 * Writes data from the active report session to Excel files. Each export checks the session's
 * well, and the report where one is needed. It then loads report rows or validates inputs and gets
 * a target path. After writing, it sets StatusText and reveals the file on success. RunExportAsync
 * builds its path inside OutputFolder from a name factory and hands the writing to a supplied
 * export function, while the other methods ask the user for a save path through FileExportHelper.
 * A null save path or a null row list ends an export without writing anything.
 */
using System.IO;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Core.Export;
using App.Core.Import;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Output Hub — one place for source choice, filters, preview and exports.
/// All exports share the same Drilling Well + Daily Report source.
/// </summary>
public partial class OutputHubViewModel : ObservableObject
{
    /// <summary>
    /// Needs an active report and passing input validation before anything is written, and creates
    /// OutputFolder first so the combined path has an existing folder. Success needs both the
    /// Success flag and a non-null FilePath. Otherwise the error, or a localized fallback, goes to
    /// StatusText and to an alert dialog.
    /// </summary>
    private async Task RunExportAsync(Func<string> nameFactory, Func<DailyReport, Well, string, Task<ExportResult>> export)
    {
        if (!reportSession.HasActiveReport) { StatusText = localizationService.Get("OutputHub.Status.NoActiveReport"); return; }
        if (!await ValidateInputsAsync()) return;
        ReportOutputPaths.EnsureExists(OutputFolder);
        var path = Path.Combine(OutputFolder, nameFactory());
        var result = await export(reportSession.Report, reportSession.Well, path);
        if (result.Success && result.FilePath != null)
        {
            StatusText = "Exported: " + result.FilePath;
            ReportOutputPaths.RevealFile(result.FilePath);
            return;
        }
        var error = result.Error ?? localizationService.Get("Common.UnknownError");
        StatusText = error;
        await ShellDialogs.ShowAlert("Export failed", error, "OK");
    }

    #region snippet_BwKUpP
    /// <summary>
    /// The save path is prompted before rows are loaded, so cancelling skips loading. Exceptions
    /// from loading or exporting become the status text instead of propagating.
    /// </summary>
    private async Task ExportTwoPageDailyAsync()
    {
        var well = reportSession.Well;
        if (well == null) return;
        var path = await FileExportHelper.PromptSavePathAsync($"Two-Page-Daily {well.Name}.xlsx", localizationService.Get("OutputHub.Reason.TwoPageDaily"));
        if (path == null) return;
        try
        {
            var rows = await LoadReportsAsync();
            if (rows == null) return;
            TwoPageDailyExporter.Export(reportSession.Well, rows, path); StatusText = localizationService.Get("OutputHub.Status.Saved") + path; ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex) { StatusText = ex.Message; }
    }
    #endregion snippet_BwKUpP

    #region snippet_osveEB
    private async Task ExportMudAccountingAsync()
    {
        var well = reportSession.Well;
        var report = reportSession.Report;
        if (well == null || report == null) return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"MUD Accounting {well.Name} #{report.ReportNumber}.xlsx",
            localizationService.Get("OutputHub.Reason.MudAccounting"));
        if (path == null) return;
        try
        {
            // Validation runs after the save prompt, so if validation fails after the user chose a
            // path, nothing is written.
            if (!await ValidateInputsAsync()) return;
            MudVolumeAccountingExporter.Export(reportSession.Well, reportSession.Report, path);
            StatusText = localizationService.Get("OutputHub.Status.Saved") + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex) { StatusText = ex.Message; }
    }

    private async Task ExportWellExchangeAsync()
    {
        var well = reportSession.Well;
        if (well == null) { StatusText = localizationService.Get("OutputHub.Status.SelectWell"); return; }
        var reports = await LoadReportsAsync();
        if (reports is null) return;
        // An empty row list gets its own status message here and stops the export, whereas the
        // two-page and recap exports pass whatever rows they load on to their exporters.
        if (reports.Count == 0) { StatusText = localizationService.Get("OutputHub.Status.WellExchangeNoReports"); return; }

        // Example: operator "A/B" and well "W1" give "A_B W1" where '/' is an invalid file name
        // character. string.Concat treats a null operator as empty, and Trim then drops the
        // leading space, leaving "W1".
        var safeOp = string.Concat(reportSession.Well.Operator, " ", reportSession.Well.Name).Trim();
        foreach (var invalid in Path.GetInvalidFileNameChars()) safeOp = safeOp.Replace(invalid, '_');
        var path = await FileExportHelper.PromptSavePathAsync(
            $"{safeOp}.xlsx",
            localizationService.Get("OutputHub.Reason.WellExchange"));
        if (path == null) return;

        // Failure is read from the returned outcome's Success and Error, not from a caught
        // exception, since this call is not wrapped in a try.
        var outcome = await wellExchangeService.ExportAsync(reportSession.Well, reports, path);
        StatusText = outcome.Success
            ? localizationService.Get("OutputHub.Status.Saved") + path
            : outcome.Error ?? localizationService.Get("Common.UnknownError");
        if (outcome.Success) ReportOutputPaths.RevealFile(path);
    }
    #endregion snippet_osveEB

    #region snippet_ahKRPz
    private async Task ExportCostProductAsync()
    {
        await WriteRecapSummaryAsync(RecapExcelExporter.ExportCostProduct, "Cost Product", localizationService.Get("OutputHub.Reason.CostProduct"));
    }

    private async Task ExportInventoryRecapAsync()
    {
        await WriteRecapSummaryAsync(RecapExcelExporter.ExportInventoryRecap, "Inventory Recap", localizationService.Get("OutputHub.Reason.InventoryRecap"));
    }

    private async Task ExportTreatmentsAsync()
    {
        await WriteRecapSummaryAsync(RecapExcelExporter.ExportTourTreatments, "Tour Treatments", localizationService.Get("OutputHub.Reason.Treatments"));
    }

    /// <summary>
    /// Shared by the cost product, inventory recap and treatments exports, which differ only in the
    /// exporter, the file prefix and the prompt reason. The recap is built before the save prompt,
    /// so it is computed even if the user cancels. Only the exporter call is guarded by the try.
    /// </summary>
    private async Task WriteRecapSummaryAsync(Action<RecapSummary, string> exporter, string filePrefix, string reason)
    {
        var well = reportSession.Well;
        if (well == null) { StatusText = localizationService.Get("OutputHub.Status.SelectWell"); return; }
        var rows = await LoadReportsAsync();
        if (rows == null) return;
        var recap = RecapEngine.Build(reportSession.Well, rows, null);
        var path = await FileExportHelper.PromptSavePathAsync(
            string.Concat(filePrefix, " ", reportSession.Well.Name, ".xlsx"), reason);
        if (path == null) return;
        try
        {
            exporter(recap, path);
            StatusText = localizationService.Get("OutputHub.Status.Saved") + path; ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }
    #endregion snippet_ahKRPz
}
