/*
 * Carries one new message plus optional prior history, which defaults to null.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiChatRequest(string Message, IReadOnlyList<MudAiChatMessage>? History = null);
