namespace App.Shared.Trials;

/// <summary>
/// Payload sent when a device starts a trial.
/// </summary>
public sealed record RegisterTrialRequest(
    string DeviceHash,
    string Platform,
    DateTime StartedAtUtc,
    DateTime ExpiresAtUtc,
    string? DeviceName = null);

/// <summary>
/// Periodic heartbeat sent while a trial is in use.
/// </summary>
public sealed record TrialHeartbeatRequest(
    string DeviceHash,
    string Platform,
    DateTime StartedAtUtc,
    DateTime ExpiresAtUtc,
    string? DeviceName = null);

/// <summary>
/// Aggregate trial counters.
/// </summary>
public sealed record TrialStatsDto(
    int ActiveTrials,
    int ExpiredTrials,
    int ConvertedTrials,
    int CheckoutStartedTrials,
    int TotalRegistered,
    double ConversionRate,
    DateTime AsOfUtc);
