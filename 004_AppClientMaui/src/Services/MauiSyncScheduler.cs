/*
 * Runs cloud sync cycles in the background from construction until Dispose, and waits longer while
 * cycles find nothing to do. After an 8-second pause, each pass waits for the delay the idle
 * streak gives. It then skips the pass if sync is turned off in settings or the device is offline,
 * and otherwise runs one cycle.
 */
using App.Core.Settings;
using App.Core.Sync;

namespace App.Client.Maui.Services;

public sealed class MauiSyncScheduler : IDisposable
{
    private static readonly TimeSpan BaseInterval = TimeSpan.FromSeconds(30);
    private static readonly TimeSpan Idle1Interval = TimeSpan.FromMinutes(2);
    private static readonly TimeSpan Idle2Interval = TimeSpan.FromMinutes(5);
    private static readonly TimeSpan IdleMaxInterval = TimeSpan.FromMinutes(10);

    private readonly ISyncService _sync;
    private readonly IAppSettingsStore _settings;
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Number of consecutive cycles that moved nothing; a skipped pass, a failed cycle or a cycle
    /// that moved data resets it to 0.
    /// </summary>
    private int _idleStreak;

    public MauiSyncScheduler(ISyncService sync, IAppSettingsStore settings)
    {
        _sync = sync;
        _settings = settings;
        // Fire-and-forget: the loop runs until Dispose cancels the token.
        _ = RunAsync();
    }

    private async Task RunAsync()
    {
        await Task.Delay(TimeSpan.FromSeconds(8), _cts.Token).ConfigureAwait(false);

        try
        {
            while (!_cts.IsCancellationRequested)
            {
                await Task.Delay(ComputeNextDelay(_idleStreak), _cts.Token).ConfigureAwait(false);
                if (!_settings.Load().EnableCloudSync)
                {
                    _idleStreak = 0;
                    continue;
                }

                if (!_sync.IsOnline)
                {
                    _idleStreak = 0;
                    continue;
                }

                SyncCycleResult result;
                try
                {
                    result = await _sync.RunSyncCycleAsync(_cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation during a cycle comes from Dispose, so the loop ends.
                    return;
                }
                catch
                {
                    _idleStreak = 0;
                    continue;
                }

                if (result.Pushed > 0 || result.Pulled > 0 || result.Deleted > 0)
                    _idleStreak = 0;
                else
                    _idleStreak = Math.Min(1000, _idleStreak + 1);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// Streaks 0–1 wait 30 s, 2–5 wait 2 min, 6–15 wait 5 min and 16 or more wait 10 min; for
    /// example, after three empty cycles the streak is 3, so the next wait is 2 minutes.
    /// </summary>
    internal static TimeSpan ComputeNextDelay(int idleStreak)
    {
        if (idleStreak < 2)
            return BaseInterval;
        if (idleStreak < 6)
            return Idle1Interval;
        if (idleStreak < 16)
            return Idle2Interval;
        return IdleMaxInterval;
    }

    public void Dispose()
    {
        _cts.Cancel();
        _cts.Dispose();
    }
}
