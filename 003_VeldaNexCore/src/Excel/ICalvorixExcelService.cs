using System;
using System.Threading;
using System.Threading.Tasks;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Reads and writes Daily Volume / Closing-Financial-Review workbooks in the CALVORIX template layout.
/// </summary>
public interface ICalvorixExcelService
{
    /// <summary>
    /// Reads a CALVORIX workbook and returns a draft DailyReport together with import results.
    /// </summary>
    Task<DailyReportImportResult> ImportAsync(string excelPath, Guid wellId, CancellationToken ct = default);

    /// <summary>Writes a DailyReport out in the CALVORIX template format (.xlsx).</summary>
    Task<string> ExportAsync(DailyReport report, Well well, string outputPath, CancellationToken ct = default);
}
