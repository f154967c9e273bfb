/*
 * Downloads an update described by a check result, then tries to begin applying a zip given its
 * path, version and SHA-256 hash.
 */
namespace App.Core.Updates;

public interface IAppUpdateInstaller
{
    Task<UpdateDownloadResult> DownloadAsync(UpdateCheckResult check, CancellationToken cancellationToken = default);
    bool TryBeginApply(string zipPath, string version, string sha256);
}
