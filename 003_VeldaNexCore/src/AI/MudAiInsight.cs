/*
 * Single categorized insight whose suggested action defaults to null and confidence to 1.0.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiInsight(
    string Id,
    MudAiInsightCategory Category,
    string Severity,
    string Title,
    string Detail,
    string? SuggestedAction = null,
    double Confidence = 1.0);
