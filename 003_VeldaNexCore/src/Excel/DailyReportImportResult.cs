using System.Diagnostics.CodeAnalysis;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>Outcome of reading a field report workbook. On success,
/// <see cref="Report"/> holds the imported <see cref="DailyReport"/>.</summary>
public sealed class DailyReportImportResult
{
    /// <summary>
    /// When Success is false, Error holds the reason and Report is expected to be null.
    /// </summary>
    public bool Success { get; init; }
    public string? Error { get; init; }
    public DailyReport? Report { get; init; }
}
