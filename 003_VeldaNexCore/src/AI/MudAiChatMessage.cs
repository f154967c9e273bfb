/*
 * Immutable chat entry holding a role, its content text and a UTC timestamp.
 */
namespace VeldaNex.Core.AI;

public sealed record MudAiChatMessage(string Role, string Content, DateTime TimestampUtc);
