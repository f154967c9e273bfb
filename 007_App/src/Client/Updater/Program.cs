/*
 * Command-line updater that replaces an installed app folder with a downloaded zip package and
 * then restarts the app. Main reads its flags, waits for the app process and any copies running
 * from the target folder to exit, and checks the package's SHA-256. It then extracts the package
 * to a temporary staging folder and applies it over the target. Outcomes go through
 * PendingUpdateStore, which records failures, clears the pending entry on success and writes the
 * log. The launch path is always retried at the end, whether the update succeeded or not.
 */
using App.Core.Updates;

namespace App.Client.Updater;

internal static class Program
{
    private static int Main(string[] args)
    {
        // Declared outside the try so the catch and finally blocks can still use them.
        string? launch = null;
        string? version = null;
        try
        {
            var waitPid = ReadInt(args, "--wait-pid");
            var zip = Read(args, "--zip");
            var target = Read(args, "--target");
            launch = Read(args, "--launch");
            var expectedSha256 = Read(args, "--sha256");
            // Loaded before the arguments are checked so that every failure record can name the
            // version; it may be null, which shows as "?" in the log.
            version = PendingUpdateStore.Load()?.Version;
            if (waitPid is null || string.IsNullOrWhiteSpace(zip) || string.IsNullOrWhiteSpace(target)
                || string.IsNullOrWhiteSpace(launch))
            {
                PendingUpdateStore.RecordFailure(version, "Updater started with missing arguments.");
                // Exit codes: 2 for missing arguments, 3 for a bad package, 1 for an unexpected
                // exception and 0 for success.
                return 2;
            }

            PendingUpdateStore.Log($"Updater started for {version ?? "?"} -> {target}");
            WaitForProcess(waitPid.Value);
            // Returns after 30 seconds even if matching processes are still running.
            WaitForAppProcessesInFolder(target, TimeSpan.FromSeconds(30));
            Thread.Sleep(1000);

            if (!File.Exists(zip) || !UpdatePackageExtractor.Sha256Matches(zip, expectedSha256))
            {
                PendingUpdateStore.RecordFailure(version, "Package missing or failed integrity check.");
                return 3;
            }

            // A new GUID gives each run its own staging folder.
            var stage = Path.Combine(Path.GetTempPath(), $"mts-upd-{Guid.NewGuid():n}");
            Directory.CreateDirectory(stage);
            try
            {
                UpdatePackageExtractor.Extract(zip, stage);
                // Exceptions from extracting or applying go to the outer catch, so the pending
                // entry is not cleared and exit code 1 is returned.
                UpdatePackageExtractor.ApplyStaged(
                    stage,
                    target,
                    Environment.ProcessPath,
                    TimeSpan.FromSeconds(30),
                    PendingUpdateStore.Log);
            }
            finally
            {
                // The staging folder is removed whether or not the apply succeeded, and a failed
                // delete does not change the result.
                try { Directory.Delete(stage, true); } catch { /* ignore */ }
            }

            // The pending entry is cleared and the zip deleted only after a successful apply.
            PendingUpdateStore.Clear();
            try { File.Delete(zip); } catch { /* ignore */ }
            PendingUpdateStore.Log($"Update {version ?? "?"} applied.");
            return 0;
        }
        catch (Exception ex)
        {
            PendingUpdateStore.RecordFailure(version, $"Updater error: {ex.GetType().Name}: {ex.Message}");
            return 1;
        }
        finally
        {
            // Runs after every return, including the early ones for missing arguments and a bad
            // package.
            TryLaunch(launch);
        }
    }

    /// <summary>
    /// Catches its own exceptions because it runs in Main's finally block, so a failed relaunch is
    /// only logged.
    /// </summary>
    private static void TryLaunch(string? launch)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(launch) && File.Exists(launch))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = launch,
                    UseShellExecute = true,
                });
            }
        }
        catch (Exception ex)
        {
            PendingUpdateStore.Log($"Relaunch failed: {ex.Message}");
        }
    }

    private static void WaitForProcess(int pid)
    {
        try
        {
            // GetProcessById throws ArgumentException when no process has this ID, which is
            // treated as already exited.
            using var process = System.Diagnostics.Process.GetProcessById(pid);
            // Waits up to 120 seconds, then kills the process and allows 10 more seconds.
            if (!process.HasExited && !process.WaitForExit(120_000))
            {
                PendingUpdateStore.Log($"App process {pid} did not exit; stopping it.");
                try
                {
                    process.Kill();
                    process.WaitForExit(10_000);
                }
                catch
                {
                    // ignore
                }
            }
        }
        catch (ArgumentException)
        {
            // Already exited.
        }
    }

    /// <summary>
    /// Polls every 500 ms until no process named App.Client.Maui runs from inside the target
    /// folder, or the timeout passes.
    /// </summary>
    private static void WaitForAppProcessesInFolder(string target, TimeSpan timeout)
    {
        var deadline = DateTime.UtcNow + timeout;
        // The trailing separator stops a sibling such as "C:\App2" from matching a target of
        // "C:\App".
        var full = Path.GetFullPath(target).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        while (DateTime.UtcNow < deadline)
        {
            var any = false;
            foreach (var process in System.Diagnostics.Process.GetProcessesByName("App.Client.Maui"))
            {
                try
                {
                    // Reading MainModule can throw, for example when access is denied; such
                    // processes are skipped.
                    var path = process.MainModule?.FileName;
                    if (path is not null && path.StartsWith(full, StringComparison.OrdinalIgnoreCase))
                        any = true;
                }
                catch
                {
                    // ignore
                }
                finally
                {
                    process.Dispose();
                }
            }

            if (!any)
                return;
            Thread.Sleep(500);
        }
    }

    private static string? Read(string[] args, string name)
    {
        // Stops one before the end, so a flag given last with no value counts as absent. Names
        // match case-insensitively and the first match wins.
        for (var i = 0; i < args.Length - 1; i++)
        {
            if (string.Equals(args[i], name, StringComparison.OrdinalIgnoreCase))
                return args[i + 1];
        }

        return null;
    }

    private static int? ReadInt(string[] args, string name)
        => int.TryParse(Read(args, name), out var value) ? value : null;
}
