
/*
 * Mutable record of one device's trial start and expiry times.
 */
namespace App.Core.Licensing;

public sealed class TrialGuardRecord
{
    public string DeviceHash { get; set; } = string.Empty;
    public DateTime StartedAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
}
