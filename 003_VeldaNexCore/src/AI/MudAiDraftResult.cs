/*
 * Draft output of a given kind; notes default to empty and the cloud flag to false.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiDraftResult(MudAiDraftKind Kind, string Content, string Notes = "", bool CloudEnhanced = false);
