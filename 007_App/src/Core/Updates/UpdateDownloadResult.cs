/*
 * Download outcome: on success it holds the zip path, on failure an error message.
 */
namespace App.Core.Updates;

public sealed record UpdateDownloadResult(bool Succeeded, string? ZipPath, string? Error)
{
    public static UpdateDownloadResult Ok(string zipPath) => new(true, zipPath, null);

    public static UpdateDownloadResult Fail(string error) => new(false, null, error);
}
