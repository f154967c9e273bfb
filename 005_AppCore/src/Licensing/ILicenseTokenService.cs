/*
 * Signs license payloads, validates a token against an expected device hash, and packs a payload
 * with a server token into a local license.
 */
namespace App.Core.Licensing;

public interface ILicenseTokenService
{
    string CreateSignedToken(LicensePayload payload);
    bool TryValidateToken(string token, string expectedDeviceHash, out LicensePayload payload);
    LocalLicense PackLocalLicense(LicensePayload payload, string serverToken);
}
