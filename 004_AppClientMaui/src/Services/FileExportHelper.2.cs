/*
 * Asks the user for a file name and resolves it into a full save path. Relative names are placed
 * in a directory chosen from the active well, the saved settings or a per-platform folder.
 */
namespace App.Client.Maui.Services;

public static class FileExportHelper
{
    /// <summary>Prompts for a full save path and returns it, or null if the user cancels.</summary>
    public static async Task<string?> PromptSavePathAsync(string suggestedFileName, string title = "Save as")
    {
        var input = await global::App.Bootstrap.ShellDialogs.ShowPrompt(
            title,
            "File name or full path",
            global::Resources.StringTable.uu(),
            global::Resources.StringTable.aub(),
            null,
            -1,
            null,
            suggestedFileName);

        // A cancelled or blank prompt yields null before any directory is created.
        if (string.IsNullOrWhiteSpace(input))
        {
            return null;
        }

        var defaultDir = OperatingSystem.IsMacCatalyst() || OperatingSystem.IsMacOS() || OperatingSystem.IsIOS()
            ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), global::Resources.StringTable.gh(), "Exports")
            : Path.Combine(FileSystem.AppDataDirectory, "Exports");

        // If there is no current application or service, both lookups give null, and the code
        // falls through to defaultDir.
        var settings = IPlatformApplication.Current?.Services.GetService<global::App.Core.Settings.IAppSettingsStore>()?.Load();
        var well = IPlatformApplication.Current?.Services.GetService<ActiveReportSession>()?.Well;
        // With an active well, the well decides the folder, and the configured directory is passed
        // in even when null. Without a well, a non-blank configured directory wins over
        // defaultDir.
        var resolvedDefaultDir = well is null
            ? (string.IsNullOrWhiteSpace(settings?.DefaultOutputDirectory) ? defaultDir : settings.DefaultOutputDirectory)
            : VeldaNex.Core.Services.ReportOutputPaths.ResolveForWell(well, settings?.DefaultOutputDirectory);

        // The resolved directory is created even when the input is a rooted path that ignores it.
        Directory.CreateDirectory(resolvedDefaultDir);

        // A rooted input is returned unchanged. A relative input like "out.xlsx" becomes
        // resolvedDefaultDir/out.xlsx.
        return Path.IsPathRooted(input)
            ? input
            : Path.Combine(resolvedDefaultDir, input);
    }
}
