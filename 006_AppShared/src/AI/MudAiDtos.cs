/*
 * Immutable records for AI enhance and chat calls; both responses pair their text with a
 * CloudEnhanced flag and an optional Model name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace App.Shared.AI;

public sealed record MudAiEnhanceRequest(
    string Task,
    string LocalContent,
    string? ReportJson = null);

public sealed record MudAiEnhanceResponse(string Content, bool CloudEnhanced, string? Model = null);

/// <summary>
/// Unlike the enhance request, ReportJson has no default here and must be passed, even as null.
/// </summary>
public sealed record MudAiChatApiRequest(
    string Message,
    string? ReportJson,
    IReadOnlyList<MudAiChatMessageDto> History);

public sealed record MudAiChatMessageDto(string Role, string Content);

public sealed record MudAiChatApiResponse(string Reply, bool CloudEnhanced, string? Model = null);
