/*
 * Immutable records for token refresh, invite acceptance and subscription refresh payloads.
 */
using System.ComponentModel.DataAnnotations;

namespace App.Shared.Auth;

public sealed record RefreshTokenRequest(string RefreshToken);

public sealed record AcceptInviteRequest(string Token, string Password);

/// <summary>
/// Only Email is required; AccountAlreadyExisted defaults to false and Message to null.
/// </summary>
public sealed record AcceptInviteResponse(
    string Email,
    bool AccountAlreadyExisted = false,
    string? Message = null);

public sealed record RefreshSubscriptionRequest(string Email, string DeviceHash, string? DeviceName = null);
