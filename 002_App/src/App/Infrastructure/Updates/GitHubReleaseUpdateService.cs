using System.Linq;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using App.Core.Updates;

namespace App.Infrastructure.Updates;

/// <summary>
/// Checks GitHub Releases (<c>GET /repos/{slug}/releases/latest</c>) for a newer installer.
/// The installer asset (<c>*-setup-*.exe</c>) is preferred. Never throws to
/// the caller: network/parse failures surface as "check failed," so the UI stays quiet and
/// nothing installs automatically.
/// </summary>
public sealed class GitHubReleaseUpdateService : IUpdateService
{
    public const string DefaultRepoSlug = "veldanex/veldanex";

    private readonly HttpClient _http;
    private readonly string _repoSlug;
    private readonly string _currentVersion;
    private readonly ILogger<GitHubReleaseUpdateService>? _logger;

    public GitHubReleaseUpdateService(HttpClient http, string repoSlug, string currentVersion,
        ILogger<GitHubReleaseUpdateService>? logger = null)
    {
        _http = http;
        _repoSlug = repoSlug;
        // A blank current version becomes "0.0.0", so any release with a tag will compare as
        // newer.
        _currentVersion = string.IsNullOrWhiteSpace(currentVersion) ? "0.0.0" : currentVersion;
        _logger = logger;
    }

    public async Task<UpdateCheckResult> CheckForUpdatesAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Get,
                $"https://api.github.com/repos/{_repoSlug}/releases/latest");
            // The GitHub API rejects requests that carry no User-Agent header, so dropping this
            // turns every check into a failure.
            request.Headers.UserAgent.ParseAdd("VeldaNex");
            request.Headers.Accept.ParseAdd("application/vnd.github+json");

            using var response = await _http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                _logger?.LogInformation("Update check: GitHub returned {Status}.", (int)response.StatusCode);
                // Non-success statuses, such as rate limiting or a repo with no releases, return a
                // failed result without throwing.
                return UpdateCheckResult.Failed(_currentVersion, $"GitHub returned {(int)response.StatusCode}.");
            }

            // A body of JSON null deserializes to a null release, which Evaluate turns into a
            // failed result instead of throwing.
            var release = await response.Content.ReadFromJsonAsync<GitHubRelease>(cancellationToken)
                .ConfigureAwait(false);
            return Evaluate(release, _currentVersion);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown before the general catch so a caller's cancel propagates
            // instead of being reported as a failed check. Moving this clause below the Exception
            // catch would swallow it.
            throw;
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Update check failed.");
            return UpdateCheckResult.Failed(_currentVersion, "Couldn't check for updates right now.");
        }
    }

    /// <summary>Pure decision over a parsed release — no I/O, so it's directly testable.</summary>
    public static UpdateCheckResult Evaluate(GitHubRelease? release, string currentVersion)
    {
        // A missing, tagless or draft release is reported as a failed check rather than up to
        // date, so the UI never claims currency without real data.
        if (release is null || string.IsNullOrWhiteSpace(release.TagName) || release.Draft)
            return UpdateCheckResult.Failed(currentVersion, "No release information available.");

        var latestTag = release.TagName!;
        if (!ReleaseVersion.IsNewer(latestTag, currentVersion))
            return UpdateCheckResult.UpToDate(currentVersion, latestTag, release.HtmlUrl);

        // Assets are only inspected when the tag is newer. The download URL and hash stay null
        // when no .exe asset exists, and the result is still Available.
        var installer = SelectBestAsset(release.Assets);
        return UpdateCheckResult.Available(currentVersion, latestTag, release.HtmlUrl, release.Body,
            installer?.BrowserDownloadUrl, installer?.Sha256);
    }

    // Prefer the Windows setup .exe; if the asset naming differs, fall back to any .exe.
    internal static GitHubAsset? SelectBestAsset(IReadOnlyList<GitHubAsset>? assets)
    {
        if (assets is null || assets.Count == 0) return null;
        // A preferred name anywhere in the list beats an earlier plain .exe. Within each tier the
        // first asset in GitHub's order wins.
        return assets.FirstOrDefault(IsPreferredAsset)
               ?? assets.FirstOrDefault(IsInstallerAsset);
    }

    /// <summary>
    /// This matches both "app-setup-1.2.exe" and "AppSetup.exe", case-insensitively. A null Name
    /// never matches.
    /// </summary>
    internal static bool IsPreferredAsset(GitHubAsset asset) =>
        asset.Name?.EndsWith("setup.exe", StringComparison.OrdinalIgnoreCase) == true
        || asset.Name?.Contains("-setup-", StringComparison.OrdinalIgnoreCase) == true;

    internal static bool IsInstallerAsset(GitHubAsset asset) =>
        asset.Name?.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) == true;
}

/// <summary>Subset of the GitHub "latest release" payload that we use.</summary>
public sealed class GitHubRelease
{
    [JsonPropertyName("tag_name")] public string? TagName { get; set; }
    [JsonPropertyName("html_url")] public string? HtmlUrl { get; set; }
    [JsonPropertyName("body")] public string? Body { get; set; }
    [JsonPropertyName("draft")] public bool Draft { get; set; }
    [JsonPropertyName("prerelease")] public bool Prerelease { get; set; }
    [JsonPropertyName("assets")] public GitHubAsset[]? Assets { get; set; }
}

/// <summary>Subset of a GitHub release asset that we use.</summary>
public sealed class GitHubAsset
{
    [JsonPropertyName("name")] public string? Name { get; set; }
    [JsonPropertyName("browser_download_url")] public string? BrowserDownloadUrl { get; set; }

    /// <summary>GitHub's per-asset digest, e.g. "sha256:abc123…". null when unavailable.</summary>
    [JsonPropertyName("digest")] public string? Digest { get; set; }

    /// <summary>The bare hex SHA-256, without the "sha256:" prefix.</summary>
    public string? Sha256 =>
        string.IsNullOrWhiteSpace(Digest) ? null
        : Digest.StartsWith("sha256:", StringComparison.OrdinalIgnoreCase) ? Digest["sha256:".Length..]
        : Digest;
}
