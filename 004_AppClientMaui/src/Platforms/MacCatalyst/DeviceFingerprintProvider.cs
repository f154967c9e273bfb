/*
 * Supplies Mac Catalyst device details for licensing, including a lowercase hex SHA-256
 * fingerprint built from the vendor identifier and machine name.
 */
using System.Security.Cryptography;
using System.Text;
using App.Core.Licensing;

namespace App.Client.Maui.Platforms.MacCatalyst;

public sealed class DeviceFingerprintProvider : IDeviceFingerprintProvider
{
    public string GetPlatform() => "macos";

    public string GetHashedFingerprint()
    {
        // Without a vendor identifier the machine name is used instead, so the hashed string then
        // holds the machine name twice.
        var vendorId = UIKit.UIDevice.CurrentDevice.IdentifierForVendor?.ToString()
            ?? System.Environment.MachineName;
        var data = $"mac|{vendorId}|{System.Environment.MachineName}";
        var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(data));
        return Convert.ToHexString(bytes).ToLowerInvariant();
    }

    public string GetMachineName() => System.Environment.MachineName;
    public string GetOsVersion() => UIKit.UIDevice.CurrentDevice.SystemVersion;
}
