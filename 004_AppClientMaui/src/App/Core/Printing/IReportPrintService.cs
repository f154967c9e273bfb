using VeldaNex.Core.Entities;

namespace App.Core.Printing;

public interface IReportPrintService
{
    /// <summary>True when direct printing is available.</summary>
    bool CanPrint { get; }

    /// <summary>
    /// Failure is returned as Success false with an Error message for display.
    /// </summary>
    Task<ReportPrintResult> PrintAsync(Well well, DailyReport report, CancellationToken cancellationToken = default);
}

/// <summary>
/// Result of a print attempt.
/// </summary>
public sealed record ReportPrintResult(bool Success, string? Error);
