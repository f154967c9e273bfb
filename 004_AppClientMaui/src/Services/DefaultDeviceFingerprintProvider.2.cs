/*
 * Reads device details from MAUI DeviceInfo and derives a fingerprint by hashing the platform,
 * model, manufacturer and machine name with SHA-256.
 */
using App.Core.Licensing;
using System.Security.Cryptography;
using System.Text;

namespace App.Client.Maui.Services;

/// <summary>
/// Default implementation that uses MAUI DeviceInfo to generate a device fingerprint.
/// </summary>
public sealed class DefaultDeviceFingerprintProvider : IDeviceFingerprintProvider
{
	public string GetPlatform() =>
		DeviceInfo.Platform.ToString().ToLowerInvariant();

	public string GetHashedFingerprint()
	{
		var raw = $"{DeviceInfo.Platform}|{DeviceInfo.Model}|{DeviceInfo.Manufacturer}|{Environment.MachineName}";
		var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(raw));
		// A SHA-256 digest is 32 bytes, so this always yields 64 lowercase hex characters.
		return Convert.ToHexString(bytes).ToLowerInvariant();
	}

	public string GetMachineName() =>
		DeviceInfo.Name;

	public string GetOsVersion() =>
		DeviceInfo.VersionString;
}
