/*
 * Sends a trial guard record either to register a trial or as a heartbeat.
 */
namespace App.Core.Licensing;

public interface ITrialTelemetryClient
{
    Task RegisterTrialAsync(TrialGuardRecord record, CancellationToken cancellationToken = default);

    Task HeartbeatAsync(TrialGuardRecord record, CancellationToken cancellationToken = default);
}
