/*
 * Runs background update checks and, when a newer package can be applied in place, downloads it,
 * hands it to the installer and quits the app so the helper can restart it. Start subscribes to
 * connectivity changes and launches a loop that waits 8 seconds, then checks every 15 minutes;
 * OnResume and a switch to online trigger extra checks. Every trigger funnels into RunAsync, which
 * an interlocked busy flag keeps to one run at a time, so overlapping triggers are dropped rather
 * than queued. Dispose unsubscribes and cancels the loop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using App.Core.Sync;
using App.Core.Updates;
using App.Infrastructure.Diagnostics;
using App.Core.Settings;
using Microsoft.Maui.ApplicationModel;

namespace App.Client.Maui.Services;

/// <summary>
/// Finds a newly published version from the app's own background activity:
/// once shortly after startup, then on a slow interval while running, on returning
/// from the background, and as soon as the network comes back.
/// </summary>
public sealed class AppUpdateHost : IDisposable
{
    private static readonly TimeSpan FirstDelay = TimeSpan.FromSeconds(8);
    private static readonly TimeSpan RecheckDelay = TimeSpan.FromMinutes(15);

    private readonly IUpdateService _updates;
    private readonly IAppUpdateInstaller _installer;
    private readonly IConnectivityMonitor _connectivity;
    private readonly IAppSettingsStore _settings;
    private readonly CancellationTokenSource _lifetime = new();

    /// <summary>
    /// Both flags are 0/1 ints so Interlocked.Exchange can test and set them atomically; _busy
    /// guards a single RunAsync, and _applyStarted stays set once an installer apply has started.
    /// </summary>
    private int _busy;
    private int _applyStarted;

    public AppUpdateHost(IUpdateService updates, IAppUpdateInstaller installer,
        IConnectivityMonitor connectivity, IAppSettingsStore settings)
    {
        _updates = updates;
        _installer = installer;
        _connectivity = connectivity;
        _settings = settings;
    }

    public void Start()
    {
        _connectivity.ConnectivityChanged += OnConnectivityChanged;
        // The loop task is discarded; it catches its own cancellation, and RunAsync catches its
        // own exceptions.
        _ = LoopAsync(_lifetime.Token);
    }

    public void Dispose()
    {
        _connectivity.ConnectivityChanged -= OnConnectivityChanged;
        _lifetime.Cancel();
        _lifetime.Dispose();
    }

    public void OnResume() => _ = RunAsync();

    private void OnConnectivityChanged(object? sender, bool online)
    {
        if (online) _ = RunAsync();
    }

    private async Task LoopAsync(CancellationToken cancellationToken)
    {
        try
        {
            await Task.Delay(FirstDelay, cancellationToken).ConfigureAwait(false);
            while (!cancellationToken.IsCancellationRequested)
            {
                await RunAsync().ConfigureAwait(false);
                await Task.Delay(RecheckDelay, cancellationToken).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException) { /* app shutting down */ }
    }

    public async Task RunAsync()
    {
        if (Interlocked.Exchange(ref _busy, 1) == 1) return;

        try
        {
            if (!_connectivity.IsOnline || !_settings.Load().CheckForUpdates) return;

            var check = await _updates.CheckForUpdatesAsync().ConfigureAwait(false);

            // The setting is re-read after each slow step (the check here, the download below) so
            // turning updates off mid-run stops before anything is applied.
            if (!_settings.Load().CheckForUpdates) return;

            if (!check.CheckSucceeded || !check.IsUpdateAvailable)
            {
                if (check.CheckSucceeded)
                    AppDiagnostics.Info("Updates", "Application is up to date.");
                return;
            }

            AppDiagnostics.Info("Updates", $"Update available: {check.LatestVersion} ({check.ReleaseUrl}).");

            // Updates that cannot be applied in place, or an install folder that cannot receive
            // them, end the run after the availability has been logged.
            if (!check.CanApplyInPlace || !PendingUpdateStore.CanReceiveUpdates(AppContext.BaseDirectory))
                return;

            if (PendingUpdateStore.IsRecentlyFailed(check.LatestVersion))
            {
                AppDiagnostics.Warn("Updates",
                    $"Skipping {check.LatestVersion}: it failed to apply recently. Install the full setup to update.");
                return;
            }

            if (!PendingUpdateStore.IsDirectoryWritable(AppContext.BaseDirectory))
            {
                AppDiagnostics.Warn("Updates",
                    "Install folder is read-only; in-place updates are disabled. Install the full setup to update.");
                return;
            }

            var download = await _installer.DownloadAsync(check).ConfigureAwait(false);
            if (!download.Succeeded || string.IsNullOrWhiteSpace(download.ZipPath))
            {
                AppDiagnostics.Warn("Updates", download.Error ?? "Download failed.");
                return;
            }

            if (!_settings.Load().CheckForUpdates) return;

            // Set before TryBeginApply and cleared only when it fails, so once a helper has
            // started no later run can start a second one, even though _busy is released in
            // finally.
            if (Interlocked.Exchange(ref _applyStarted, 1) == 1)
                return;

            if (!_installer.TryBeginApply(download.ZipPath, check.LatestVersion ?? "", check.PackageSha256))
            {
                Interlocked.Exchange(ref _applyStarted, 0);
                AppDiagnostics.Warn("Updates", "Could not start the update helper.");
                return;
            }

            AppDiagnostics.Info("Updates", $"Applying {check.LatestVersion} and restarting.");
            // Quit is posted to the main thread without awaiting, so the finally block still
            // releases _busy.
            MainThread.BeginInvokeOnMainThread(() => Microsoft.Maui.Controls.Application.Current?.Quit());
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("Updates", $"Background update failed: {ex.Message}");
        }
        finally
        {
            Interlocked.Exchange(ref _busy, 0);
        }
    }
}
