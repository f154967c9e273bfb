using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

/// <summary>
/// Default report print service. Reports that no printer is available.
/// </summary>
public sealed class DefaultReportPrintService : IReportPrintService
{
	/// <summary>
	/// Always false, so callers can hide printing before calling PrintAsync.
	/// </summary>
	public bool CanPrint => false;

	public Task<ReportPrintResult> PrintAsync(Well well, DailyReport report, CancellationToken cancellationToken = default)
	{
		// Always reports failure; only the message differs between Mac Catalyst and other
		// platforms.
		string message = OperatingSystem.IsMacCatalyst()
			? "Printing require Windows environment."
			: "Printing is not available on this platform.";

		return Task.FromResult(new ReportPrintResult(false, message));
	}
}
