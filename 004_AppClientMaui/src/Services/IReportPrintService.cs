/*
 * Printing contract: CanPrint reports availability, and PrintAsync prints a daily report for a
 * well, can be cancelled, and returns a ReportPrintResult.
 */
using System.Threading;
using System.Threading.Tasks;
using App.Core.Printing;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

public interface IReportPrintService
{
	bool CanPrint { get; }

	Task<ReportPrintResult> PrintAsync(Well well, DailyReport report, CancellationToken cancellationToken = default(CancellationToken));
}
