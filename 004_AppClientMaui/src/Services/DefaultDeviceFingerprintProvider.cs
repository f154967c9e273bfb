/*
 * Supplies device identity values from MAUI device info; the fingerprint is the SHA-256 of
 * platform, model, manufacturer and machine name joined by '|', returned as 64 lowercase hex
 * characters, so it stays the same while those values do.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using App.Core.Licensing;
using Microsoft.Maui.Devices;

namespace App.Client.Maui.Services;

public sealed class DefaultDeviceFingerprintProvider : IDeviceFingerprintProvider
{
    public string GetPlatform() => DeviceInfo.Platform.ToString().ToLowerInvariant();

    public string GetHashedFingerprint()
    {
        var raw = $"{DeviceInfo.Platform}|{DeviceInfo.Model}|{DeviceInfo.Manufacturer}|{Environment.MachineName}";
        var hash = SHA256.HashData(Encoding.UTF8.GetBytes(raw));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    public string GetMachineName() => DeviceInfo.Name;

    public string GetOsVersion() => DeviceInfo.VersionString;
}
