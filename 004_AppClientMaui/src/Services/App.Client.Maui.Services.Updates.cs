using App.Core.Settings;
using App.Core.Sync;
using App.Core.Updates;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.Services;

/// <summary>
/// Wires the in-app updater into the MAUI lifecycle.
///
/// Checks for updates on a timer and whenever connectivity comes back, downloads
/// the package and hands it to the installer, then quits the app so it can be applied.
/// Invariants:
///   - Only one check pass runs at a time.
///   - Exactly one apply helper per session (guard flag).
///   - Respects the engineer's auto-check opt-out from AppSettings, re-reading it
///     after the check and again after the download.
/// </summary>
public sealed class AppUpdateHost : IDisposable
{
	/// <summary>
	/// The first pass waits this long after Start, then repeats every RecheckInterval until Dispose
	/// cancels the token.
	/// </summary>
	private static readonly TimeSpan InitialDelay = TimeSpan.FromSeconds(8);
	private static readonly TimeSpan RecheckInterval = TimeSpan.FromMinutes(15);

	private readonly IUpdateService _updates;
	private readonly IAppUpdateInstaller _installer;
	private readonly IConnectivityMonitor _connectivity;
	private readonly IAppSettingsStore _appSettings;
	private readonly CancellationTokenSource _cts = new();

	private int _started;
	private int _applyInFlight; // strictly-one-apply-helper guard

	public AppUpdateHost(
		IUpdateService updates,
		IAppUpdateInstaller installer,
		IConnectivityMonitor connectivity,
		IAppSettingsStore settings)
	{
		_updates = updates;
		_installer = installer;
		_connectivity = connectivity;
		_appSettings = settings;
	}

	/// <summary>Starts the connectivity-driven check loop.</summary>
	public void Start()
	{
		_connectivity.ConnectivityChanged += OnConnectivityChanged;
		_ = LoopAsync(_cts.Token);
	}

	public void Dispose()
	{
		_connectivity.ConnectivityChanged -= OnConnectivityChanged;
		_cts.Cancel();
		_cts.Dispose();
	}

	/// <summary>Fire-and-forget re-check (foreground / resume hook).</summary>
	public void OnResume() => _ = RunAsync();

	private void OnConnectivityChanged(object? sender, bool online)
	{
		if (online)
			_ = RunAsync();
	}

	private async Task LoopAsync(CancellationToken cancellationToken)
	{
		try
		{
			await Task.Delay(InitialDelay, cancellationToken).ConfigureAwait(false);

			while (!cancellationToken.IsCancellationRequested)
			{
				await RunAsync().ConfigureAwait(false);
				await Task.Delay(RecheckInterval, cancellationToken).ConfigureAwait(false);
			}
		}
		catch (OperationCanceledException)
		{
		}
	}

	/// <summary>
	/// One check/download/stage pass. The swap itself is started through
	/// <see cref="IAppUpdateInstaller.TryBeginApply"/>.
	/// </summary>
	public async Task RunAsync()
	{
		// Exchange returns the old value, so a timer tick, resume or reconnect arriving during a
		// pass returns at once instead of running a second pass.
		if (Interlocked.Exchange(ref _started, 1) == 1)
			return;

		try
		{
			// Apply policy: only consider reading the engineer's opt-out from
			// AppSettings when we are online. When offline we cannot update
			// anyway, so the AppSettings read would be wasted work — short-
			// circuit here to avoid the redundant call on every offline tick.
			if (!_connectivity.IsOnline || !_appSettings.Load().CheckForUpdates)
				return;

			var check = await _updates.CheckForUpdatesAsync().ConfigureAwait(false);
			// The check awaits the network, so the opt-out is read again before anything is logged
			// or downloaded.
			if (!_appSettings.Load().CheckForUpdates)
				return; // engineer turned auto-check off

			// A failed check returns without logging; only a successful check with no update logs
			// that the app is current.
			if (!check.CheckSucceeded || !check.IsUpdateAvailable)
			{
				if (check.CheckSucceeded)
					AppDiagnostics.Info("AppUpdate", "App is up to date.");
				return;
			}

			AppDiagnostics.Info("AppUpdate",
				$"Update {check.LatestVersion} available → {check.ReleaseUrl}");

			// Both conditions are tested before the backoff and writability probes, so a package
			// that cannot be applied in place is never downloaded.
			if (!check.CanApplyInPlace || !PendingUpdateStore.CanReceiveUpdates(AppContext.BaseDirectory))
				return;

			// Back off after a recent failure so a broken staging dir does not
			// re-download / re-attempt every 15 min.
			if (PendingUpdateStore.IsRecentlyFailed(check.LatestVersion))
			{
				AppDiagnostics.Warn("AppUpdate",
					$"Skipping apply for {check.LatestVersion} — previous attempt failed within backoff window.");
				return;
			}

			// Probe the install directory BEFORE the download, so an unwritable
			// folder is a clean skip instead of a late failure after the package
			// has already been pulled.
			if (!PendingUpdateStore.IsDirectoryWritable(AppContext.BaseDirectory))
			{
				AppDiagnostics.Warn("AppUpdate",
					"Install directory is not writable — skipping download.");
				return;
			}

			var download = await _installer.DownloadAsync(check).ConfigureAwait(false);
			if (!download.Succeeded || string.IsNullOrWhiteSpace(download.ZipPath))
			{
				AppDiagnostics.Warn("AppUpdate", download.Error ?? "Download failed");
				return;
			}

			// Re-check the opt-out IMMEDIATELY before staging; the engineer may
			// have turned auto-check off while the download was in progress.
			if (!_appSettings.Load().CheckForUpdates)
				return;

			// This flag is cleared only when TryBeginApply fails, so after a successful start no
			// later pass in this session reaches the installer again.
			if (Interlocked.Exchange(ref _applyInFlight, 1) == 1)
				return;

			// A null LatestVersion is passed as an empty string.
			if (!_installer.TryBeginApply(download.ZipPath!, check.LatestVersion ?? "", check.PackageSha256))
			{
				// Releasing the guard here lets a later pass retry the apply after a failure.
				Interlocked.Exchange(ref _applyInFlight, 0);
				AppDiagnostics.Warn("AppUpdate",
					"Could not begin apply — app unchanged; will stage after the report is closed and synced.");
				return;
			}

			AppDiagnostics.Info("AppUpdate", $"Restarting to install {check.LatestVersion}…");
			// Quit is marshalled to the main thread because this pass runs after
			// ConfigureAwait(false) on a pool thread.
			MainThread.BeginInvokeOnMainThread(() =>
				Microsoft.Maui.Controls.Application.Current?.Quit());
		}
		catch (Exception exception)
		{
			// Any failure is logged and swallowed, since callers discard the returned task.
			AppDiagnostics.Warn("AppUpdate", $"Update attempt failed: {exception.Message}");
		}
		finally
		{
			// Cleared in finally so an early return or exception never leaves the pass guard set.
			Interlocked.Exchange(ref _started, 0);
		}
	}
}
