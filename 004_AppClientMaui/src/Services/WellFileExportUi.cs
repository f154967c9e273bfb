/*
 * Picks localized save-prompt texts depending on whether one report or the whole well is being
 * saved, and delegates the dialog to FileExportHelper. After saving, it builds a confirmation from
 * localized format strings with the file name and report count.
 */
using App.Client.Maui.Localization;
using App.Client.Maui.Ui;

namespace App.Client.Maui.Services;

/// <summary>Desktop-style save prompt before writing PDF/HTML/CSV/etc. on MAUI.</summary>
internal static class WellFileExportUi
{
    public static Task<string?> PromptAsync(
        ILocalizationService loc,
        string defaultFileName,
        string? directory = null,
        bool onlyChosenReport = false) =>
        FileExportHelper.PromptSavePathAsync(
            defaultFileName,
            loc.Get(onlyChosenReport ? "Menu_ExportOneReport" : "Menu_ExportWell"),
            loc.Get(onlyChosenReport ? "Export_OneReportPrompt" : "Hub_WellFilePrompt"),
            directory);

    public static Task AnnounceSavedAsync(
        ILocalizationService loc,
        string path,
        int reportCount,
        bool onlyChosenReport = false)
    {
        // Only a count of exactly 1 uses the singular text. Any other count, including 0, fills
        // the plural format's {0}.
        var reportLabel = reportCount == 1
            ? loc.Get("Export_WellSavedOne")
            : string.Format(loc.Get("Export_WellSavedMany"), reportCount);

        var body = string.Format(
            loc.Get("Export_WellSavedBody"),
            Path.GetFileName(path),
            reportLabel);

        if (onlyChosenReport)
        {
            // The extra note is appended after a blank line, only when a single chosen report was
            // exported.
            body += "\n\n" + loc.Get("Export_WellSavedOnlyChosen");
        }

        return ShellUi.AlertAsync(loc.Get("Export_WellSavedTitle"), body, "OK");
    }
}
