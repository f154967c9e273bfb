/*
 * Recognises one fixed key and email pair for local development and, for that pair, builds and
 * signs a license token on this machine, bound to the current device.
 */
using App.Core.Licensing;
using App.Shared.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>Yerel geliştirme: önceden ödenmiş enterprise / sınırsız erişim.</summary>
public static class DevLicenseSupport
{
    public const string LicenseKey = "MTS-DEV-0001";
    public const string Email = "dev@veldanex.example";

    /// <summary>
    /// Both inputs are trimmed and compared without regard to case, so " mts-dev-0001 " matches the
    /// key; both the key and the email must match.
    /// </summary>
    public static bool IsDevLicense(string licenseKey, string email) =>
        string.Equals(licenseKey.Trim(), LicenseKey, StringComparison.OrdinalIgnoreCase)
        && string.Equals(email.Trim(), Email, StringComparison.OrdinalIgnoreCase);

    public static ActivateLicenseResponse ActivateLocally(
        LicenseTokenService tokens,
        DeviceFingerprintInfo device)
    {
        // The payload carries this device's hash and a null expiry, so the token has no end date
        // and is tied to this machine.
        var payload = new LicensePayload
        {
            LicenseKey = LicenseKey,
            Email = Email,
            DeviceHash = device.DeviceHash,
            IssuedAtUtc = DateTime.UtcNow,
            ExpiresAtUtc = null,
            Status = "active"
        };

        var token = tokens.CreateSignedToken(payload);
        return new ActivateLicenseResponse(
            true,
            "Geliştirme lisansı bu makinede etkinleştirildi (sınırsız enterprise).",
            token,
            null,
            LicenseKey,
            Email);
    }
}
