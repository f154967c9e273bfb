/*
 * Immutable records carrying login credentials with optional device details, and the tokens,
 * expiry, email and role sent back.
 */
namespace App.Shared.Auth;

public sealed record LoginRequest(
    string Email,
    string Password,
    string? DeviceHash = null,
    string? Platform = null,
    string? DeviceName = null);

/// <summary>
/// Both subscription fields default to null when omitted.
/// </summary>
public sealed record LoginResponse(
    string AccessToken,
    string RefreshToken,
    DateTime ExpiresAtUtc,
    string Email,
    string Role,
    DateTime? SubscriptionExpiresAtUtc = null,
    int? SubscriptionDaysRemaining = null);
