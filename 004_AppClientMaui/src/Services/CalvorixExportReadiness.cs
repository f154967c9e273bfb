/*
 * Builds a yes/no confirmation from report readiness checks before an export: any check whose
 * Level is not "ok" counts as a warning, and the dialog appears only when at least one exists,
 * otherwise the methods return true without asking. The single-report form lists every warning;
 * the batch form keeps only the first warning of each report and shows at most eight reports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Client.Maui.Ui;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Services;

/// <summary>
/// Shows readiness warnings before CALVORIX export and returns false if the user cancels.
/// </summary>
public static class CalvorixExportReadiness
{
    public static async Task<bool> ConfirmExportAsync(Well well, DailyReport report)
    {
        var checks = ReportReadinessService.Evaluate(report, well);
        var warnings = checks.Where(c => c.Level != "ok").Select(c => "• " + c.Message).ToList();
        if (warnings.Count == 0)
            return true;

        var body = "CALVORIX export readiness:\n\n" + string.Join("\n", warnings) + "\n\nExport anyway?";
        // ConfirmAsync yields false when no Shell is present, so the export is cancelled rather
        // than run unconfirmed.
        return await ShellUi.ConfirmAsync("Export CALVORIX", body, "Export anyway", "Cancel");
    }

    /// <summary>Pre-flight readiness for batch CALVORIX runs; returns false to cancel the whole batch.</summary>
    public static Task<bool> ConfirmBatchExportAsync(Well well, IReadOnlyList<DailyReport> reports)
        => ConfirmBatchExportAsync(well, reports, "Export batch", "batch");

    /// <summary>Pre-flight readiness for batch exports; returns false to cancel the whole batch.</summary>
    public static async Task<bool> ConfirmBatchExportAsync(
        Well well,
        IReadOnlyList<DailyReport> reports,
        string dialogTitle,
        string batchLabel)
    {
        var blocked = new List<string>();
        foreach (var report in reports)
        {
            var warnings = ReportReadinessService.Evaluate(report, well)
                .Where(c => c.Level != "ok")
                .ToList();
            if (warnings.Count > 0)
                blocked.Add($"Report #{report.ReportNumber} ({report.ReportDate:M/d/yyyy}): {warnings[0].Message}");
        }

        if (blocked.Count == 0)
            return true;

        var lines = blocked.Take(8).Select(b => "• " + b);
        // For example, 11 reports with warnings show eight lines followed by "… and 3 more
        // report(s) with warnings."
        var extra = blocked.Count > 8 ? $"\n… and {blocked.Count - 8} more report(s) with warnings." : "";
        var body = $"{batchLabel} readiness — {blocked.Count} of {reports.Count} report(s) have warnings:\n\n"
                   + string.Join("\n", lines) + extra + "\n\nExport batch anyway?";
        return await ShellUi.ConfirmAsync(dialogTitle, body, "Export anyway", "Cancel");
    }
}
