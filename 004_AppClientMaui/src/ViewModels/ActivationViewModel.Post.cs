/*
 * Before navigating after sign-in, turns on cloud sync in stored settings if it is off, then runs
 * a pull, report seeding and a sync cycle, silently ignoring any failure.
 */
using App.Core.Settings;
using App.Core.Sync;

namespace App.Client.Maui.ViewModels;

public partial class ActivationViewModel
{
    private async Task RefreshSyncInBackgroundAsync()
    {
        try
        {
            var settings = _settings.Load();
            if (!settings.EnableCloudSync)
            {
                settings.EnableCloudSync = true;
                _settings.Save(settings);
            }

            // One token covers all three calls, so together they get 25 seconds.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(25));
            await _syncService.PullRemoteWellsAsync(cts.Token);
            await _syncService.SeedAllReportsAsync(cts.Token);
            await _syncService.RunSyncCycleAsync(cts.Token);
        }
        catch
        {
            // Offline-safe: user can proceed even when sync cannot pull latest data right now.
        }
    }
}
