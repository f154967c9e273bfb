using System.Diagnostics;
using System.Text.Json;

namespace App.Core.Updates;

/// <summary>
/// Stages downloaded updates on disk for an in-place installer handoff.
/// 
/// Flow: the app downloads a release package, validates it, and saves a
/// <see cref="PendingUpdate"/> here. On the next launch, <see cref="TryHandoff"/>
/// starts the Updater helper (or a PowerShell fallback) and returns true so the caller
/// can exit; the helper replaces the app files and relaunches.
///
/// Everything here is direct file I/O so it works before any services are initialized.
/// </summary>
public static class PendingUpdateStore
{
    /// <summary>
    /// Its presence in the app directory marks the install as able to take over-the-air updates.
    /// </summary>
    public const string ChannelFileName = "ota-channel.json";

    public const string UpdaterExeName = "VeldaNex.Updater.exe";

    /// <summary>
    /// Stable staging name for the incoming Updater.
    /// </summary>
    public const string NextUpdaterExeName = "VeldaNex.Updater.next.exe";

    /// <summary>
    /// PowerShell fallback used when no Updater executable is available.
    /// </summary>
    private const string UpdaterReplaceScript = """
param([int]$WaitPid,[string]$Zip,[string]$Target,[string]$Launch,[string]$Sha)
$ErrorActionPreference = 'Stop'
$updates = Split-Path -Parent $MyInvocation.MyCommand.Path
try {
  $deadline = (Get-Date).AddMinutes(2)
  while ((Get-Process -Id $WaitPid -ErrorAction SilentlyContinue) -and (Get-Date) -lt $deadline) { Start-Sleep -Seconds 1 }
  Start-Sleep -Seconds 1
  if ($Sha -and $Sha -ne '0') {
    $actual = (Get-FileHash -Algorithm SHA256 -Path $Zip).Hash
    if ($actual -ne $Sha) { throw "Update package hash mismatch." }
  }
  Add-Type -AssemblyName System.IO.Compression.FileSystem
  $tmp = Join-Path $env:TEMP ("mts-upd-" + [guid]::NewGuid().ToString('n'))
  New-Item -ItemType Directory -Path $tmp | Out-Null
  try {
    [IO.Compression.ZipFile]::ExtractToDirectory($Zip, $tmp)
    Get-ChildItem $tmp -Recurse -File | ForEach-Object {
      $rel = $_.FullName.Substring($tmp.Length).TrimStart('\')
      if ($rel.Contains('..')) { throw "Unsafe update path: $rel" }
      $dest = Join-Path $Target $rel
      $dir = Split-Path $dest
      if ($dir) { New-Item -ItemType Directory -Path $dir -Force | Out-Null }
      Copy-Item $_.FullName $dest -Force
    }
  } finally {
    Remove-Item $tmp -Recurse -Force -ErrorAction SilentlyContinue
  }
  Remove-Item (Join-Path $updates 'pending.json') -Force -ErrorAction SilentlyContinue
} catch {
  Remove-Item (Join-Path $updates 'pending.json') -Force -ErrorAction SilentlyContinue
} finally {
  if (Test-Path $Launch) { Start-Process $Launch }
}
""";

    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };

    /// <summary>
    /// Compared against PendingUpdate.Attempts, which is raised before every handoff.
    /// </summary>
    public const int MaxHandoffAttempts = 1;

    /// <summary>Blocks automatic reinstall loops when the same release repeatedly fails.</summary>
    public static readonly TimeSpan FailedRetryDelay = TimeSpan.FromDays(3);

    /// <summary>
    /// Test hook: when non-null, <see cref="UpdatesDirectory"/> returns this value
    /// instead of the LocalApplicationData-based default.
    /// </summary>
    public static string? UpdatesDirectoryOverride { get; set; }

    /// <summary>Per-user update folder (downloads, pending marker, logs).</summary>
    public static string UpdatesDirectory =>
        UpdatesDirectoryOverride ?? Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "VeldaNex", "Updates");

    public static string PendingPath => Path.Combine(UpdatesDirectory, "pending.json");

    public static string FailedPath => Path.Combine(UpdatesDirectory, "last-failed.json");

    public static string LogPath => Path.Combine(UpdatesDirectory, "updates.log");

    /// <summary>
    /// True when a probe file can be created and deleted in the given directory.
    /// </summary>
    public static bool IsDirectoryWritable(string? directory)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(directory) || !Directory.Exists(directory))
            {
                return false;
            }

            // A random name keeps concurrent probes from colliding and leaves no fixed file
            // behind.
            var probe = Path.Combine(directory, $".write-test-{Guid.NewGuid():N}.tmp");
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static void Log(string message)
    {
        try
        {
            Directory.CreateDirectory(UpdatesDirectory);
            var info = new FileInfo(LogPath);
            // The log is deleted outright once it passes 512 KiB (524,288 bytes) rather than
            // trimmed, so older entries are lost.
            if (info.Exists && info.Length > 512 * 1024)
            {
                info.Delete();
            }

            File.AppendAllText(LogPath, $"{DateTime.UtcNow:u} {message}{Environment.NewLine}");
        }
        catch
        {
            // Logging must never break startup.
        }
    }

    /// <summary>Records a failed handoff and clears the pending slot so automatic updates can resume later.</summary>
    public static void RecordFailure(string? version, string reason)
    {
        Log($"Update {version} failed: {reason}");
        // The pending record is read before Clear so its zip path is still known and the zip can
        // be deleted.
        var pending = Load();
        Clear();
        if (pending is not null)
        {
            DeleteZipIfPresent(pending.ZipPath);
        }

        try
        {
            Directory.CreateDirectory(UpdatesDirectory);
            var record = new FailedUpdate
            {
                Version = version ?? "unknown",
                FailedUtc = DateTime.UtcNow,
                Reason = reason
            };
            File.WriteAllText(FailedPath, JsonSerializer.Serialize(record, JsonOptions));
        }
        catch
        {
            // Best effort.
        }
    }

    public static bool IsRecentlyFailed(string? version)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(version) || !File.Exists(FailedPath))
            {
                return false;
            }

            var record = JsonSerializer.Deserialize<FailedUpdate>(File.ReadAllText(FailedPath), JsonOptions);
            if (record is null)
            {
                return false;
            }

            // Versions are compared by parsed value when both parse, so differently written forms
            // of one release count as the same; otherwise a case-insensitive text match is used.
            bool sameVersion = ReleaseVersion.Parse(record.Version) is { } lastParsed
                               && ReleaseVersion.Parse(version) is { } candidateParsed
                ? lastParsed == candidateParsed
                : string.Equals(record.Version, version, StringComparison.OrdinalIgnoreCase);

            // A failure blocks the same version for FailedRetryDelay (three days) after FailedUtc,
            // and only the most recent failure is kept.
            return sameVersion && DateTime.UtcNow - record.FailedUtc < FailedRetryDelay;
        }
        catch
        {
            return false;
        }
    }

    private static void DeleteZipIfPresent(string? path)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch
        {
            // Best effort.
        }
    }

    /// <summary>
    /// True when the channel marker file sits in the app directory.
    /// </summary>
    public static bool IsOtaInstall(string? appDirectory) =>
        !string.IsNullOrWhiteSpace(appDirectory)
        && File.Exists(Path.Combine(appDirectory, ChannelFileName));

    /// <summary>
    /// True when the app directory holds an Updater helper or the channel marker; the marker
    /// is written when missing.
    /// </summary>
    public static bool CanReceiveUpdates(string? appDirectory)
    {
        if (string.IsNullOrWhiteSpace(appDirectory) || !Directory.Exists(appDirectory))
        {
            return false;
        }

        // The staged and the bundled helper both count, since either one can perform the handoff.
        bool hasUpdater = File.Exists(Path.Combine(appDirectory, NextUpdaterExeName))
                          || File.Exists(Path.Combine(appDirectory, UpdaterExeName));

        if (!hasUpdater && !IsOtaInstall(appDirectory))
        {
            return false;
        }

        // Writing the marker means the install counts as an OTA install from now on, even when
        // only a helper was found.
        EnsureOtaMarker(appDirectory);
        return true;
    }

    private static void EnsureOtaMarker(string appDirectory)
    {
        var markerPath = Path.Combine(appDirectory, ChannelFileName);
        if (File.Exists(markerPath))
        {
            return;
        }

        try
        {
            File.WriteAllText(markerPath, "stable" + Environment.NewLine);
        }
        catch
        {
            // Best effort.
        }
    }

    public static void Save(PendingUpdate pending)
    {
        Directory.CreateDirectory(UpdatesDirectory);
        File.WriteAllText(PendingPath, JsonSerializer.Serialize(pending, JsonOptions));
    }

    public static PendingUpdate? Load()
    {
        try
        {
            if (!File.Exists(PendingPath))
            {
                return null;
            }

            return JsonSerializer.Deserialize<PendingUpdate>(File.ReadAllText(PendingPath), JsonOptions);
        }
        catch
        {
            return null;
        }
    }

    public static void Clear()
    {
        try
        {
            if (File.Exists(PendingPath))
            {
                File.Delete(PendingPath);
            }
        }
        catch
        {
            // Best effort.
        }
    }

    /// <summary>
    /// Detects a pending update and, if one is ready, starts the Updater worker and
    /// returns true so the caller can exit. Worker replaces app files then relaunches.
    /// </summary>
    public static bool TryHandoff(
        string currentVersion,
        string appDirectory,
        string launchExe)
    {
        if (!CanReceiveUpdates(appDirectory))
        {
            return false;
        }

        var pending = Load();
        if (pending is null)
        {
            // The file exists but could not be read or parsed, so it is removed to keep it from
            // blocking every later launch.
            if (File.Exists(PendingPath))
            {
                Clear();
            }

            return false;
        }

        if (string.IsNullOrWhiteSpace(pending.ZipPath) || !File.Exists(pending.ZipPath))
        {
            Log($"Pending update {pending.Version} has a missing zip; discarding it.");
            Clear();
            return false;
        }

        // Already running this release or newer (e.g. user manually installed).
        if (!ReleaseVersion.IsNewer(pending.Version, currentVersion))
        {
            Clear();
            DeleteZipIfPresent(pending.ZipPath);
            return false;
        }

        // A single attempt means the second launch that still finds this release pending treats
        // the earlier handoff as failed, which stops a relaunch loop when the helper cannot
        // replace the files.
        if (pending.Attempts >= MaxHandoffAttempts)
        {
            var failVersion = pending.Version;
            RecordFailure(
                failVersion,
                $"Updater did not replace the app; still on {currentVersion} after {pending.Attempts} launch(es).");
            return false;
        }

        // Target and relaunch paths stored with the pending update take precedence over those of
        // the running process.
        var targetDir = string.IsNullOrWhiteSpace(pending.TargetDirectory)
            ? appDirectory
            : pending.TargetDirectory;
        var restartExe = string.IsNullOrWhiteSpace(pending.LaunchExe) ? launchExe : pending.LaunchExe;

        if (!IsDirectoryWritable(targetDir))
        {
            RecordFailure(
                pending.Version,
                $"Cannot write to {targetDir}. Install the update with administrator rights, or use the full installer.");
            return false;
        }

        // The hash is checked here and again by the helper, so a damaged package is recorded as
        // failed before the app exits.
        if (!UpdatePackageExtractor.Sha256Matches(pending.ZipPath, pending.Sha256))
        {
            RecordFailure(pending.Version, "Update package SHA-256 did not match manifest.");
            return false;
        }

        // The attempt count is saved before the helper starts, so a crash or exit right after the
        // handoff still counts as one attempt on the next launch.
        pending.Attempts += 1;
        try
        {
            Save(pending);
        }
        catch
        {
            // Starting the helper without a saved count could repeat the handoff on every launch,
            // so a failed save skips this launch instead.
            Log("Failed to persist handoff attempt count; skipping handoff this launch.");
            return false;
        }

        try
        {
            var started = TryStartUpdater(Environment.ProcessId, pending.ZipPath, targetDir, restartExe, pending.Sha256, appDirectory);
            Log(started
                ? $"Launched update worker for {pending.Version}."
                : "Failed to launch update worker.");
            return started;
        }
        catch (Exception ex)
        {
            Log($"Could not start update worker: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Starts the Updater executable as a separate process. It is copied into a runners folder
    /// under the updates directory first so the updater can replace files in the app directory
    /// while it keeps itself running. Falls back to the PowerShell script when no Updater exists.
    /// </summary>
    public static bool TryStartUpdater(
        int waitPid,
        string zipPath,
        string targetDirectory,
        string launchExe,
        string? sha256,
        string appDirectory)
    {
        var updater = PrepareUpdaterExecutable(appDirectory);
        if (updater is null)
        {
            return TryStartScriptUpdater(waitPid, zipPath, targetDirectory, launchExe, sha256);
        }

        var startInfo = new ProcessStartInfo
        {
            FileName = updater,
            UseShellExecute = false,
            CreateNoWindow = true
        };

        var args = new List<string>
        {
            "wait-replace",
            "--wait-pid", waitPid.ToString(),
            "--zip", zipPath ?? string.Empty,
            "--target", targetDirectory ?? string.Empty,
            "--launch", launchExe ?? string.Empty
        };
        if (!string.IsNullOrWhiteSpace(sha256))
        {
            args.Add("--sha256");
            args.Add(sha256);
        }

        foreach (var arg in args)
        {
            startInfo.ArgumentList.Add(arg);
        }

        // Returns true once the process starts; whether the replacement worked shows up only on
        // the next launch.
        return Process.Start(startInfo) is not null;
    }

    private static string? PrepareUpdaterExecutable(string appDirectory)
    {
        var bundled = Path.Combine(appDirectory, UpdaterExeName);

        // Only the bundled Updater and the staged copy may run as the updater. Deliberately no
        // fallback to "any exe containing updater" in the app directory.
        var sources = new[]
        {
            Path.Combine(appDirectory, NextUpdaterExeName),
            bundled,
            Path.Combine(UpdatesDirectory, UpdaterExeName)
        };

        // The newest of the staged, bundled and per-user copies wins, so a freshly staged helper
        // is used ahead of the one shipped with the app.
        var preferred = sources
            .Where(File.Exists)
            .OrderByDescending(File.GetLastWriteTimeUtc)
            .FirstOrDefault();
        if (preferred is null)
        {
            return null;
        }

        try
        {
            var reservedDir = Path.Combine(UpdatesDirectory, "runners");
            Directory.CreateDirectory(reservedDir);
            // Remove any previous runners so a retained/locked older copy never flips detection.
            foreach (var stale in Directory.EnumerateFiles(reservedDir, "worker-*.exe"))
            {
                try { File.Delete(stale); } catch { }
            }

            // A fresh name for each run means a copy still locked from an earlier run never blocks
            // the copy step.
            var runner = Path.Combine(reservedDir, $"worker-{Guid.NewGuid():N}.exe");
            File.Copy(preferred, runner, overwrite: true);
            return runner;
        }
        catch (Exception ex)
        {
            // Running the original still works, but that copy then sits among the files being
            // replaced.
            Log($"Could not prepare updater copy: {ex.Message}; using original updater.");
            return preferred;
        }
    }

    private static bool TryStartScriptUpdater(
        int waitPid,
        string zipPath,
        string targetDirectory,
        string launchExe,
        string? sha256)
    {
        Directory.CreateDirectory(UpdatesDirectory);
        var script = Path.Combine(UpdatesDirectory, "updater.ps1");
        File.WriteAllText(script, UpdaterReplaceScript);

        // The script takes "0" when no hash is given and its Sha check skips that value, because
        // an empty argument could not be passed reliably.
        var hashArg = string.IsNullOrWhiteSpace(sha256) ? "0" : sha256;
        var args = new[]
        {
            "-NoProfile", "-ExecutionPolicy", "Bypass", "-File", script,
            "-WaitPid", waitPid.ToString(),
            "-Zip", zipPath ?? string.Empty,
            "-Target", targetDirectory ?? string.Empty,
            "-Launch", launchExe ?? string.Empty,
            "-Sha", hashArg
        };

        var startInfo = new ProcessStartInfo
        {
            FileName = "powershell.exe",
            UseShellExecute = false,
            CreateNoWindow = true
        };
        foreach (var arg in args)
        {
            startInfo.ArgumentList.Add(arg);
        }

        return Process.Start(startInfo) is not null;
    }
}
