/*
 * Turns a user-picked folder into an export directory. A trimmed path is used when it is usable.
 * On Android, a path under the shared Documents folder is redirected to the default output root,
 * and the user is told so. Any other unusable path raises an alert and falls back to the default
 * root on Android and Mac Catalyst, or to null elsewhere.
 */
namespace App.Client.Maui.Services;

/// <summary>
/// Validates directories chosen by the user before exports run.
/// </summary>
public static class ExportPathHelper
{
    public static async Task<string?> ValidatePickedFolderAsync(string? path)
    {
        // A null, empty or whitespace-only path is treated as no choice and produces no alert.
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        var candidate = path.Trim();
        if (VeldaNex.Core.Services.ReportOutputPaths.IsUsableDirectoryPath(candidate))
        {
            return candidate;
        }

        if (OperatingSystem.IsAndroid() && candidate.StartsWith("/storage/emulated/0/Documents", StringComparison.OrdinalIgnoreCase))
        {
            // The default root is created if possible before the user is pointed to it. The out
            // value is discarded.
            VeldaNex.Core.Services.ReportOutputPaths.TryEnsureExists(VeldaNex.Core.Services.ReportOutputPaths.DefaultOutputRoot, out _);
            await global::App.Bootstrap.ShellDialogs.ShowAlert(
                global::Resources.StringTable.LookupString6742(),
                global::Resources.StringTable.LookupString6743() + VeldaNex.Core.Services.ReportOutputPaths.DefaultOutputRoot,
                global::Resources.StringTable.uu());
            return VeldaNex.Core.Services.ReportOutputPaths.DefaultOutputRoot;
        }

        await global::App.Bootstrap.ShellDialogs.ShowAlert(
            global::Resources.StringTable.LookupString6744(),
            global::Resources.StringTable.LookupString6745(),
            global::Resources.StringTable.uu());
        return OperatingSystem.IsAndroid() || OperatingSystem.IsMacCatalyst() ? VeldaNex.Core.Services.ReportOutputPaths.DefaultOutputRoot : null;
    }
}
