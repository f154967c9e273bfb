using VeldaNex.Core.Entities;

namespace App.Core.Export;

/// <summary>
/// CALVORIX Excel or PDF output for a span of days.
/// </summary>
public enum MultiDailyExportFormat { CalvorixExcel, Pdf }

public interface IMultiDailyExportService
{
    /// <summary>
    /// Exports the reports falling between fromDate and toDate into outputDirectory, in the chosen
    /// format.
    /// </summary>
    Task<MultiDailyExportResult> ExportAsync(
        Well well,
        IReadOnlyList<DailyReport> reports,
        DateOnly fromDate,
        DateOnly toDate,
        MultiDailyExportFormat format,
        string outputDirectory,
        CancellationToken cancellationToken = default);
}
