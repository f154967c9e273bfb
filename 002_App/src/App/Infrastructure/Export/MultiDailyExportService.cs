using App.Core.Export;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;

namespace App.Infrastructure.Export;

/// <summary>
/// Writes one CALVORIX workbook or PDF per report dated within the range, under the export file
/// names. Reports outside the range and reports whose export fails are counted as skipped.
/// </summary>
public sealed class MultiDailyExportService(IReportExportService export) : IMultiDailyExportService
{
    public async Task<MultiDailyExportResult> ExportAsync(
        Well well,
        IReadOnlyList<DailyReport> reports,
        DateOnly fromDate,
        DateOnly toDate,
        MultiDailyExportFormat format,
        string outputDirectory,
        CancellationToken cancellationToken = default)
    {
        int exported = 0, skipped = 0;
        string? error = null;
        foreach (var report in reports.OrderBy(r => r.ReportDate).ThenBy(r => r.ReportNumber))
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (report.ReportDate < fromDate || report.ReportDate > toDate)
            {
                skipped++;
                continue;
            }

            // Earlier exports are kept, so each day of the batch stays beside the others.
            var result = format == MultiDailyExportFormat.Pdf
                ? await export.ExportPdfAsync(report, well, CalvorixTemplatePaths.BuildPdfOutputPath(outputDirectory, well, report), false, cancellationToken)
                : await export.ExportCalvorixExcelAsync(report, well, CalvorixTemplatePaths.BuildOutputPath(outputDirectory, well, report), false, cancellationToken);
            if (result.Success) exported++;
            else { skipped++; error ??= result.Error; }
        }

        return exported > 0
            ? new MultiDailyExportResult(true, exported, skipped, outputDirectory, null)
            : new MultiDailyExportResult(false, 0, skipped, null, error ?? "No reports in the selected date range.");
    }
}
