using System.Text.Json.Serialization;

namespace App.Core.Mobile;

// Wire-shape DTOs for the desktop→mobile pair flow.

/// <summary>Single well entry carried in the pair request.</summary>
public sealed record MobilePairWell(string Id, string Name);

/// <summary>Request body for creating a mobile pair.</summary>
public sealed record MobilePairCreateRequest(
    IReadOnlyList<MobilePairWell> Wells,
    string WorkstationName);

/// <summary>
/// Response body for creating a mobile pair.
/// </summary>
public sealed record MobilePairCreateResponse(
    string PairToken,
    string InstallUrl,
    DateTime ExpiresAtUtc,
    string Email,
    int WellCount);

/// <summary>One paired mobile device.</summary>
public sealed record MobilePairedDevice(
    string DeviceId,
    string DeviceName,
    DateTime? PairedAtUtc);
