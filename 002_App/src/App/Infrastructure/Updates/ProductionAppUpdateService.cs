/*
 * Checks the release feed for a newer version, downloads its zip package and hands it to an
 * external updater. CheckForUpdatesAsync turns every outcome into an UpdateCheckResult.
 * DownloadAsync saves the package under PendingUpdateStore.UpdatesDirectory and keeps it only if
 * its SHA-256 matches. TryBeginApply records the pending update before starting the updater.
 * Release metadata and the package are fetched through separate HttpClients.
 */
using System.Net.Http.Json;
using App.Core.Updates;
using App.Infrastructure.Networking;
using Microsoft.Extensions.Logging;

namespace App.Infrastructure.Updates;

/// <summary>
/// Over-the-air updates from the API's release feed (api/releases/latest, GitHub-shaped): finds a newer
/// release with a zip package, downloads it into the updates folder with its SHA-256 checked, and hands
/// it to VeldaNex.Updater, which waits for this process to exit, applies the zip and relaunches the app.
/// </summary>
public sealed class ProductionAppUpdateService(
    HttpClient releaseClient,
    HttpClient downloadClient,
    string currentVersion,
    string applicationDirectory,
    string updaterPath,
    ILogger<ProductionAppUpdateService>? logger = null) : IUpdateService, IAppUpdateInstaller
{
    public async Task<UpdateCheckResult> CheckForUpdatesAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            using var response = await releaseClient.GetAsync(ApiEndpointResolver.Resolve(releaseClient, "api/releases/latest"), cancellationToken);
            // A non-success status gives a failed result that carries the numeric code, for
            // example 503.
            if (!response.IsSuccessStatusCode)
                return UpdateCheckResult.Failed(currentVersion, $"The release feed returned {(int)response.StatusCode}.");
            var release = await response.Content.ReadFromJsonAsync<GitHubRelease>(cancellationToken);
            // A missing body, an empty tag or a draft release counts as no release.
            if (release is null || string.IsNullOrWhiteSpace(release.TagName) || release.Draft)
                return UpdateCheckResult.Failed(currentVersion, "No release information available.");
            if (!ReleaseVersion.IsNewer(release.TagName, currentVersion))
                return UpdateCheckResult.UpToDate(currentVersion, release.TagName, release.HtmlUrl);
            // The first asset ending in .zip, matched case-insensitively, is the package; when
            // there is none, the result still reports the version, with a null package URL and
            // hash.
            var package = release.Assets?.FirstOrDefault(a => a.Name?.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) == true);
            return UpdateCheckResult.Available(currentVersion, release.TagName, release.HtmlUrl ?? "", release.Body,
                package?.BrowserDownloadUrl, package?.Sha256);
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // Only the caller's own cancellation escapes; timeouts and all other errors are logged
            // and reported as a failed check.
            throw;
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "Update check failed.");
            return UpdateCheckResult.Failed(currentVersion, "Couldn't check for updates right now.");
        }
    }

    public async Task<UpdateDownloadResult> DownloadAsync(UpdateCheckResult check, CancellationToken cancellationToken = default)
    {
        // Without an in-place package, nothing is downloaded.
        if (!check.CanApplyInPlace) return UpdateDownloadResult.Fail("The release has no update package.");
        // The file name is built from the version, so downloading the same version again
        // overwrites the earlier file.
        var zipPath = Path.Combine(PendingUpdateStore.UpdatesDirectory, $"VeldaNex-{check.LatestVersion}.zip");
        try
        {
            Directory.CreateDirectory(PendingUpdateStore.UpdatesDirectory);
            // ResponseHeadersRead streams the body straight into the file instead of buffering it,
            // and the block closes the file before the hash check reads it.
            using (var response = await downloadClient.GetAsync(check.PackageUrl, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                response.EnsureSuccessStatusCode();
                await using var file = File.Create(zipPath);
                await response.Content.CopyToAsync(file, cancellationToken);
            }
            if (UpdatePackageExtractor.Sha256Matches(zipPath, check.PackageSha256)) return UpdateDownloadResult.Ok(zipPath);
            // A package with a mismatched hash is deleted so it cannot be applied later.
            File.Delete(zipPath);
            return UpdateDownloadResult.Fail("The downloaded package failed its integrity check.");
        }
        catch (Exception ex) when (ex is HttpRequestException or IOException or UnauthorizedAccessException)
        {
            // Only network, I/O and access errors are turned into a failed result; cancellation
            // and any other exception reach the caller.
            logger?.LogWarning(ex, "Update download failed.");
            return UpdateDownloadResult.Fail("The update package could not be downloaded.");
        }
    }

    /// <summary>
    /// Records the pending update (counted as one handoff, so a failed apply is not retried at startup)
    /// and starts the updater from the folder that holds it, waiting on this process.
    /// </summary>
    public bool TryBeginApply(string zipPath, string version, string sha256)
    {
        // The package must still exist; otherwise nothing is recorded or started.
        if (!File.Exists(zipPath)) return false;
        var launch = Path.Combine(applicationDirectory, PendingUpdateStore.ClientExeName);
        // Relaunches the client executable in the application folder, or this process's own
        // executable when that file is absent.
        if (!File.Exists(launch) && !string.IsNullOrWhiteSpace(Environment.ProcessPath)) launch = Environment.ProcessPath;
        try
        {
            PendingUpdateStore.Save(new PendingUpdate
            {
                Version = version, ZipPath = zipPath, TargetDirectory = applicationDirectory, LaunchExe = launch, Sha256 = sha256, Attempts = 1,
            });
            // When updaterPath has no folder part, the application folder is passed instead.
            return PendingUpdateStore.TryStartUpdater(Environment.ProcessId, zipPath, applicationDirectory, launch, sha256,
                Path.GetDirectoryName(updaterPath) ?? applicationDirectory);
        }
        catch (Exception ex)
        {
            // Any failure is logged, written to the pending-update log and reported as false.
            logger?.LogWarning(ex, "Could not start the updater.");
            PendingUpdateStore.Log($"Updater start failed: {ex.Message}");
            return false;
        }
    }
}
