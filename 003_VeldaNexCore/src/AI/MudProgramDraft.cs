/*
 * Builds a plain-text mud-program draft. It starts with a heading naming the trimmed well name,
 * then adds one line per planned interval that has a depth, mud type or weight, and finally a line
 * with the current report's mud weight when one is known. The lines are joined with the platform
 * newline and returned with a note asking for review.
 */
using System.Globalization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.AI;

/// <summary>The offline mud-program draft (<see cref="MudAiDraftKind.MudProgram"/>): the well's planned intervals with
/// their mud type and weight, then the mud in use on the report.</summary>
internal static class MudProgramDraft
{
    public static MudAiDraftResult Draft(Well well, DailyReport report)
    {
        var name = string.IsNullOrWhiteSpace(well.Name) ? "the well" : well.Name.Trim();
        var lines = new List<string> { $"Mud program for {name}." };
        foreach (var row in well.WellPlan?.Rows ?? [])
        {
            // A row with no depth, no mud type and no weight adds nothing, even if it has remarks.
            if (row.PlannedMdFt is null && string.IsNullOrWhiteSpace(row.MudType) && row.PlannedMwPpg is null) continue;
            var parts = new List<string>();
            if (row.PlannedMdFt is { } md) parts.Add($"to {N(md)} ft MD" + (row.PlannedTvdFt is { } tvd ? $" ({N(tvd)} ft TVD)" : ""));
            if (!string.IsNullOrWhiteSpace(row.MudType)) parts.Add(row.MudType.Trim());
            if (row.PlannedMwPpg is { } mw) parts.Add($"{N(mw)} ppg");
            lines.Add($"{row.Interval}: {string.Join(", ", parts)}." + (string.IsNullOrWhiteSpace(row.Remarks) ? "" : " " + row.Remarks.Trim()));
        }
        // A count of one means only the heading was written, so the placeholder sentence takes the
        // place of interval lines.
        if (lines.Count == 1) lines.Add("No planned intervals are entered for this well yet.");
        // ElementAtOrDefault returns null for an index outside the sample list, so the
        // report-level weight is used instead. The weight line is left out when neither value
        // exists.
        var sample = report.Mud?.Samples.ElementAtOrDefault(report.Mud.CalculationSampleIndex);
        if ((sample?.MudWeightPpg ?? report.Mud?.MudWeightPpg) is { } current)
            lines.Add($"Mud weight on report {report.ReportNumber}: {N(current)} ppg.");
        return new MudAiDraftResult(MudAiDraftKind.MudProgram, string.Join(Environment.NewLine, lines), "Generated from the well plan and the current report. Review before issuing.");
    }

    /// <summary>
    /// Prints up to two decimals and drops trailing zeros: 10.50 prints "10.5" and 12 prints "12".
    /// </summary>
    private static string N(decimal value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
