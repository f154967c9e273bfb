/*
 * Immutable trial record per device: hash, platform, UTC start, expiry and last-seen times, a
 * status string, and nullable conversion and checkout fields.
 */
namespace App.Shared.Trials;

public sealed record TrialRecordDto(
    string DeviceHash,
    string Platform,
    string DeviceName,
    DateTime StartedAtUtc,
    DateTime ExpiresAtUtc,
    DateTime LastSeenAtUtc,
    string Status,
    DateTime? ConvertedAtUtc,
    string? LeadEmail,
    string? ConversionSource,
    DateTime? CheckoutStartedAtUtc);
