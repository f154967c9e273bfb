using App.Bootstrap;
using App.Infrastructure.Diagnostics;
using VeldaNex.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Services;

/// <summary>
/// "Are you ready to export?" dialog shared by the single-report CALVORIX view
/// and the batch-export flow. Kept as a static helper rather than a service
/// because it owns no state.
/// </summary>
public static class CalvorixExportReadiness
{
	/// <summary>
	/// Shows the pre-flight summary for the supplied well + report and asks the
	/// engineer to confirm. Returns <c>true</c> if no issues were found;
	/// otherwise returns the engineer's answer to the dialog.
	/// </summary>
	public static async Task<bool> ConfirmExportAsync(Well well, DailyReport report)
	{
		// Any check whose level is not Pass counts as a blocker, whatever its severity.
		var blockers = ReportReadinessService.Evaluate(report, well)
			.Where(c => c.Level != ReportReadinessService.Level.Pass)
			.ToList();

		// With no blockers the dialog is skipped and the export goes ahead.
		if (blockers.Count == 0) return true;

		var lines = blockers.Select(c => $"  {c.Message}");
		string body =
			"Before exporting, please resolve the following:\n\n"
			+ string.Join("\n", lines)
			+ "\n\nClose this message and fix the item, then export again.";

		// Returns true if the engineer picks Continue despite the listed blockers.
		return await ShellDialogs.ShowConfirm(
			"Not ready to export", body, "Continue", "Cancel");
	}

	/// <summary>
	/// Batch variant: aggregates blockers across many reports and shows a
	/// single dialog, so the engineer doesn't get one alert per report.
	/// </summary>
	public static Task<bool> ConfirmBatchExportAsync(Well well, IReadOnlyList<DailyReport> reports) =>
		ConfirmBatchExportAsync(well, reports, "Pre-export check", "batch export");

	/// <summary>
	/// Same as <see cref="ConfirmBatchExportAsync(Well, IReadOnlyList{DailyReport})"/>
	/// but with overridable dialog title/copy.
	/// </summary>
	public static async Task<bool> ConfirmBatchExportAsync(
		Well well, IReadOnlyList<DailyReport> reports, string dialogTitle, string batchLabel)
	{
		var blockers = new List<string>();
		foreach (var r in reports)
		{
			// Only the first non-Pass message per report is listed, so each report adds one line
			// at most.
			var bad = ReportReadinessService.Evaluate(r, well)
				.Where(c => c.Level != ReportReadinessService.Level.Pass).ToList();
			if (bad.Count > 0)
				blockers.Add($"#{r.ReportNumber} ({r.ReportDate:yyyy-MM-dd}): {bad[0].Message}");
		}
		if (blockers.Count == 0) return true;

		// At most 8 report lines are shown; with 11 blocked reports, 8 are listed followed by
		// "…and 3 more."
		var shown = blockers.Take(8).Select(b => $"  {b}");
		var more = blockers.Count > 8 ? $"\n  …and {blockers.Count - 8} more." : "";
		// The count is of blocked reports, not of individual blockers, out of the total selected.
		string body =
			$"{batchLabel} of {blockers.Count} of {reports.Count} selected report(s) " +
			$"are NOT READY to export. The batch will skip those rows, export " +
			$"the others, and leave the blocked ones untouched for the user " +
			$"to review and seal individually.\n\n"
			+ string.Join("\n", shown) + more
			+ "\n\nMost common cause: a non-Pass signature blocks the "
			+ "Admin-signature slot at export time, so the recipient sees " +
			"the report as LOCKED instead of OFFICIAL CALVORIX. To seal these " +
			"reports, sign each one before re-opening this picker. " +
			"Continue with the ready reports only?";

		return await ShellDialogs.ShowConfirm(
			dialogTitle, body, "Continue", "Cancel");
	}
}
