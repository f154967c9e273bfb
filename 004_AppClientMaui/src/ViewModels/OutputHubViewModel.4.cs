/*
 * Exports reports for the session's well: an interval summary to a file the user picks,
 * multi-daily PDF or Excel batches over a typed date range, the active report as a PDF, a
 * PowerPoint file and several recap spreadsheets. Each command reads the well and report from
 * reportSession and shows its outcome through StatusText. Failed early checks return before
 * anything is written. Multi-daily and single-PDF exports ask CalvorixExportReadiness for
 * confirmation first, and the recap and PowerPoint commands hand off to WriteRecapSummaryAsync and
 * RunExportAsync.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Bootstrap;
using App.Client.Maui.Services;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using App.Core.Export;
using VeldaNex.Core.Services;
using Resources;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Document Hub: Exports category — CALVORIX PDF, multi-daily, interval summary and recap exports.
/// </summary>
public partial class OutputHubViewModel : ObservableObject
{
    [RelayCommand]
    private async Task ExportIntervalSummaryAsync()
    {
        // With no well loaded this returns without setting any status text, unlike the multi-daily
        // path.
        if (reportSession.Well is null)
            return;

        var savePath = await FileExportHelper.PromptSavePathAsync(
            StringTable.BKY() + reportSession.Well.Name + StringTable.uV(),
            localizationService.Get(StringTable.aWV()));
        // A null path means the save prompt was cancelled, so no reports are loaded.
        if (savePath is null)
            return;

        // Any exception from loading or exporting is caught here, and only its message is shown in
        // the status line.
        try
        {
            var intervalReports = await LoadReportsAsync();
            // A null result from LoadReportsAsync ends the command with the status left unchanged.
            if (intervalReports is null)
                return;

            IntervalSummaryExporter.Export(
                reportSession.Well,
                intervalReports,
                savePath,
                null);  // Unfiltered
            StatusText = StringTable.BKw() + savePath;
            ReportOutputPaths.RevealFile(savePath);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    private async Task ExportMultiDailyAsync(MultiDailyExportFormat format)
    {
        // The filter is created first because TryParse writes its results straight into its
        // StartDate and EndDate through out arguments.
        var dateRange = new ReportDateRangeFilter();
        if (reportSession.Well is null)
        {
            StatusText = localizationService.Get(StringTable.aXk());
            return;
        }
        // Both dates must parse. Equal dates pass the next check, so From 2/3 and To 2/3 gives a
        // one-day range.
        if (!DateOnly.TryParse(FromDateText, out dateRange.StartDate) || !DateOnly.TryParse(ToDateText, out dateRange.EndDate))
        {
            StatusText = localizationService.Get(StringTable.aXM());
            return;
        }
        if (dateRange.StartDate > dateRange.EndDate)
        {
            StatusText = localizationService.Get(StringTable.aXN());
            return;
        }

        var allReports = await LoadReportsAsync();
        if (allReports is null)
            return;

        // Keeps only the reports the range matches and orders them by report date, so the batch
        // runs in date order.
        var reports = allReports
            .Where(dateRange.Matches)
            .OrderBy(SelectorCache.Instance.SelectReportDate)
            .ToList();
        if (reports.Count == 0)
        {
            StatusText = localizationService.Get(StringTable.aXO());
            return;
        }

        // The default arm covers any other enum value, although both callers pass either Pdf or
        // Excel.
        var (title, formatLabel) = format switch
        {
            MultiDailyExportFormat.Pdf => (localizationService.Get(StringTable.aXd()), StringTable.BLy()),
            MultiDailyExportFormat.Excel => (localizationService.Get(StringTable.aXe()), StringTable.BLZ()),
            _ => (StringTable.uR(), StringTable.ur())
        };

        // If the user declines, the command returns without changing the status text.
        if (!await CalvorixExportReadiness.ConfirmBatchExportAsync(reportSession.Well, reports, title, formatLabel))
            return;

        var dateFormat = StringTable.Bla();
        // The folder name is built from a prefix, the well name and both dates in one format, so
        // repeating an export with the same well and range targets the same directory.
        var outputDirectory = Path.Combine(
            OutputFolder,
            StringTable.BLz() + reportSession.Well.Name
                + StringTable.BlA() + dateRange.StartDate.ToString(dateFormat)
                + StringTable.BlA() + dateRange.EndDate.ToString(dateFormat));

        var result = await multiDailyExportService.ExportAsync(
            reportSession.Well,
            reports,
            dateRange.StartDate,
            dateRange.EndDate,
            format,
            outputDirectory);

        // On success the message shows the exported count, the skipped count only when it is above
        // zero, and the directory. On failure it shows the service's error or a fallback string.
        StatusText = result.Success
            ? StringTable.BKw() + result.ExportedCount + StringTable.Blb()
                + (result.SkippedCount > 0 ? StringTable.BlC() + result.SkippedCount : StringTable.fk())
                + StringTable.Blc() + result.OutputDirectory
            : result.Error ?? StringTable.BlB();

        if (result.Success && result.OutputDirectory != null)
            ReportOutputPaths.RevealFile(result.OutputDirectory);
    }

    [RelayCommand]
    private async Task ExportMultiDailyPdfAsync() => await ExportMultiDailyAsync(MultiDailyExportFormat.Pdf);

    [RelayCommand]
    private async Task ExportMultiDailyExcelAsync() => await ExportMultiDailyAsync(MultiDailyExportFormat.Excel);

    [RelayCommand]
    private async Task ExportPdfAsync()
    {
        if (!reportSession.HasActiveReport)
        {
            StatusText = localizationService.Get(StringTable.aXj());
            return;
        }
        // Well! and Report! are used below only after the active-report and input checks pass.
        if (!await ValidateInputsAsync())
            return;
        if (!await CalvorixExportReadiness.ConfirmExportAsync(reportSession.Well!, reportSession.Report!))
            return;

        // The output folder is created before the path is built inside it and the file is written.
        ReportOutputPaths.EnsureExists(OutputFolder);
        var outputPath = CalvorixTemplatePaths.BuildPdfOutputPath(OutputFolder, reportSession.Well!, reportSession.Report!);
        var result = await reportExportService.ExportPdfAsync(reportSession.Report!, reportSession.Well!, outputPath, true);

        // On success the file is opened. Any other outcome also shows an alert dialog with the
        // same error text as the status line.
        if (result.Success && result.FilePath != null)
        {
            StatusText = StringTable.BKt() + result.FilePath;
            ReportOutputPaths.OpenFile(result.FilePath);
            return;
        }

        var error = result.Error ?? StringTable.Bkg();
        StatusText = error;
        await ShellDialogs.ShowAlert(StringTable.BKZ(), error, StringTable.uu());
    }

    [RelayCommand]
    private async Task ExportPowerPointAsync() => await RunExportAsync(SuggestPowerPointFileName, ExportPowerPoint);

    /// <summary>
    /// The recap commands differ only in the exporter method, the file-name string and the
    /// localized title they pass to WriteRecapSummaryAsync.
    /// </summary>
    [RelayCommand]
    private async Task ExportBolExcelAsync() => await WriteRecapSummaryAsync(
        RecapExcelExporter.ExportBol,
        StringTable.BKz(),
        localizationService.Get(StringTable.sv()));

    [RelayCommand]
    private async Task ExportConcentrationRecapExcelAsync() => await WriteRecapSummaryAsync(
        RecapExcelExporter.ExportConcentrationRecap,
        StringTable.BkA(),
        localizationService.Get(StringTable.sy()));

    [RelayCommand]
    private async Task ExportCostGroupExcelAsync() => await WriteRecapSummaryAsync(
        RecapExcelExporter.ExportCostGroup,
        StringTable.BlD(),
        localizationService.Get(StringTable.aXg()));
}
