/*
 * Turns a file name typed by the user into a full save path. The folder is chosen in this order:
 * an explicit directory, then the open well's resolved folder, then the configured default output
 * folder, then the app's default root. That folder is created before the path is returned.
 */
using App.Client.Maui.Ui;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Services;

public static class FileExportHelper
{
    public static async Task<string?> PromptSavePathAsync(
        string suggestedFileName,
        string title = "Save as",
        string message = "File name",
        string? directory = null)
    {
        var name = await ShellUi.PromptAsync(title, message, "OK", "Cancel", initialValue: suggestedFileName);
        if (string.IsNullOrWhiteSpace(name))
            return null;

        var fallback = ReportOutputPaths.DefaultOutputRoot;
        var settings = IPlatformApplication.Current?.Services.GetService<global::App.Core.Settings.IAppSettingsStore>()?.Load();
        var well = IPlatformApplication.Current?.Services.GetService<ActiveReportSession>()?.Well;
        var baseDirectory = directory ?? (well is not null
            ? ReportOutputPaths.ResolveForWell(well, settings?.DefaultOutputDirectory)
            : string.IsNullOrWhiteSpace(settings?.DefaultOutputDirectory)
                ? fallback
                : settings!.DefaultOutputDirectory!);
        Directory.CreateDirectory(baseDirectory);
        // A rooted name typed by the user is returned unchanged, even though the folder was just
        // created. A relative name such as report.pdf is joined onto that folder.
        return Path.IsPathRooted(name) ? name : Path.Combine(baseDirectory, name);
    }
}
