/*
 * Builds a Mac Catalyst device fingerprint by hashing the vendor identifier and machine name with
 * SHA-256 into lowercase hex. The other members report the platform tag, machine name and OS
 * version directly.
 */
using System.Security.Cryptography;
using App.Core.Licensing;
using UIKit;

namespace App.Client.Maui.Platforms.MacCatalyst;

/// <summary>
/// macOS-specific fingerprint via UIDevice.IdentifierForVendor + MachineName.
/// </summary>
public sealed class DeviceFingerprintProvider : IDeviceFingerprintProvider
{
    public string GetPlatform() => "macos";

    public string GetHashedFingerprint()
    {
        // When IdentifierForVendor is null, the machine name is used instead, so it appears twice
        // in the hashed string.
        var vendorId = UIDevice.CurrentDevice.IdentifierForVendor?.ToString()
            ?? Environment.MachineName;
        var raw = $"mac|{vendorId}|{Environment.MachineName}";
        var hashed = SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(raw));
        // The 32-byte digest becomes a 64-character lowercase hex string.
        return Convert.ToHexString(hashed).ToLowerInvariant();
    }

    public string GetMachineName() => Environment.MachineName;

    public string GetOsVersion() => UIDevice.CurrentDevice.SystemVersion;
}
