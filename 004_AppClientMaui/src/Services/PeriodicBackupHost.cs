/*
 * Creates data backups on a repeating timer while periodic backup is turned on in settings. Start
 * launches the loop and replaces any loop already running; Dispose stops it.
 */
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.Services;

public sealed class PeriodicBackupHost : IDisposable
{
    private readonly IDataBackupService _backup;
    private readonly IAppSettingsStore _settings;
    private CancellationTokenSource? _cts;

    public PeriodicBackupHost(IDataBackupService backup, IAppSettingsStore settings)
    {
        _backup = backup;
        _settings = settings;
    }

    public void Start()
    {
        // Cancelling the earlier token ends the loop that was running, so restarts don't stack
        // loops.
        _cts?.Cancel();
        _cts?.Dispose();
        _cts = new CancellationTokenSource();
        _ = RunLoopAsync(_cts.Token);
    }

    private async Task RunLoopAsync(CancellationToken cancellationToken)
    {
        try
        {
            // The first backup attempt comes five minutes after Start.
            await Task.Delay(TimeSpan.FromMinutes(5), cancellationToken).ConfigureAwait(false);
            while (!cancellationToken.IsCancellationRequested)
            {
                // Settings are read again on every pass, so a change to the toggle or the interval
                // takes effect after the current wait.
                var prefs = _settings.Load();
                if (prefs.EnablePeriodicBackup)
                {
                    var result = await _backup.CreateBackupAsync(cancellationToken).ConfigureAwait(false);
                    if (!result.Success)
                        AppDiagnostics.Warn("Backup", result.Error ?? "Periodic backup failed.");
                }

                // A non-positive interval falls back to 30 minutes; for example, 0 waits 30
                // minutes and 15 waits 15.
                var minutes = prefs.BackupIntervalMinutes > 0 ? prefs.BackupIntervalMinutes : 30;
                await Task.Delay(TimeSpan.FromMinutes(minutes), cancellationToken).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            // Any other exception ends the loop after logging; only a new Start runs it again.
            AppDiagnostics.Warn("Backup", $"Periodic backup loop failed: {ex.Message}", ex);
        }
    }

    public void Dispose()
    {
        _cts?.Cancel();
        _cts?.Dispose();
        _cts = null;
    }
}
