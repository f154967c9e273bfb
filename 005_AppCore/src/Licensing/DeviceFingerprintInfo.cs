/*
 * Holds a device hash and platform, with optional machine name and OS version.
 */
namespace App.Core.Licensing;

public sealed class DeviceFingerprintInfo
{
    public required string DeviceHash { get; init; }
    public required string Platform { get; init; }
    public string? MachineName { get; init; }
    public string? OsVersion { get; init; }
}
