/*
 * Puts export files in place when the destination may be locked by another process. CommitTempFile
 * first tries the desired path, then a timestamped alternate from BuildAlternatePath. As a last
 * resort it forces a move to a timestamped name in the same directory. TryReplaceFile deletes an
 * existing target through TryDelete and treats lock or access errors as "try the next name" by way
 * of IsFileInUse. Other errors propagate to the caller.
 */
namespace VeldaNex.Core.Excel;

/// <summary>File locking on OneDrive / open Excel windows is normal — delete or use an alternate name.</summary>
public static class CalvorixExportFileIO
{
    /// <summary>
    /// Compared against IOException.HResult in IsFileInUse. The unchecked cast is needed because
    /// these values exceed int.MaxValue.
    /// </summary>
    private const int ErrorSharingViolation = unchecked((int)0x80070020);
    private const int ErrorLockViolation = unchecked((int)0x80070021);

    /// <summary>Move into place from a local temp file; retries with a timestamped name if the target is locked.</summary>
    public static string CommitTempFile(string tempPath, string desiredPath)
    {
        if (!File.Exists(tempPath))
            throw new FileNotFoundException("Export temp file was not created.", tempPath);

        var dir = Path.GetDirectoryName(desiredPath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        // For a locked "Report.xlsx", the second attempt is "Report_yyyyMMdd_HHmmss.xlsx" in the
        // same folder.
        if (TryReplaceFile(tempPath, desiredPath))
            return desiredPath;

        var alternatePath = BuildAlternatePath(desiredPath);
        if (TryReplaceFile(tempPath, alternatePath))
            return alternatePath;

        // The final fallback uses the timestamp with no existence check and overwrite enabled, so
        // it replaces any file that already has that name. Errors from this move are not caught.
        var fallbackDir = dir ?? Environment.CurrentDirectory;
        var fallbackBase = Path.GetFileNameWithoutExtension(desiredPath);
        var fallbackExt = Path.GetExtension(desiredPath);
        var fallbackPath = Path.Combine(
            fallbackDir,
            $"{fallbackBase}_{DateTime.Now:yyyyMMdd_HHmmss}{fallbackExt}");
        File.Move(tempPath, fallbackPath, overwrite: true);
        return fallbackPath;
    }

    public static bool TryDelete(string path)
    {
        // A blank path or a missing file counts as success, because nothing is left to delete.
        // False is returned only for IO or access errors; other exceptions propagate.
        if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            return true;
        try
        {
            File.Delete(path);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    public static string BuildAlternatePath(string desiredPath)
    {
        var dir = Path.GetDirectoryName(desiredPath) ?? Environment.CurrentDirectory;
        var baseName = Path.GetFileNameWithoutExtension(desiredPath);
        var ext = Path.GetExtension(desiredPath);
        // Up to 50 names are tried: the bare timestamp first, then _1 through _49 with the
        // timestamp recomputed each time. After that a GUID name is used. A name is only checked
        // for existence, not reserved.
        for (var attempt = 0; attempt < 50; attempt++)
        {
            var stamp = attempt == 0 ? $"{DateTime.Now:yyyyMMdd_HHmmss}" : $"{DateTime.Now:yyyyMMdd_HHmmss}_{attempt}";
            var candidate = Path.Combine(dir, $"{baseName}_{stamp}{ext}");
            if (!File.Exists(candidate))
                return candidate;
        }

        return Path.Combine(dir, $"{baseName}_{Guid.NewGuid():N}{ext}");
    }

    public static bool IsFileInUse(Exception ex)
    {
        // The whole inner-exception chain is walked. A match is made either by the sharing/lock
        // HResult or by the "being used by another process" message text.
        for (var ex2 = (Exception?)ex; ex2 != null; ex2 = ex2.InnerException)
        {
            if (ex2 is IOException ioEx)
            {
                var hr = ioEx.HResult;
                if (hr == ErrorSharingViolation || hr == ErrorLockViolation)
                    return true;
                if (ioEx.Message.Contains("being used by another process", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
        }

        return false;
    }

    private static bool TryReplaceFile(string tempPath, string destinationPath)
    {
        try
        {
            // If the existing target cannot be deleted, the move is not attempted. IOExceptions
            // unrelated to locking propagate to the caller.
            if (File.Exists(destinationPath) && !TryDelete(destinationPath))
                return false;
            File.Move(tempPath, destinationPath);
            return true;
        }
        catch (IOException ex) when (IsFileInUse(ex))
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }
}
