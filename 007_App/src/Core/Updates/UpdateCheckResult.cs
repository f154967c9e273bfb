/*
 * Carries the outcome of an update check as an immutable record, built through three factories: up
 * to date, update available, and failed check.
 */
namespace App.Core.Updates;

/// <summary>Result of comparing the installed version against the latest release.</summary>
/// <param name="IsUpdateAvailable">True when a newer release exists.</param>
/// <param name="CurrentVersion">Installed version string.</param>
/// <param name="LatestVersion">Latest release version string.</param>
/// <param name="ReleaseUrl">Release notes page to open in the browser.</param>
/// <param name="ReleaseNotes">Human title or body from the release.</param>
/// <param name="CheckSucceeded">False when the check could not complete (offline, bad feed, etc.).</param>
/// <param name="Error">Populated when <see cref="CheckSucceeded"/> is false.</param>
/// <param name="PackageUrl">OTA zip URL from the updater manifest.</param>
/// <param name="PackageSha256">Expected SHA-256 for <see cref="PackageUrl"/>.</param>
public sealed record UpdateCheckResult(
    bool IsUpdateAvailable,
    string CurrentVersion,
    string? LatestVersion,
    string? ReleaseUrl,
    string? ReleaseNotes,
    bool CheckSucceeded,
    string? Error,
    string? PackageUrl = null,
    string? PackageSha256 = null)
{
    /// <summary>True when an in-place update can be staged (manifest has a downloadable zip).</summary>
    public bool CanApplyInPlace => IsUpdateAvailable && CheckSucceeded && !string.IsNullOrWhiteSpace(PackageUrl);

    /// <summary>
    /// Check succeeded with nothing newer; notes, error and package fields stay null.
    /// </summary>
    public static UpdateCheckResult UpToDate(string current, string latest, string? url) =>
        new(false, current, latest, url, null, true, null);

    /// <summary>
    /// Only this factory sets IsUpdateAvailable, so CanApplyInPlace can be true only for its
    /// results, and then only when a package URL is given.
    /// </summary>
    public static UpdateCheckResult Available(
        string current, string latest, string url, string? notes,
        string? packageUrl = null, string? packageSha256 = null) =>
        new(true, current, latest, url, notes, true, null, packageUrl, packageSha256);

    /// <summary>
    /// No latest version or URL is carried, and CanApplyInPlace is false because both flags are
    /// false.
    /// </summary>
    public static UpdateCheckResult Failed(string current, string error) =>
        new(false, current, null, null, null, false, error);
}
