using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using App.Core.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// Seals a licence payload as base64(JSON) + "." + HMAC-SHA256, bound to one device hash, so a stored
/// licence that was edited or copied to another device no longer validates.
/// </summary>
public sealed class LicenseTokenService : ILicenseTokenService
{
    private static readonly byte[] Key = SHA256.HashData("VeldaNex.LocalLicense.v1"u8);

    public string CreateSignedToken(LicensePayload payload)
    {
        var body = Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(payload));
        return body + "." + Sign(body);
    }

    public bool TryValidateToken(string token, string expectedDeviceHash, out LicensePayload payload)
    {
        payload = null!;
        var parts = (token ?? "").Split('.', 2);
        if (parts.Length != 2 || !CryptographicOperations.FixedTimeEquals(
                Encoding.ASCII.GetBytes(Sign(parts[0])), Encoding.ASCII.GetBytes(parts[1])))
            return false;
        try { payload = JsonSerializer.Deserialize<LicensePayload>(Convert.FromBase64String(parts[0]))!; }
        catch (Exception e) when (e is JsonException or FormatException) { return false; }
        return payload is not null && string.Equals(payload.DeviceHash, expectedDeviceHash, StringComparison.Ordinal);
    }

    /// <summary>The server's token is kept as the signature the licence server validates later.</summary>
    public LocalLicense PackLocalLicense(LicensePayload payload, string serverToken) => new()
    {
        LicenseKey = payload.LicenseKey,
        Email = payload.Email,
        DeviceHash = payload.DeviceHash,
        EncryptedPayload = CreateSignedToken(payload),
        Signature = serverToken,
        IssuedAtUtc = payload.IssuedAtUtc,
        ExpiresAtUtc = payload.ExpiresAtUtc,
        Status = Enum.TryParse<LicenseStatus>(payload.Status, true, out var status) ? status : LicenseStatus.Active,
    };

    private static string Sign(string body) =>
        Convert.ToHexString(HMACSHA256.HashData(Key, Encoding.UTF8.GetBytes(body))).ToLowerInvariant();
}
