using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Completeness check for a daily mud report: lists anything blank or out of
/// balance before a report is produced. Pure — it only reports findings.
/// </summary>
public static class ReportReadinessService
{
    /// <summary>A single readiness finding with its level and message.</summary>
    public sealed record Check(string Level, string Message);

    /// <summary>
    /// Findings come back in check order; an "OK" entry appears only when no other finding was
    /// added, so callers never see OK mixed with Missing or Warning.
    /// </summary>
    public static IReadOnlyList<Check> Evaluate(DailyReport report, Well well)
    {
        var checks = new List<Check>();

        if (string.IsNullOrWhiteSpace(well.Name))
            checks.Add(new Check("Missing", "Well name is blank"));
        if (report.ReportNumber <= 0)
            checks.Add(new Check("Missing", "Report number is blank"));
        // The Mud tab stores the mud weight per sample; the report-level field is the legacy one.
        if (report.Mud?.MudWeightPpg == null && report.Mud?.Samples?.Any(s => s.MudWeightPpg != null) != true)
            checks.Add(new Check("Warning", "Mud weight (ppg) is blank"));
        // Measured depth wins; the mud-check depth is used only when measured depth is null, and
        // the warning fires only if both are null.
        if ((report.MeasuredDepthFt ?? report.Mud?.DepthFt) == null)
            checks.Add(new Check("Warning", "Current depth is blank"));
        if (string.IsNullOrWhiteSpace(report.RecommendedTourTreatments))
            checks.Add(new Check("Warning", "Recommended Tour Treatments is blank"));

        // Volume/pit balance — only assessed when a volume sheet is present.
        if (report.Volume is { } vol)
        {
            // Analyze reads the stored EndMinusCircBbl and does not recalculate, so a stale volume
            // sheet is judged on stale numbers.
            var ins = VolumeBalanceEngine.Analyze(vol);
            if (!ins.Balanced)
                checks.Add(new Check("Warning", ins.Message));
        }

        // Empty list means nothing failed, so a single OK finding replaces it.
        if (checks.Count == 0)
            checks.Add(new Check("OK", "Report ready — all key fields are complete"));

        return checks;
    }
}
