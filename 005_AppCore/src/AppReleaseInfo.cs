using System.Reflection;

namespace App.Core.Updates;

/// <summary>Release facts of the running program that the update check, download and handoff share.</summary>
public static class AppReleaseInfo
{
    /// <summary>Named HttpClient for package downloads (no base address, absolute URLs).</summary>
    public const string DownloadClientName = "VeldaNex.UpdateDownload";

    public static string UpdaterExecutableName => PendingUpdateStore.UpdaterExeName;

    /// <summary>
    /// The entry assembly's informational version with the "+sha" build metadata dropped
    /// (e.g. "1.4.2"), so ReleaseVersion.Parse reads it.
    /// </summary>
    public static string CurrentVersion { get; } = ReadCurrentVersion();

    private static string ReadCurrentVersion()
    {
        var entry = Assembly.GetEntryAssembly();
        var version = entry?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? entry?.GetName().Version?.ToString()
            ?? "0.0.0";
        var plus = version.IndexOf('+');
        return plus >= 0 ? version[..plus] : version;
    }
}
