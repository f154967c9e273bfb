using App.Client.Maui.Ui;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Services;

/// <summary>Android (and similar SAF) folder paths cannot be used as real file system paths.</summary>
public static class ExportPathHelper
{
    /// <summary>
    /// Returns a path exporters can write to, or <c>null</c> to use the well/settings default.
    /// </summary>
    public static async Task<string?> ValidatePickedFolderAsync(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return null;

        var trimmed = path.Trim();
        // A usable path is returned trimmed.
        if (ReportOutputPaths.IsUsableDirectoryPath(trimmed))
            return trimmed;

        if (OperatingSystem.IsAndroid() && trimmed.StartsWith("content://", StringComparison.OrdinalIgnoreCase))
        {
            var fallback = ReportOutputPaths.DefaultOutputRoot;
            ReportOutputPaths.TryEnsureExists(fallback, out _);
            await ShellUi.AlertAsync(
                "Folder access limited",
                "Android could not map the selected folder to a file path. Exports will use:\n\n" + fallback,
                "OK");
            return fallback;
        }

        await ShellUi.AlertAsync(
            "Folder not usable",
            "The selected location cannot be used as an output folder on this device. Exports will use the default output folder instead.",
            "OK");

        // Android and Mac Catalyst get an explicit default root. Other platforms get null, and the
        // well or settings default applies.
        return OperatingSystem.IsAndroid() || OperatingSystem.IsMacCatalyst()
            ? ReportOutputPaths.DefaultOutputRoot
            : null;
    }
}
