/*
 * Runs a background loop that waits, then repeatedly sleeps for a backoff interval and runs one
 * sync cycle if cloud sync is enabled and the service is online. The constructor starts the loop
 * and Dispose stops it through the shared token source. A streak of cycles that move no data
 * lengthens the wait, while any change, a disabled setting, being offline or a failed cycle resets
 * it.
 */
using App.Core.Settings;
using App.Core.Sync;

namespace App.Client.Maui.Services;

/// <summary>
/// Background scheduler that triggers periodic sync cycles when cloud sync is enabled.
/// Uses backoff and respects AppSettings.EnableCloudSync.
/// </summary>
public sealed class MauiSyncScheduler : IDisposable
{
    private static readonly TimeSpan FastInterval = TimeSpan.FromSeconds(30);
    private static readonly TimeSpan NormalInterval = TimeSpan.FromMinutes(2);
    private static readonly TimeSpan SlowInterval = TimeSpan.FromMinutes(5);
    private static readonly TimeSpan MaxInterval = TimeSpan.FromMinutes(10);

    private readonly ISyncService _sync;
    private readonly IAppSettingsStore _settings;
    /// <summary>
    /// Counts consecutive cycles that pushed, pulled and deleted nothing; capped at 1000.
    /// </summary>
    private int _consecutiveNoOps;
    private readonly CancellationTokenSource _cts = new();

    public MauiSyncScheduler(ISyncService sync, IAppSettingsStore settings)
    {
        _sync = sync;
        _settings = settings;
        // Starts the loop without awaiting it, so the constructor returns at once.
        _ = RunLoopAsync();
    }

    private async Task RunLoopAsync()
    {
        // A Dispose during this first wait throws outside the try, which ends the task as
        // canceled.
        await Task.Delay(TimeSpan.FromSeconds(8), _cts.Token).ConfigureAwait(false);

        while (!_cts.IsCancellationRequested)
        {
            try
            {
                var delay = GetBackoffDelay(_consecutiveNoOps);
                await Task.Delay(delay, _cts.Token).ConfigureAwait(false);

                var settings = _settings.Load();
                if (!settings.EnableCloudSync) { _consecutiveNoOps = 0; continue; }
                if (!_sync.IsOnline) { _consecutiveNoOps = 0; continue; }

                SyncCycleResult result;
                try
                {
                    result = await _sync.RunSyncCycleAsync(_cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch
                {
                    _consecutiveNoOps = 0;
                    continue;
                }

                if (result.Pushed > 0 || result.Pulled > 0 || result.Deleted > 0)
                    _consecutiveNoOps = 0;
                else
                    _consecutiveNoOps = Math.Min(1000, _consecutiveNoOps + 1);
            }
            catch (OperationCanceledException)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Streak 0–1 gives 30 s, 2–5 gives 2 min, 6–15 gives 5 min and 16 or more gives 10 min.
    /// </summary>
    internal static TimeSpan GetBackoffDelay(int noOpStreak) => noOpStreak switch
    {
        < 2 => FastInterval,
        < 6 => NormalInterval,
        < 16 => SlowInterval,
        _ => MaxInterval,
    };

    public void Dispose()
    {
        // Cancelling wakes any pending delay or sync call, so the loop breaks out through its
        // cancellation handlers.
        _cts.Cancel();
        _cts.Dispose();
    }
}
