/*
 * Immutable records describing a license with its status, device limit and activation count, each
 * device activation, and a shorter per-user license summary.
 */
namespace App.Shared.Licensing;

public sealed record LicenseStatusResponse(
    string LicenseKey,
    string Email,
    string Status,
    int MaxDevices,
    int ActivationCount,
    DateTime? ExpiresAtUtc,
    IReadOnlyList<DeviceActivationDto> Devices);

/// <summary>
/// LastSeenAtUtc is nullable, so an activation can exist without any recorded sighting.
/// </summary>
public sealed record DeviceActivationDto(
    string DeviceHash,
    string Platform,
    string DeviceName,
    DateTime ActivatedAtUtc,
    DateTime? LastSeenAtUtc,
    string Status);

public sealed record UserLicenseSummaryDto(
    string LicenseKey,
    string Status,
    DateTime? ExpiresAtUtc,
    int ActivationCount,
    int MaxDevices);
