/*
 * Tool match outcome whose tool id and title are nullable, with numeric field values keyed by
 * string.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiToolParseResult(
    bool Matched,
    string? ToolId,
    string? ToolTitle,
    IReadOnlyDictionary<string, double> FieldValues,
    string Explanation);
