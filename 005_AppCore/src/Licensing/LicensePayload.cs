/*
 * Licence contents that bind a key and email to one device hash, with an issue time and optional
 * expiry.
 */
namespace App.Core.Licensing;

public sealed class LicensePayload
{
    public string Status { get; init; } = "Permanent";
    public required string LicenseKey { get; init; }
    public required string Email { get; init; }
    public required string DeviceHash { get; init; }
    public DateTime IssuedAtUtc { get; init; }
    public DateTime? ExpiresAtUtc { get; init; }
}
