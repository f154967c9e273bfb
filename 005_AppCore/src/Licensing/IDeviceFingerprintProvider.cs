/*
 * Describes the device by platform, hashed fingerprint, machine name and OS version.
 */
namespace App.Core.Licensing;

public interface IDeviceFingerprintProvider
{
    string GetPlatform();
    string GetHashedFingerprint();
    string GetMachineName();
    string GetOsVersion();
}
