using App.Core.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// The 45-day evaluation, one per workstation: its window is kept in the trial guard and never
/// restarts once begun. The server is told of the start and of later checks, best effort.
/// </summary>
public sealed class TrialService : ITrialService
{
    private readonly ITrialGuardStore _guard;
    private readonly ITrialTelemetryClient _telemetry;
    private readonly IDeviceFingerprintProvider _device;
    private int _heartbeatSent;

    public TrialService(ITrialGuardStore guard, ITrialTelemetryClient telemetry, IDeviceFingerprintProvider device)
    {
        _guard = guard;
        _telemetry = telemetry;
        _device = device;
    }

    /// <summary>Reads the trial window; the first read of a run also checks in with the server.</summary>
    public Task<TrialStatus> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        if (!_guard.TryRead(out var record) || record is null)
        {
            return Task.FromResult(new TrialStatus(false, false, ITrialService.TrialDays, null,
                "The 45-day evaluation has not been started on this device."));
        }

        if (Interlocked.Exchange(ref _heartbeatSent, 1) == 0)
            Report(() => _telemetry.HeartbeatAsync(record));
        return Task.FromResult(StatusOf(record));
    }

    public async Task<TrialStatus> StartTrialAsync(CancellationToken cancellationToken = default)
    {
        if (_guard.TryRead(out var existing) && existing is not null)
            return await GetStatusAsync(cancellationToken);

        var now = DateTime.UtcNow;
        var record = new TrialGuardRecord
        {
            DeviceHash = _device.GetHashedFingerprint(),
            StartedAtUtc = now,
            ExpiresAtUtc = now.AddDays(ITrialService.TrialDays),
        };
        _guard.Write(record);
        Report(() => _telemetry.RegisterTrialAsync(record));
        return StatusOf(record) with { Message = $"Evaluation started — {ITrialService.TrialDays} days of full access on this device." };
    }

    public async Task<bool> IsTrialActiveAsync(CancellationToken cancellationToken = default)
    {
        var status = await GetStatusAsync(cancellationToken);
        return status.IsActive;
    }

    private static TrialStatus StatusOf(TrialGuardRecord record)
    {
        var left = record.ExpiresAtUtc - DateTime.UtcNow;
        if (left > TimeSpan.Zero)
        {
            return new TrialStatus(true, true, (int)Math.Ceiling(left.TotalDays), record.ExpiresAtUtc,
                $"Evaluation active — {(int)Math.Ceiling(left.TotalDays)} days remaining.", record.StartedAtUtc);
        }

        return new TrialStatus(false, true, 0, record.ExpiresAtUtc,
            "Your 45-day evaluation has ended. Sign in or purchase a licence to continue.", record.StartedAtUtc);
    }

    // Telemetry never holds up or fails the trial check.
    private static void Report(Func<Task> send)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                await send();
            }
            catch
            {
                // Best effort: a failed report is dropped.
            }
        });
    }
}
