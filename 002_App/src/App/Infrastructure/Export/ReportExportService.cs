/*
 * Exports one daily report as a CALVORIX workbook, PDF, Word, PowerPoint or WITSML file. Each
 * method passes RunAsync a delegate that writes the file and returns its path. RunAsync runs that
 * delegate on the thread pool and wraps either the path or the exception message in an
 * ExportResult. The suggested names share one base name and differ only in extension.
 */
using App.Core.Export;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;

namespace App.Infrastructure.Export;

/// <summary>
/// Single-report exports through the VeldaNex.Core writers, run off the caller's thread; any
/// exception becomes an unsuccessful result carrying its message.
/// </summary>
public sealed class ReportExportService(ICalvorixExcelService calvorix) : IReportExportService
{
    public Task<ExportResult> ExportCalvorixExcelAsync(DailyReport report, Well well, string outputPath, bool replacePriorExports = true, CancellationToken cancellationToken = default) =>
        RunAsync(() =>
        {
            // The well's earlier Daily_/CALVORIX_ workbooks in the target folder are removed first.
            if (replacePriorExports) CalvorixTemplatePaths.DeletePriorExports(Path.GetDirectoryName(outputPath), well);
            // The async workbook export is blocked on inside the pool-thread delegate, and
            // GetResult rethrows its original exception, not an AggregateException, so RunAsync
            // reports the real message.
            return calvorix.ExportAsync(report, well, outputPath, cancellationToken).GetAwaiter().GetResult();
        });

    // A file of the same name is replaced by the exporter itself; other earlier exports are kept.
    public Task<ExportResult> ExportPdfAsync(DailyReport report, Well well, string outputPath, bool replacePriorExports = true, CancellationToken cancellationToken = default) =>
        RunAsync(() => CalvorixPdfExporter.Export(report, well, outputPath));

    /// <summary>
    /// These writers return nothing, so each delegate returns outputPath itself as the exported
    /// path.
    /// </summary>
    public Task<ExportResult> ExportWordAsync(DailyReport report, Well well, string outputPath, CancellationToken cancellationToken = default) =>
        RunAsync(() => { ReportWordExporter.ExportDailyReport(well, report, outputPath); return outputPath; });

    public Task<ExportResult> ExportPowerPointAsync(DailyReport report, Well well, string outputPath, CancellationToken cancellationToken = default) =>
        RunAsync(() => { ReportPowerPointExporter.ExportDailyReport(well, report, outputPath); return outputPath; });

    public Task<ExportResult> ExportWitsmlAsync(DailyReport report, Well well, string outputPath, CancellationToken cancellationToken = default) =>
        RunAsync(() => { WitsmlExportService.ExportFluidsReport(well, report, outputPath); return outputPath; });

    /// <summary>
    /// Path.ChangeExtension swaps only the text after the last dot, so a name ending in .xlsx
    /// becomes the same name ending in .pdf, .docx, .pptx or .xml, and the whole result then passes
    /// through Sanitize.
    /// </summary>
    public string SuggestCalvorixFileName(Well well, DailyReport report) => Suggest(well, report, ".xlsx");
    public string SuggestPdfFileName(Well well, DailyReport report) => Suggest(well, report, ".pdf");
    public string SuggestWordFileName(Well well, DailyReport report) => Suggest(well, report, ".docx");
    public string SuggestPowerPointFileName(Well well, DailyReport report) => Suggest(well, report, ".pptx");
    public string SuggestWitsmlFileName(Well well, DailyReport report) => Suggest(well, report, ".xml");

    /// <summary>The CALVORIX export name (Daily_Rig9_2026-06-08_report_18) with the format's extension.</summary>
    private static string Suggest(Well well, DailyReport report, string extension) =>
        ReportOutputPaths.Sanitize(Path.ChangeExtension(CalvorixTemplatePaths.BuildOutputFileName(well, report), extension));

    private static async Task<ExportResult> RunAsync(Func<string> export)
    {
        try
        {
            // Awaiting inside the try makes an exception thrown on the pool thread land in the
            // catch below.
            return new ExportResult(true, await Task.Run(export), null);
        }
        catch (Exception ex)
        {
            // Every exception is caught here, cancellation included, so a cancelled export comes
            // back as an unsuccessful result instead of being thrown to the caller.
            return new ExportResult(false, null, ex.Message);
        }
    }
}
