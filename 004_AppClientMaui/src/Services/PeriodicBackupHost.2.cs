/*
 * Runs a background loop that creates data backups at a configured interval until it is cancelled.
 * Start cancels any running loop and launches a new one without awaiting it, and Dispose cancels
 * it. Settings are reloaded on each pass, so turning backups on or off or changing the interval
 * takes effect from the next cycle.
 */
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure.Diagnostics;
using Resources;

namespace App.Client.Maui.Services;

public sealed class PeriodicBackupHost : IDisposable
{
    private CancellationTokenSource? _cts;
    private readonly IDataBackupService _backup;
    private readonly IAppSettingsStore _settings;

    public PeriodicBackupHost(IDataBackupService backup, IAppSettingsStore settings)
    {
        _backup = backup;
        _settings = settings;
    }

    public void Start()
    {
        _cts?.Cancel();
        _cts?.Dispose();
        _cts = new CancellationTokenSource();
        _ = RunAsync(_cts.Token);
    }

    public void Dispose()
    {
        _cts?.Cancel();
        _cts?.Dispose();
        _cts = null;
    }

    private async Task RunAsync(CancellationToken ct)
    {
        try
        {
            // The first backup attempt waits five minutes after Start.
            await Task.Delay(TimeSpan.FromMinutes(5), ct).ConfigureAwait(false);
            while (!ct.IsCancellationRequested)
            {
                var settings = _settings.Load();
                if (settings.EnablePeriodicBackup)
                {
                    var result = await _backup.CreateBackupAsync(ct, null).ConfigureAwait(false);
                    if (!result.Success)
                    {
                        AppDiagnostics.Warn(StringTable.auN(), result.Error ?? StringTable.LookupString6748(), null);
                    }
                }

                // An interval of zero or less falls back to 30 minutes.
                await Task.Delay(TimeSpan.FromMinutes(settings.BackupIntervalMinutes > 0 ? settings.BackupIntervalMinutes : 30), ct)
                    .ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException)
        {
            // normal shutdown
        }
        catch (Exception ex)
        {
            // Any other exception is logged and ends the loop, which does not run again until
            // Start is called.
            AppDiagnostics.Warn(StringTable.auN(), StringTable.LookupString6749() + ex.Message, ex);
        }
    }
}
