/*
 * Stored licence: key, email and device hash, with an encrypted payload and its signature, issue
 * time, optional expiry and typed status.
 */
namespace App.Core.Licensing;

public sealed class LocalLicense
{
    public required string LicenseKey { get; init; }
    public required string Email { get; init; }
    public required string DeviceHash { get; init; }
    public required string EncryptedPayload { get; init; }
    public required string Signature { get; init; }
    public DateTime IssuedAtUtc { get; init; }
    public DateTime? ExpiresAtUtc { get; init; }
    public LicenseStatus Status { get; init; }
}
