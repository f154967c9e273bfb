/*
 * Reports direct printing as unavailable: CanPrint is always false, and PrintAsync ignores the
 * well, report and token and returns an already completed failed result. The message depends on
 * whether the app runs on Mac Catalyst and points the user to PDF export.
 */
using App.Core.Printing;

namespace App.Client.Maui.Services;

/// <summary>
/// Print service that reports direct printing as unavailable on the current platform.
/// </summary>
public sealed class DefaultReportPrintService : IReportPrintService
{
    public bool CanPrint => false;

    public Task<ReportPrintResult> PrintAsync(
        VeldaNex.Core.Entities.Well well,
        VeldaNex.Core.Entities.DailyReport report,
        CancellationToken cancellationToken = default)
    {
        var error = OperatingSystem.IsMacCatalyst()
            ? "Direct printing is not available on Mac. Export PDF, then open it in Preview or another app to print."
            : "Printing is available on Windows. Use Export PDF on other platforms.";

        return Task.FromResult(new ReportPrintResult(Success: false, Error: error));
    }
}
