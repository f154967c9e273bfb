/*
 * Verifies update packages by SHA-256 and writes their contents into an install folder.
 * Sha256Matches wraps ComputeSha256 and treats a missing expected hash as a pass. ApplyStaged
 * copies an already-unpacked tree file by file. It backs up each file it overwrites to a temporary
 * folder, so a failure part-way can be undone in reverse order. CopyWithRetry gives every copy a
 * time window to outlast file locks. Extract unpacks a zip directly and rejects entries whose
 * paths could land outside the target.
 */
namespace App.Core.Updates;

using System.IO.Compression;
using System.Security.Cryptography;

/// <summary>
/// Unit-testable zip apply for in-place updates (staging → live copy).
///
/// Callers may pass <paramref name="skipPath"/> to leave one running file alone (e.g. when
/// an updater patches itself before relaunch). Locked files are retried for a while, and
/// every file already copied is rolled back if any copy still fails.
/// </summary>
public static class UpdatePackageExtractor
{
    /// <summary>
    /// Returns lowercase hex: the 32-byte digest becomes 64 characters, two per byte through the x2
    /// format.
    /// </summary>
    public static string ComputeSha256(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        var hash = SHA256.HashData(stream);
        var sb = new System.Text.StringBuilder(hash.Length * 2);
        foreach (var b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }

    public static bool Sha256Matches(string filePath, string? expected)
    {
        if (string.IsNullOrWhiteSpace(expected))
        {
            return true;
        }

        // The expected value is trimmed and compared ignoring case, so an uppercase hash such as
        // PowerShell's Get-FileHash prints still matches.
        return ComputeSha256(filePath).Equals(expected.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Copy every file under <paramref name="stagingRoot"/> onto
    /// <paramref name="targetRoot"/>, preserving relative paths.
    ///
    /// Locked files are retried for up to <paramref name="lockWait"/> (30 seconds by default);
    /// if any file still cannot be copied, every file copied earlier in this run is restored
    /// from backups (or deleted when it was new) and the error is rethrown.
    /// </summary>
    public static void ApplyStaged(
        string stagingRoot,
        string targetRoot,
        string? skipPath = null,
        TimeSpan? lockWait = null,
        Action<string>? log = null)
    {
        // Thirty seconds by default, applied separately to each backup copy and each live copy.
        var wait = lockWait ?? TimeSpan.FromSeconds(30);
        // Backups go into a unique temp folder per call, which the finally block deletes whether
        // the apply succeeds or fails.
        var backupRoot = Path.Combine(Path.GetTempPath(), "mts-bak-" + Guid.NewGuid().ToString("n"));
        var applied = new List<(string TargetPath, string? BackupPath)>();
        // Made absolute so it compares against destinations built the same way.
        var skipFull = string.IsNullOrWhiteSpace(skipPath) ? null : Path.GetFullPath(skipPath);

        try
        {
            foreach (var source in Directory.EnumerateFiles(stagingRoot, "*", SearchOption.AllDirectories))
            {
                var relative = Path.GetRelativePath(stagingRoot, source);
                // The relative path keeps the staging layout, e.g. staging/lib/a.dll maps to
                // target/lib/a.dll.
                var destinationPath = Path.GetFullPath(Path.Combine(targetRoot, relative));

                // Compared ignoring case; the skipped file keeps its old content and is never
                // added to the rollback list.
                if (skipFull != null && string.Equals(destinationPath, skipFull, StringComparison.OrdinalIgnoreCase))
                {
                    log?.Invoke($"Skipping running file {relative}");
                    continue;
                }

                var directory = Path.GetDirectoryName(destinationPath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string? backupPath = null;
                // Only files that already exist are backed up; a null backup path marks a new
                // file, which rollback deletes.
                if (File.Exists(destinationPath))
                {
                    backupPath = Path.Combine(backupRoot, relative);
                    Directory.CreateDirectory(Path.GetDirectoryName(backupPath)!);
                    CopyWithRetry(destinationPath, backupPath, wait);
                }

                CopyWithRetry(source, destinationPath, wait);
                // Added only after the copy succeeded, so the list holds exactly the files this
                // run replaced or created.
                applied.Add((destinationPath, backupPath));
            }

            return;
        }
        catch (Exception ex)
        {
            if (log != null)
            {
                log($"Apply failed ({ex.Message}); rolling back {applied.Count} file(s).");
            }

            // Undone newest first; each restore gets its own 10-second lock window, and a restore
            // error is logged, not thrown, so the remaining files are still restored.
            for (var i = applied.Count - 1; i >= 0; i--)
            {
                var entry = applied[i];
                try
                {
                    if (entry.BackupPath == null)
                    {
                        File.Delete(entry.TargetPath);
                    }
                    else
                    {
                        CopyWithRetry(entry.BackupPath, entry.TargetPath, TimeSpan.FromSeconds(10));
                    }
                }
                catch (Exception rollbackEx)
                {
                    log?.Invoke($"Rollback could not restore {entry.TargetPath}: {rollbackEx.Message}");
                }
            }

            // Rethrows the original exception with its stack trace once rollback has run.
            throw;
        }
        finally
        {
            try
            {
                // A deletion error is swallowed so cleanup never masks the apply outcome.
                Directory.Delete(backupRoot, recursive: true);
            }
            catch
            {
                // best-effort backup cleanup
            }
        }
    }

    private static void CopyWithRetry(string source, string dest, TimeSpan wait)
    {
        // Only IO and access errors are retried, every 500 ms until the deadline; a 30-second wait
        // allows about 60 tries before the last error is rethrown. Other exceptions escape at
        // once.
        var deadline = DateTime.UtcNow + wait;
        while (true)
        {
            try
            {
                File.Copy(source, dest, overwrite: true);
                return;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                if (DateTime.UtcNow >= deadline)
                {
                    throw;
                }
                Thread.Sleep(500);
            }
        }
    }

    /// <summary>
    /// Extracts a zip into <paramref name="targetDirectory"/>, replacing existing files.
    /// Zip paths must stay inside the target (no traversal). Directory entries are recreated.
    /// </summary>
    public static void Extract(string zipPath, string targetDirectory)
    {
        // Blank arguments throw before any file is touched.
        ArgumentException.ThrowIfNullOrWhiteSpace(zipPath);
        ArgumentException.ThrowIfNullOrWhiteSpace(targetDirectory);

        if (!File.Exists(zipPath))
        {
            throw new FileNotFoundException("Update package not found.", zipPath);
        }

        var targetFull = Path.GetFullPath(targetDirectory);
        // The target is made absolute and created first, so the containment check below compares
        // absolute paths.
        Directory.CreateDirectory(targetFull);

        using var archive = ZipFile.OpenRead(zipPath);
        foreach (var entry in archive.Entries)
        {
            // Skip directory-only entries; files recreate parents below.
            if (string.IsNullOrEmpty(entry.Name) && (entry.FullName.EndsWith('/') || entry.FullName.EndsWith('\\')))
            {
                continue;
            }

            // Backslashes are normalized and leading slashes dropped, so rooted entries become
            // relative; any entry containing '..' is rejected.
            var relative = entry.FullName.Replace('\\', '/').TrimStart('/');
            if (relative.Length == 0 || relative.Contains("..", StringComparison.Ordinal))
            {
                throw new InvalidOperationException($"Update package contains an unsafe path: {entry.FullName}");
            }

            var destination = Path.GetFullPath(Path.Combine(targetFull, relative.Replace('/', Path.DirectorySeparatorChar)));
            // Second guard: the resolved path must equal the target or start with the target plus
            // a separator, so a sibling such as C:\app2 does not pass for C:\app.
            if (!destination.StartsWith(targetFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(destination, targetFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Update package contains an unsafe path: {entry.FullName}");
            }

            // An entry whose name ends in a slash is created as a directory and has nothing to
            // extract.
            if (relative.EndsWith('/'))
            {
                Directory.CreateDirectory(destination);
                continue;
            }

            var parent = Path.GetDirectoryName(destination);
            if (!string.IsNullOrEmpty(parent))
            {
                Directory.CreateDirectory(parent);
            }

            // Existing files are overwritten; the parent folder was created just above.
            entry.ExtractToFile(destination, overwrite: true);
        }
    }
}
