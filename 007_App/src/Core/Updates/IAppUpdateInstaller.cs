/*
 * Contract for downloading a checked update and then starting its installation.
 */
namespace App.Core.Updates;

public interface IAppUpdateInstaller
{
    Task<UpdateDownloadResult> DownloadAsync(UpdateCheckResult check, CancellationToken cancellationToken = default);

    bool TryBeginApply(string zipPath, string version, string sha256);
}
