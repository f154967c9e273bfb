/*
 * Immutable trial state with days remaining, expiry, message and optional start.
 */
namespace App.Core.Licensing;

public sealed record TrialStatus(
    bool IsActive,
    bool HasStarted,
    int DaysRemaining,
    DateTime? ExpiresAtUtc,
    string Message,
    DateTime? StartedAtUtc = null);
