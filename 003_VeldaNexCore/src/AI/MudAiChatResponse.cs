/*
 * Immutable chat reply carrying optional related insights, a suggested tool and a cloud-enhanced
 * flag.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiChatResponse(
    string Reply,
    IReadOnlyList<MudAiInsight>? RelatedInsights = null,
    MudAiToolParseResult? SuggestedTool = null,
    bool CloudEnhanced = false);
