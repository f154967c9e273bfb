/*
 * Export commands for the main shell view model, each exposed as a command through the
 * RelayCommand attribute. There are two flows. The CALVORIX workbook and daily PDF exports save
 * the report, confirm readiness, build a path under the well's output directory, call
 * reportExportService and open the result. The hydraulics and interval exports prompt for a save
 * path, call a static exporter and reveal the file. All of them read currentWell, most also read
 * currentReport, and they report progress through ExportStatus and failures through
 * ShowErrorAsync.
 */
using App.Client.Maui.Services;
using App.Core.Export;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// The save runs before the readiness confirmation. A failed save stops the export before the
    /// user is asked anything, while a declined confirmation returns after the report has already
    /// been saved.
    /// </summary>
    [RelayCommand]
    private async Task ExportCalvorixExcelAsync()
    {
        // Without both a report and a well, only the status text changes and nothing is saved.
        if (currentReport is null || currentWell is null)
        {
            ExportStatus = StringTable.aXK();
            return;
        }

        if (!await TrySaveAsync())
            return;

        if (!await CalvorixExportReadiness.ConfirmExportAsync(currentWell, currentReport))
            return;

        var settings = settingsStore.Load();
        // The folder comes from the well plus the configured default directory. It is created
        // before the file path is built so the exporter writes into an existing directory.
        var reportDir = ReportOutputPaths.ResolveForWell(currentWell, settings.DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(reportDir);
        var filePath = CalvorixTemplatePaths.BuildOutputPath(reportDir, currentWell, currentReport);

        var result = await reportExportService.ExportCalvorixExcelAsync(currentReport, currentWell, filePath, true);
        // A success flag with a null FilePath still counts as failure, because the lines below
        // need the path. A missing error message falls back to a table string.
        if (!result.Success || result.FilePath is null)
        {
            await ShowErrorAsync(result.Error ?? StringTable.BKU(), StringTable.BKu());
            return;
        }

        // On success the status shows a prefix followed by the written path, and the file is then
        // opened rather than just revealed.
        ExportStatus = string.Concat(StringTable.BKt(), result.FilePath);
        ReportOutputPaths.OpenFile(result.FilePath);
    }

    [RelayCommand]
    private async Task ExportHydraulicsReportAsync()
    {
        // Unlike the CALVORIX exports, missing data returns silently and leaves ExportStatus
        // unchanged.
        if (currentReport is null || currentWell is null)
            return;

        var filePath = await FileExportHelper.PromptSavePathAsync(
            $"{StringTable.BKV()}{currentWell.Name}{StringTable.BKv()}{currentReport.ReportNumber}{StringTable.uV()}",
            StringTable.BKW());
        if (filePath is null)
            return;

        // TrySaveAsync, the exporter and RevealFile all sit inside this try, so an exception from
        // any of them is shown through the same error dialog.
        try
        {
            // Unlike the CALVORIX exports, saving happens only after the user picks a path, so
            // cancelling the dialog leaves the report unsaved.
            if (!await TrySaveAsync())
                return;

            HydraulicsReportExporter.Export(currentWell, currentReport, filePath);
            ExportStatus = string.Concat(StringTable.BKw(), filePath);
            ReportOutputPaths.RevealFile(filePath);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportIntervalDetailAsync()
    {
        // Interval exports need only a well and work over the list from LoadReportsAsync; a null
        // list aborts before any save dialog appears.
        if (currentWell is null)
            return;

        var reports = await LoadReportsAsync();
        if (reports is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(string.Concat(StringTable.BKX(), currentWell.Name, StringTable.uV()), StringTable.BKx());
        if (path is null)
            return;

        try
        {
            IntervalDetailExporter.Export(currentWell, reports, path, null);
            ExportStatus = string.Concat(StringTable.BKw(), path);
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportIntervalSummaryAsync()
    {
        if (currentWell is null)
            return;

        var reports = await LoadReportsAsync();
        if (reports is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(string.Concat(StringTable.BKY(), currentWell.Name, StringTable.uV()), StringTable.BKy());
        if (path is null)
            return;

        try
        {
            // This mirrors the detail export, differing only in the exporter, the suggested file
            // name and the dialog text.
            IntervalSummaryExporter.Export(currentWell, reports, path, null);
            ExportStatus = string.Concat(StringTable.BKw(), path);
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportDailyReportPdfAsync()
    {
        if (currentReport is null || currentWell is null)
        {
            ExportStatus = StringTable.aXK();
            return;
        }

        if (!await TrySaveAsync())
            return;

        // The order matches the CALVORIX workbook export: guard, save, then confirm.
        if (!await CalvorixExportReadiness.ConfirmExportAsync(currentWell, currentReport))
            return;

        var settings = settingsStore.Load();
        var reportDir = ReportOutputPaths.ResolveForWell(currentWell, settings.DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(reportDir);
        var filePath = CalvorixTemplatePaths.BuildPdfOutputPath(reportDir, currentWell, currentReport);

        // Same sequence as the CALVORIX workbook export, but writes a PDF to its own derived path.
        var result = await reportExportService.ExportPdfAsync(currentReport, currentWell, filePath, true);
        if (!result.Success || result.FilePath is null)
        {
            // The fallback message is shared with the workbook export, but the dialog title
            // differs.
            await ShowErrorAsync(result.Error ?? StringTable.BKU(), StringTable.BKZ());
            return;
        }

        ExportStatus = string.Concat(StringTable.BKt(), result.FilePath);
        ReportOutputPaths.OpenFile(result.FilePath);
    }

    [RelayCommand]
    private async Task ExportPowerPointAsync()
        => await ExportReportAsync(ExportPowerPointReportAsync, GetPowerPointFileName);

    [RelayCommand]
    private async Task ExportBolRecapAsync()
        => await RunRecapAsync(ExportBolSheet, StringTable.BKz());

    [RelayCommand]
    private async Task ExportConcentrationRecapAsync()
        => await RunRecapAsync(ExportConcentrationSheet, StringTable.BkA());
}
