/*
 * Exports one daily report with its well to a file as CALVORIX Excel, PDF, Word, PowerPoint or
 * WITSML, and suggests a file name for each of these five formats. Only the CALVORIX and PDF
 * exports take replacePriorExports, and it defaults to true.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Export;

public interface IReportExportService
{
    Task<ExportResult> ExportCalvorixExcelAsync(
        DailyReport report,
        Well well,
        string outputPath,
        bool replacePriorExports = true,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Same replacement rule as the CALVORIX export.
    /// </summary>
    Task<ExportResult> ExportPdfAsync(
        DailyReport report,
        Well well,
        string outputPath,
        bool replacePriorExports = true,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The Word, PowerPoint and WITSML exports take no replacement flag.
    /// </summary>
    Task<ExportResult> ExportWordAsync(
        DailyReport report,
        Well well,
        string outputPath,
        CancellationToken cancellationToken = default);

    Task<ExportResult> ExportPowerPointAsync(
        DailyReport report,
        Well well,
        string outputPath,
        CancellationToken cancellationToken = default);

    Task<ExportResult> ExportWitsmlAsync(
        DailyReport report,
        Well well,
        string outputPath,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Each format has its own name suggestion from the well and report, so a caller can propose a
    /// path before calling the matching export.
    /// </summary>
    string SuggestCalvorixFileName(Well well, DailyReport report);
    string SuggestPdfFileName(Well well, DailyReport report);
    string SuggestWordFileName(Well well, DailyReport report);
    string SuggestPowerPointFileName(Well well, DailyReport report);
    string SuggestWitsmlFileName(Well well, DailyReport report);
}
