/*
 * Groups insights, a summary text, separate error and warning counts, and a cloud flag.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiInsightReport(
    IReadOnlyList<MudAiInsight> Insights,
    string ExecutiveSummary,
    int ErrorCount,
    int WarningCount,
    bool CloudEnhanced = false);
