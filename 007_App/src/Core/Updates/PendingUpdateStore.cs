/*
 * Stores a staged update as a JSON record in a per-user updates folder and, at startup, decides
 * whether to hand it to a separate updater process. TryHandoff drives the flow. It checks that the
 * install can take updates and loads the record. It discards the record when the package is gone
 * or the version is not newer. It records a failure once the handoff allowance is used up or the
 * folder or hash check fails. Otherwise it raises and saves the attempt count, then starts the
 * updater from a fresh copy, or a generated PowerShell script when no updater file exists.
 * Failures go to a separate record that IsRecentlyFailed reads, and every step writes to a
 * size-capped log.
 */
namespace App.Core.Updates;

using System.Diagnostics;
using System.Text.Json;

/// <summary>A downloaded update waiting for the next launch.</summary>
public sealed class PendingUpdate
{
    /// <summary>
    /// Compared with the running version through ReleaseVersion.IsNewer; a record for the same or
    /// an older version counts as already applied and is removed.
    /// </summary>
    public string Version { get; set; } = "";
    /// <summary>
    /// TryHandoff discards the record when this path is empty or the file is missing, and deletes
    /// the zip once the update is done or abandoned.
    /// </summary>
    public string ZipPath { get; set; } = "";
    /// <summary>
    /// When blank, TryHandoff uses the app directory it was given instead.
    /// </summary>
    public string TargetDirectory { get; set; } = "";
    /// <summary>Where to relaunch after applying.</summary>
    public string LaunchExe { get; set; } = "";
    /// <summary>SHA-256 of the zip, verified before handoff and passed on to the updater.</summary>
    public string? Sha256 { get; set; }
    /// <summary>How many times we've tried to hand this update off.</summary>
    public int Attempts { get; set; }
}

/// <summary>A version we downloaded but that never came up on the new code.</summary>
public sealed class FailedUpdate
{
    /// <summary>
    /// IsRecentlyFailed compares this with an incoming version, by parsed release version when both
    /// parse.
    /// </summary>
    public string Version { get; set; } = "";
    /// <summary>
    /// Stamped in UTC when written, so the retry window is measured without time-zone shifts.
    /// </summary>
    public DateTime FailedUtc { get; set; }
    public string Reason { get; set; } = "";
}

/// <summary>
/// Hands a staged update off to the detached updater. Meant to run early during startup,
/// so the current process can exit and let the updater overwrite its files.
/// </summary>
public static class PendingUpdateStore
{
    /// <summary>
    /// Indented output keeps the pending and failed records readable by hand; the same options read
    /// them back.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };

    /// <summary>Override for tests. Null → %LocalAppData%\VeldaNex\updates.</summary>
    public static string? UpdatesDirectoryOverride { get; set; }

    /// <summary>Marker file in the app directory that flags an install able to take over-the-air updates.</summary>
    public const string ChannelFileName = "ota-channel.json";

    /// <summary>
    /// A non-null override always wins; otherwise the folder sits under the user's local
    /// application data, so records and logs are kept per user.
    /// </summary>
    public static string UpdatesDirectory => UpdatesDirectoryOverride
        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "VeldaNex", "updates");

    /// <summary>
    /// The fallback PowerShell script deletes a file of this same name from the folder it is
    /// written into, so the name must stay in step with the script.
    /// </summary>
    public static string PendingPath => Path.Combine(UpdatesDirectory, "pending.json");
    public static string FailedPath => Path.Combine(UpdatesDirectory, "failed.json");
    public static string LogPath => Path.Combine(UpdatesDirectory, "updater.log");

    /// <summary>True when a probe file can be written to and deleted from the directory.</summary>
    public static bool IsDirectoryWritable(string directory)
    {
        // Any exception, such as access denied on write or delete, becomes false instead of
        // propagating.
        try
        {
            if (string.IsNullOrWhiteSpace(directory) || !Directory.Exists(directory))
            {
                return false;
            }
            // The GUID in the name keeps concurrent probes from colliding and never touches an
            // existing file; the probe is removed straight after.
            var probe = Path.Combine(directory, $".mts-write-{Guid.NewGuid():N}.tmp");
            File.WriteAllText(probe, "ok");
            File.Delete(probe);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Simple rolling log. Never throws — logging must not break a launch.</summary>
    public static void Log(string message)
    {
        // Every step sits inside the try, including creating the folder, so a missing or read-only
        // updates folder only loses the log line.
        try
        {
            Directory.CreateDirectory(UpdatesDirectory);
            var info = new FileInfo(LogPath);
            // Once the file passes 512 * 1024 = 524288 bytes it is deleted and the next line
            // starts a fresh file, keeping the log near half a mebibyte.
            if (info.Exists && info.Length > 512 * 1024)
            {
                info.Delete();
            }
            // Each line starts with the UTC time in round-trip ISO 8601 form.
            File.AppendAllText(LogPath, $"{DateTime.UtcNow:O} {message}{Environment.NewLine}");
        }
        catch
        {
        }
    }

    /// <summary>Give up on this version: record it, and delete its (useless) package.</summary>
    public static void RecordFailure(string version, string reason)
    {
        // Logged first, so the reason is kept even if writing the failure record below fails.
        Log($"Update {version} abandoned: {reason}");

        // The record is loaded before Clear deletes it because its ZipPath is needed to remove the
        // package; the zip is deleted whatever version the record names.
        var pending = Load();
        Clear();
        if (pending != null)
        {
            TryDeleteFile(pending.ZipPath);
        }

        try
        {
            Directory.CreateDirectory(UpdatesDirectory);
            // A null version is stored as empty text; only one record is kept, so a new failure
            // replaces any earlier one.
            var failure = new FailedUpdate { Version = version ?? "", FailedUtc = DateTime.UtcNow, Reason = reason };
            File.WriteAllText(FailedPath, JsonSerializer.Serialize(failure, JsonOptions));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Window in which IsRecentlyFailed reports a failed version: a failure recorded 2 days ago
    /// still counts, one 4 days ago does not.
    /// </summary>
    public static readonly TimeSpan FailedRetryDelay = TimeSpan.FromDays(3);

    /// <summary>
    /// Any read or parse error counts as not failed, so a damaged failed.json never blocks an
    /// update.
    /// </summary>
    public static bool IsRecentlyFailed(string version)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(version) || !File.Exists(FailedPath))
            {
                return false;
            }
            var failure = JsonSerializer.Deserialize<FailedUpdate>(File.ReadAllText(FailedPath), JsonOptions);
            if (failure == null)
            {
                return false;
            }
            // When both strings parse as release versions they are compared by value; if either
            // does not parse, a case-insensitive string match decides.
            var failedVersion = ReleaseVersion.Parse(failure.Version);
            var incomingVersion = ReleaseVersion.Parse(version);
            var sameVersion = failedVersion != null && incomingVersion != null
                ? failedVersion == incomingVersion
                : string.Equals(failure.Version, version, StringComparison.OrdinalIgnoreCase);
            // Both the version match and the 3-day window must hold; same version, failed 1 day
            // ago gives true.
            return sameVersion && DateTime.UtcNow - failure.FailedUtc < FailedRetryDelay;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Empty paths, missing files and delete errors are all ignored, so cleanup never interrupts
    /// its callers.
    /// </summary>
    private static void TryDeleteFile(string? path)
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
        }
    }

    /// <summary>
    /// Only the presence of the marker file is checked; its contents are not read here.
    /// </summary>
    public static bool IsOtaInstall(string appDirectory) =>
        !string.IsNullOrWhiteSpace(appDirectory)
        && File.Exists(Path.Combine(appDirectory, ChannelFileName));

    /// <summary>
    /// True when the directory holds the client, the updater or the channel marker.
    /// Writes the channel marker when it is missing.
    /// </summary>
    public static bool CanReceiveUpdates(string appDirectory)
    {
        // A blank or missing directory never qualifies and is left untouched.
        if (string.IsNullOrWhiteSpace(appDirectory) || !Directory.Exists(appDirectory))
        {
            return false;
        }
        var hasClient = File.Exists(Path.Combine(appDirectory, ClientExeName));
        var hasUpdater = File.Exists(Path.Combine(appDirectory, UpdaterExeName));
        // Any one of the client program, the updater program or the marker is enough to qualify.
        if (!hasClient && !hasUpdater && !IsOtaInstall(appDirectory))
        {
            return false;
        }
        // Reached whenever the check passes, so an install with the client or updater but no
        // marker gains one on this call.
        TryMarkOtaInstall(appDirectory);
        return true;
    }

    /// <summary>Best-effort OTA marker when all machinery is already present.</summary>
    private static void TryMarkOtaInstall(string appDirectory)
    {
        // An existing marker is never rewritten, and a failed write is ignored because the check
        // has already passed.
        var marker = Path.Combine(appDirectory, ChannelFileName);
        if (File.Exists(marker))
        {
            return;
        }
        try
        {
            File.WriteAllText(marker, "{ \"channel\": \"production\" }" + Environment.NewLine);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Unlike the other store methods this lets IO errors escape; TryHandoff depends on that to
    /// skip a handoff whose attempt count could not be saved.
    /// </summary>
    public static void Save(PendingUpdate pending)
    {
        Directory.CreateDirectory(UpdatesDirectory);
        File.WriteAllText(PendingPath, JsonSerializer.Serialize(pending, JsonOptions));
    }

    /// <summary>
    /// A missing file, an unreadable file and malformed JSON all return null.
    /// </summary>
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

    /// <summary>
    /// Errors are swallowed; the fallback script also removes this file after it runs.
    /// </summary>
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
        }
    }

    /// <summary>
    /// If a pending update exists and applies, launch the updater. Returns true when the
    /// current process should exit so the updater can overwrite it.
    ///
    /// The attempt count lives in the pending file and is incremented only when we are actually
    /// about to hand off, so a launcher cannot loop forever on the same dead update.
    /// </summary>
    public static bool TryHandoff(string currentVersion, string appDirectory, string launchExe)
    {
        // Writes the channel marker as a side effect when the install qualifies.
        if (!CanReceiveUpdates(appDirectory))
        {
            return false;
        }

        var pending = Load();
        if (pending == null)
        {
            // A file that exists but did not load is corrupt or unreadable; deleting it stops
            // later launches from hitting it again.
            if (File.Exists(PendingPath))
            {
                Clear();
            }
            return false;
        }

        if (string.IsNullOrWhiteSpace(pending.ZipPath) || !File.Exists(pending.ZipPath))
        {
            Log($"Pending update {pending.Version} has no package; discarding.");
            Clear();
            return false;
        }

        // Already running it (or newer): the update is done, drop the record and its package.
        if (!ReleaseVersion.IsNewer(pending.Version, currentVersion))
        {
            Clear();
            TryDeleteFile(pending.ZipPath);
            return false;
        }

        // With MaxHandoffAttempts at 1, the first launch sees Attempts 0, hands off and saves 1;
        // if the next launch still runs the old version, 1 >= 1 records the failure instead of
        // starting the updater again.
        if (pending.Attempts >= MaxHandoffAttempts)
        {
            RecordFailure(pending.Version,
                $"Still on {currentVersion} after {pending.Attempts} restart(s); updater did not complete.");
            return false;
        }

        // Values stored in the record take precedence; the caller's directory and executable only
        // fill blank fields.
        var targetDir = string.IsNullOrWhiteSpace(pending.TargetDirectory) ? appDirectory : pending.TargetDirectory;
        var launch = string.IsNullOrWhiteSpace(pending.LaunchExe) ? launchExe : pending.LaunchExe;

        if (!IsDirectoryWritable(targetDir))
        {
            // The updater cannot copy into a folder without write access,
            // so say so plainly instead of retrying.
            RecordFailure(pending.Version,
                $"Install folder is not writable: {targetDir}. Reinstall with the latest installer.");
            return false;
        }

        // A record without a hash passes, since Sha256Matches treats a blank expected value as a
        // match.
        if (!UpdatePackageExtractor.Sha256Matches(pending.ZipPath, pending.Sha256))
        {
            RecordFailure(pending.Version, "Package failed integrity check.");
            return false;
        }

        // The count is saved before the updater starts, so a crash or kill during the handoff
        // still uses up the allowance on the next launch.
        pending.Attempts++;
        try
        {
            Save(pending);
        }
        catch
        {
            Log("Could not persist the handoff attempt; skipping update this launch.");
            return false;
        }

        try
        {
            // The current process ID lets the updater wait for this process to exit before
            // touching its files; the app directory is where the updater is looked for.
            var started = TryStartUpdater(Environment.ProcessId, pending.ZipPath, targetDir, launch, pending.Sha256, appDirectory);
            Log(started
                ? $"Handing off to updater for {pending.Version}."
                : "Updater did not start.");
            // True tells the caller to exit; on any failure the attempt has already been counted.
            return started;
        }
        catch (Exception ex)
        {
            Log($"Updater start failed: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Launch the updater from a COPY in the updates folder rather than from the app directory,
    /// so the running updater does not lock a file in the install tree it copies over.
    /// Falls back to a PowerShell script when no updater is available.
    /// </summary>
    public static bool TryStartUpdater(int waitPid, string zipPath, string targetDirectory, string launchExe,
        string? sha256, string appDirectory)
    {
        // Null means no updater file exists in any candidate location, the only case in which the
        // PowerShell script runs.
        var runner = PrepareUpdaterRunner(appDirectory);
        if (runner == null)
        {
            return TryStartPowerShell(waitPid, zipPath, targetDirectory, launchExe, sha256);
        }

        var startInfo = new ProcessStartInfo
        {
            FileName = runner,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        // ArgumentList passes each value as a separate argument, so paths with spaces need no
        // manual quoting.
        foreach (var arg in new[] { "--wait-pid", waitPid.ToString(), "--zip", zipPath, "--target", targetDirectory, "--launch", launchExe })
        {
            startInfo.ArgumentList.Add(arg);
        }
        // The hash option is added only when known, so the updater never receives an empty value.
        if (!string.IsNullOrWhiteSpace(sha256))
        {
            startInfo.ArgumentList.Add("--sha256");
            startInfo.ArgumentList.Add(sha256);
        }
        return Process.Start(startInfo) != null;
    }

    /// <summary>
    /// Copy the updater out of the install tree into the updates folder and run it from there.
    /// Returns null when the install ships no updater, so the caller can fall back to PowerShell.
    /// </summary>
    private static string? PrepareUpdaterRunner(string appDirectory)
    {
        // Candidates are a newer updater shipped into the install, the installed updater, and a
        // copy already in the updates folder.
        var candidates = new[] { Path.Combine(appDirectory, NextUpdaterExeName), Path.Combine(appDirectory, UpdaterExeName), Path.Combine(UpdatesDirectory, UpdaterExeName) };
        // Missing files are dropped and the most recently written remaining file wins, whatever
        // its position in the list.
        var source = candidates.Where(File.Exists).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
        if (source == null)
        {
            return null;
        }

        try
        {
            // Runner copies live in their own subfolder, so clearing stale ones never touches the
            // records, log or packages.
            var runnerDir = Path.Combine(UpdatesDirectory, "runner");
            Directory.CreateDirectory(runnerDir);
            // Best effort: clear runners left from earlier updates.
            foreach (var stale in Directory.EnumerateFiles(runnerDir, "*.exe"))
            {
                try { File.Delete(stale); } catch { /* a concurrent runner may hold it */ }
            }
            if (!OperatingSystem.IsWindows())
            {
                // Off Windows the updater runs its VeldaNex.Updater.dll from beside it, so it is staged
                // with its files in a folder of its own.
                foreach (var stale in Directory.EnumerateDirectories(runnerDir))
                {
                    try { Directory.Delete(stale, true); } catch { /* a concurrent runner may use it */ }
                }
                // A fresh GUID-named folder per run; every file beside the source whose name
                // starts with the updater's base name is copied in, then the program itself with
                // overwrite in case it was already among them.
                var folder = Directory.CreateDirectory(Path.Combine(runnerDir, Guid.NewGuid().ToString("N"))).FullName;
                foreach (var file in Directory.EnumerateFiles(Path.GetDirectoryName(source)!, "VeldaNex.Updater.*"))
                {
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                }
                var staged = Path.Combine(folder, Path.GetFileName(source));
                File.Copy(source, staged, overwrite: true);
                return staged;
            }
            // On Windows a single GUID-suffixed copy is enough; the fresh name cannot clash with a
            // stale runner that could not be deleted.
            var runner = Path.Combine(runnerDir, $"{UpdaterExeName.Replace(".exe", "")}-{Guid.NewGuid():N}.exe");
            File.Copy(source, runner, overwrite: true);
            return runner;
        }
        catch (Exception ex)
        {
            // Any staging error falls back to running the chosen updater where it is, so the
            // update still proceeds.
            Log($"Could not stage updater runner ({ex.Message}); running in place.");
            return source;
        }
    }

    private static bool TryStartPowerShell(int waitPid, string zipPath, string targetDirectory, string launchExe, string? sha256)
    {
        // The script is rewritten on every use and placed in the updates folder because it finds
        // pending.json through its own location.
        Directory.CreateDirectory(UpdatesDirectory);
        var psPath = Path.Combine(UpdatesDirectory, "apply.ps1");
        File.WriteAllText(psPath, PowerShellScript);

        // A missing hash becomes an empty argument, which the script's if ($Sha) test treats as no
        // verification.
        var shaArg = string.IsNullOrWhiteSpace(sha256) ? "" : sha256;
        var startInfo = new ProcessStartInfo
        {
            FileName = "powershell.exe",
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        foreach (var arg in new[]
                 {
                     "-NoProfile", "-ExecutionPolicy", "Bypass", "-File", psPath, "-WaitPid", waitPid.ToString(),
                     "-Zip", zipPath, "-Target", targetDirectory, "-Launch", launchExe, "-Sha", shaArg,
                 })
        {
            startInfo.ArgumentList.Add(arg);
        }

        return Process.Start(startInfo) != null;
    }

    /// <summary>The client's and the updater's program files, named as on this platform (".exe" only on Windows).</summary>
    public static string ClientExeName => ExecutableName("App.Client.Maui");

    public static string UpdaterExeName => ExecutableName("VeldaNex.Updater");

    /// <summary>
    /// Decided at run time: on Windows the name gains .exe, on other systems it stays bare.
    /// </summary>
    private static string ExecutableName(string name) => OperatingSystem.IsWindows() ? name + ".exe" : name;

    /// <summary>Handoffs allowed per pending update before it is recorded as failed.</summary>
    public const int MaxHandoffAttempts = 1;

    /// <summary>
    /// An updater build shipped into an existing install. Among the updater candidates,
    /// the one written most recently is run.
    /// </summary>
    public static string NextUpdaterExeName => ExecutableName("VeldaNex.Updater.next");

    /// <summary>
    /// Fallback updater. Waits up to two minutes for the client process to exit, checks the
    /// package hash when one is given, extracts the zip to a temporary folder and copies every
    /// file over the target, rejecting paths containing "..". The pending record is removed
    /// whether or not the copy succeeded, and the client is relaunched either way.
    /// </summary>
    private const string PowerShellScript =
        "param([int]$WaitPid,[string]$Zip,[string]$Target,[string]$Launch,[string]$Sha)\r\n" +
        "$ErrorActionPreference = 'Stop'\r\n" +
        "$updates = Split-Path -Parent $MyInvocation.MyCommand.Path\r\n" +
        "try {\r\n" +
        "  $deadline = (Get-Date).AddMinutes(2)\r\n" +
        "  while ((Get-Process -Id $WaitPid -ErrorAction SilentlyContinue) -and (Get-Date) -lt $deadline) { Start-Sleep -Seconds 1 }\r\n" +
        "  Start-Sleep -Seconds 1\r\n" +
        "  if ($Sha) {\r\n" +
        "    $actual = (Get-FileHash -Algorithm SHA256 -Path $Zip).Hash\r\n" +
        "    if ($actual -ne $Sha) { throw \"Update package hash mismatch.\" }\r\n" +
        "  }\r\n" +
        "  Add-Type -AssemblyName System.IO.Compression.FileSystem\r\n" +
        "  $tmp = Join-Path $env:TEMP (\"mts-upd-\" + [guid]::NewGuid().ToString('n'))\r\n" +
        "  New-Item -ItemType Directory -Path $tmp | Out-Null\r\n" +
        "  try {\r\n" +
        "    [IO.Compression.ZipFile]::ExtractToDirectory($Zip, $tmp)\r\n" +
        "    Get-ChildItem $tmp -Recurse -File | ForEach-Object {\r\n" +
        "      $rel = $_.FullName.Substring($tmp.Length).TrimStart('\\')\r\n" +
        "      if ($rel.Contains('..')) { throw \"Unsafe update path: $rel\" }\r\n" +
        "      $dest = Join-Path $Target $rel\r\n" +
        "      $dir = Split-Path $dest\r\n" +
        "      if ($dir) { New-Item -ItemType Directory -Path $dir -Force | Out-Null }\r\n" +
        "      Copy-Item $_.FullName $dest -Force\r\n" +
        "    }\r\n" +
        "  } finally {\r\n" +
        "    Remove-Item $tmp -Recurse -Force -ErrorAction SilentlyContinue\r\n" +
        "  }\r\n" +
        "  Remove-Item (Join-Path $updates 'pending.json') -Force -ErrorAction SilentlyContinue\r\n" +
        "} catch {\r\n" +
        "  Remove-Item (Join-Path $updates 'pending.json') -Force -ErrorAction SilentlyContinue\r\n" +
        "} finally {\r\n" +
        "  if (Test-Path $Launch) { Start-Process $Launch }\r\n" +
        "}";
}
