/*
 * Checks and installs update packages. ComputeSha256 and Sha256Matches compare a package file with
 * its expected hash. Extract unpacks a zip into a directory and refuses entries that would land
 * outside it. ApplyStaged copies an unpacked tree over the install directory, first backing up
 * each file it will overwrite into a temporary folder; if any copy fails, it restores those
 * backups and rethrows. Every copy goes through CopyWithRetry, which retries locked or denied
 * copies until a deadline.
 */
using System.IO.Compression;
using System.Security.Cryptography;

namespace App.Core.Updates;

/// <summary>
/// Validates and applies update packages.
/// </summary>
public static class UpdatePackageExtractor
{
    /// <summary>Computes the lowercase hex SHA-256 of a file.</summary>
    public static string ComputeSha256(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        var hash = SHA256.HashData(stream);
        // Each of the 32 hash bytes becomes two lowercase hex digits (for example 0x0a gives
        // "0a"), so the result is always 64 characters long.
        var sb = new System.Text.StringBuilder(hash.Length * 2);
        foreach (var b in hash)
        {
            sb.Append(b.ToString("x2"));
        }

        return sb.ToString();
    }

    /// <summary>True when the file's SHA-256 matches the manifest value (or no hash is available).</summary>
    public static bool Sha256Matches(string filePath, string? expected)
    {
        // A missing or blank expected hash counts as a match, so packages without a hash pass this
        // check.
        if (string.IsNullOrWhiteSpace(expected))
        {
            return true;
        }

        // Whitespace around the expected value is ignored and case is not compared, so an
        // uppercase manifest hash still matches the lowercase computed one.
        return ComputeSha256(filePath).Equals(expected.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Applies a staged release tree over <paramref name="targetRoot"/> with per-file retry, so
    /// antivirus/filesystem locks can recover. If any copy ultimately fails, every file already
    /// replaced during this call is rolled back to its previous bytes and the exception is
    /// rethrown, leaving the previous version intact. Not strictly atomic: a process hard-killed
    /// mid-apply can leave a partial tree.
    /// </summary>
    public static void ApplyStaged(string stagingRoot, string targetRoot, string? skipPath = null, TimeSpan? lockWait = null, Action<string>? log = null)
    {
        var deadlineWindow = lockWait ?? TimeSpan.FromSeconds(30);
        // Each call keeps its backups in its own fresh temp folder, so they cannot mix with copies
        // from another run.
        var rollbackDir = Path.Combine(Path.GetTempPath(), $"mts-upd-rb-{Guid.NewGuid():N}");
        var replaced = new List<(string Dest, string? Backup)>();
        // This is made a full path so it can be compared directly with the full destination paths
        // built below. The matching destination file is left untouched.
        var skip = string.IsNullOrWhiteSpace(skipPath) ? null : Path.GetFullPath(skipPath);

        try
        {
            foreach (var file in Directory.EnumerateFiles(stagingRoot, "*", SearchOption.AllDirectories))
            {
                var rel = Path.GetRelativePath(stagingRoot, file);
                var dest = Path.GetFullPath(Path.Combine(targetRoot, rel));
                if (skip is not null && string.Equals(dest, skip, StringComparison.OrdinalIgnoreCase))
                {
                    log?.Invoke($"Skipping self-update for {rel}");
                    continue;
                }

                var directory = Path.GetDirectoryName(dest);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string? backup = null;
                if (File.Exists(dest))
                {
                    // The backup keeps the file's relative path, so files with the same name in
                    // different folders do not overwrite each other's backups.
                    backup = Path.Combine(rollbackDir, rel);
                    Directory.CreateDirectory(Path.GetDirectoryName(backup)!);
                    CopyWithRetry(dest, backup, deadlineWindow);
                }

                CopyWithRetry(file, dest, deadlineWindow);
                // A file is recorded only after its copy succeeds. An entry with no backup was a
                // new file and is deleted on rollback.
                replaced.Add((dest, backup));
            }
        }
        catch (Exception ex)
        {
            log?.Invoke($"Update apply failed ({ex.Message}); rolling back {replaced.Count} file(s).");
            // Files are restored in the reverse of the order they were replaced. A file that
            // cannot be restored is logged and the loop moves on to the next.
            for (var i = replaced.Count - 1; i >= 0; i--)
            {
                var (dest, backup) = replaced[i];
                try
                {
                    if (backup is null)
                    {
                        File.Delete(dest); // new file with no previous version
                    }
                    else
                    {
                        CopyWithRetry(backup, dest, TimeSpan.FromSeconds(10));
                    }
                }
                catch (Exception rollbackEx)
                {
                    log?.Invoke($"Rollback could not restore {dest}: {rollbackEx.Message}");
                }
            }

            // The original exception is rethrown after the rollback. The finally block then
            // removes the backup folder in both the success and failure paths.
            throw;
        }
        finally
        {
            try
            {
                Directory.Delete(rollbackDir, recursive: true);
            }
            catch
            {
                // Best effort cleanup of the rollback copies.
            }
        }
    }

    private static void CopyWithRetry(string source, string destination, TimeSpan deadlineWindow)
    {
        // Once the deadline passes, the catch filter becomes false and the last exception reaches
        // the caller. With the default 30-second window and 500 ms sleeps, that is roughly 60
        // attempts. Other exception types are never retried.
        var deadline = DateTime.UtcNow + deadlineWindow;
        while (true)
        {
            try
            {
                File.Copy(source, destination, overwrite: true);
                return;
            }
            catch (Exception ex) when ((ex is IOException or UnauthorizedAccessException) && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(500);
            }
        }
    }

    /// <summary>Extracts a zip, rejecting path traversal outside the target directory.</summary>
    public static void Extract(string zipPath, string targetDirectory)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(zipPath);
        ArgumentException.ThrowIfNullOrWhiteSpace(targetDirectory);

        if (!File.Exists(zipPath))
        {
            throw new FileNotFoundException("Update package not found.", zipPath);
        }

        var fullTarget = Path.GetFullPath(targetDirectory);
        Directory.CreateDirectory(fullTarget);

        using var archive = ZipFile.OpenRead(zipPath);
        foreach (var entry in archive.Entries)
        {
            // Directory entries are skipped here; their folders are created when a file inside
            // them is extracted.
            if (string.IsNullOrEmpty(entry.Name) && (entry.FullName.EndsWith('/') || entry.FullName.EndsWith('\\')))
            {
                continue;
            }

            var relative = entry.FullName.Replace('\\', '/').TrimStart('/');
            // Any entry whose path contains two consecutive dots anywhere is rejected, not only
            // entries with ".." path segments.
            if (relative.Length == 0 || relative.Contains("..", StringComparison.Ordinal))
            {
                throw new InvalidOperationException($"Update package contains an unsafe path: {entry.FullName}");
            }

            var destination = Path.GetFullPath(Path.Combine(fullTarget, relative.Replace('/', Path.DirectorySeparatorChar)));
            // Adding the separator stops a sibling such as C:\app2 from passing as a path inside
            // C:\app.
            if (!destination.StartsWith(fullTarget + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(destination, fullTarget, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Update package contains an unsafe path: {entry.FullName}");
            }

            if (relative.EndsWith('/'))
            {
                Directory.CreateDirectory(destination);
                continue;
            }

            var directory = Path.GetDirectoryName(destination);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // A file already at the destination is overwritten.
            entry.ExtractToFile(destination, overwrite: true);
        }
    }
}
