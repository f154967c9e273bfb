/*
 * Reports this device's trial period to the server, once on registration and then on each
 * heartbeat. Both calls send the same fields: the hash and dates from the stored trial record,
 * plus the platform and machine name read from the fingerprint provider at the time of the call.
 */
using App.Core.Licensing;
using App.Infrastructure.Networking;
using App.Shared.Trials;

namespace App.Infrastructure.Licensing;

/// <summary>Tells the server about this device's trial (api/trials/register and /heartbeat).</summary>
public sealed class TrialTelemetryClient(HttpClient http, IDeviceFingerprintProvider device) : ITrialTelemetryClient
{
    /// <summary>
    /// The parsed TrialRecordDto is discarded, so callers only await completion.
    /// </summary>
    public Task RegisterTrialAsync(TrialGuardRecord record, CancellationToken cancellationToken = default) =>
        http.PostAsync<TrialRecordDto>("api/trials/register",
            new RegisterTrialRequest(record.DeviceHash, device.GetPlatform(), record.StartedAtUtc, record.ExpiresAtUtc, device.GetMachineName()),
            cancellationToken);

    public Task HeartbeatAsync(TrialGuardRecord record, CancellationToken cancellationToken = default) =>
        http.PostAsync<TrialRecordDto>("api/trials/heartbeat",
            new TrialHeartbeatRequest(record.DeviceHash, device.GetPlatform(), record.StartedAtUtc, record.ExpiresAtUtc, device.GetMachineName()),
            cancellationToken);
}
