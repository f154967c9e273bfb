/*
 * Immutable record of a subscription session's token, email, expiry times, device hash and
 * optional last-validation times.
 */
namespace App.Core.Auth;

public sealed record SubscriptionSession(
    string AccessToken,
    string Email,
    System.DateTime TokenExpiresAtUtc,
    System.DateTime SubscriptionExpiresAtUtc,
    string DeviceHash,
    System.DateTime? LastOnlineValidationUtc = null,
    System.DateTime? LastKnownServerUtc = null);
