/*
 * Drives report and well exports from the well browser, where a picker chooses between the whole
 * well as a .MUD2 exchange file and one report as Excel, PDF or .MUD2. FromWellListAsync lists the
 * well's reports and asks which export to make. It then either loads every full report or narrows
 * to one through PickReportAsync. Exchange files go through ExportWellFileAsync, which prompts for
 * a save path and hands the reports to the exchange service. Excel and PDF go through
 * ExportClientReportAsync, which runs the readiness confirmation and then writes into the well's
 * output folder without a prompt. Failures are shown as alerts carrying the result's error text.
 */
using App.Client.Maui.Localization;
using App.Client.Maui.Ui;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Licensing;
using App.Core.Settings;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Services;

/// <summary>
/// Report/well exports for the MAUI client: the PDF document and the CALVORIX xlsx
/// stamper, gated by the CalvorixExportReadiness checks, plus the .MUD2
/// well-exchange container.
/// </summary>
internal static class WellReportExport
{
    /// <summary>Mud & Water submenu from the well browser; one report → straight to save.</summary>
    public static async Task FromWellListAsync(
        ILocalizationService loc, OverlayPickerService picker, IReportRepository reports,
        IWellExchangeService exchange, IReportExportService export, IAppSettingsStore settings, Well well)
    {
        var listed = await reports.ListByWellAsync(well.Id);
        // A well with no reports stops here, before any choice is offered; this listing is reused
        // later to label and look up a single report.
        if (listed.Count == 0)
        {
            await ShellUi.AlertAsync(loc.Get("Menu_ExportWell"), loc.Get("Export_WellNeedReports"), "OK");
            return;
        }

        var whole = loc.Get("WellMgr_WholeWell");
        var excel = loc.Get("WellMgr_OneExcel");
        var pdf = loc.Get("WellMgr_OnePdf");
        var file = loc.Get("WellMgr_OneFile");
        // The picker returns the chosen label itself, so the branches below tell options apart by
        // comparing against these localized strings; null means the picker was dismissed.
        var choice = await picker.PickOptionAsync(loc.Get("WellMgr_ChoiceTitle"), [whole, excel, pdf, file], loc.Get("WellMgr_ChoiceHint"));
        if (choice is null)
            return;

        if (choice == whole)
        {
            // The whole-well path loads full DailyReport objects, which ExportWellFileAsync takes,
            // rather than the summary list items.
            var all = await reports.ListFullByWellAsync(well.Id);
            await ExportWellFileAsync(loc, exchange, settings, well, all, onlyChosenReport: false);
            return;
        }

        // All three single-report options need one report, so it is picked once before branching;
        // any choice that is neither Excel nor PDF falls through to the .MUD2 export.
        var report = await PickReportAsync(loc, picker, reports, well.Name, listed);
        if (report is null)
            return;

        if (choice == excel)
            await ExportExcelAsync(loc, export, settings, well, report);
        else if (choice == pdf)
            await ExportPdfAsync(loc, export, settings, well, report);
        else
            await ExportOneReportFileAsync(loc, exchange, settings, well, report);
    }

    /// <summary>Excel export of one report, gated by the CALVORIX readiness checks.</summary>
    public static Task ExportExcelAsync(
        ILocalizationService loc, IReportExportService export, IAppSettingsStore settings, Well well, DailyReport report)
        => ExportClientReportAsync(loc, settings, well, report, excel: true, export);

    public static Task ExportPdfAsync(
        ILocalizationService loc, IReportExportService export, IAppSettingsStore settings, Well well, DailyReport report)
        => ExportClientReportAsync(loc, settings, well, report, excel: false, export);

    /// <summary>One report as a .MUD2 exchange file — a file another device can import.</summary>
    public static Task ExportOneReportFileAsync(
        ILocalizationService loc, IWellExchangeService exchange, IAppSettingsStore settings, Well well, DailyReport report)
        => ExportWellFileAsync(loc, exchange, settings, well, [report], onlyChosenReport: true);

    // ── shared flows ────────────────────────────────────────────────────────────

    private static async Task<DailyReport?> PickReportAsync(
        ILocalizationService loc, OverlayPickerService picker, IReportRepository reports,
        string wellName, IReadOnlyList<ReportListItem> listed)
    {
        // With exactly one report no picker is shown and that report is loaded directly.
        if (listed.Count == 1)
            return await reports.GetAsync(listed[0].Id);

        var labels = listed.Select(r => $"{r.ReportDepthLine}   {r.DateTimeLine}").ToList();
        var pick = await picker.PickOptionAsync(loc.Get("WellMgr_PickReport"), labels, wellName);
        if (pick is null)
            return null;
        // The picked label is mapped back to its list position; IndexOf returns the first match,
        // so reports with identical depth and date lines resolve to the earlier one.
        var i = labels.IndexOf(pick);
        return i < 0 ? null : await reports.GetAsync(listed[i].Id);
    }

    private static async Task ExportWellFileAsync(
        ILocalizationService loc, IWellExchangeService exchange, IAppSettingsStore settings,
        Well well, IReadOnlyList<DailyReport> reports, bool onlyChosenReport)
    {
        // This guard also covers direct callers passing an empty list, since reports[0] is read
        // below to build the file name.
        if (reports.Count == 0)
        {
            await ShellUi.AlertAsync(loc.Get("Menu_ExportWell"), loc.Get("Export_WellNeedReports"), "OK");
            return;
        }

        // For example, operator "North", well "A-7" and report 3 give "North A-7 report 3"; Trim
        // drops the leading space when Operator is empty.
        var preferred = onlyChosenReport
            ? $"{well.Operator} {well.Name} report {reports[0].ReportNumber}".Trim()
            : $"{well.Operator} {well.Name}".Trim();
        var startDir = ReportOutputPaths.ResolveForWell(well, settings.Load().DefaultOutputDirectory);
        // SafeFileName cleans the name before .MUD2 is appended; a null path means the save prompt
        // was cancelled.
        var path = await WellFileExportUi.PromptAsync(loc, SafeFileName(preferred) + ".MUD2", startDir, onlyChosenReport);
        if (path is null)
            return;

        var result = await exchange.ExportAsync(well, reports, path);
        if (!result.Success)
        {
            await ShellUi.AlertAsync(loc.Get("Menu_ExportWell"), result.Error ?? "Export failed.", "OK");
            return;
        }

        // Success is announced with the number of reports written, and then the file is revealed
        // in its folder.
        await WellFileExportUi.AnnounceSavedAsync(loc, path, reports.Count, onlyChosenReport);
        ReportOutputPaths.RevealFile(path);
    }

    private static async Task ExportClientReportAsync(
        ILocalizationService loc, IAppSettingsStore settings, Well well, DailyReport report,
        bool excel, IReportExportService export)
    {
        // Nothing is written unless the readiness check confirms; a declined check returns without
        // any alert.
        if (!await CalvorixExportReadiness.ConfirmExportAsync(well, report))
            return;

        // No save prompt here: the well's folder is created if needed and the file name is built
        // from the well and report.
        var dir = ReportOutputPaths.ResolveForWell(well, settings.Load().DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(dir);
        var path = excel ? CalvorixTemplatePaths.BuildOutputPath(dir, well, report)
                         : CalvorixTemplatePaths.BuildPdfOutputPath(dir, well, report);

        var result = excel ? await export.ExportCalvorixExcelAsync(report, well, path)
                           : await export.ExportPdfAsync(report, well, path);
        // A success result without a file path counts as a failure, so the message and open call
        // below always have a file name.
        if (!result.Success || result.FilePath is null)
        {
            await ShellUi.AlertAsync(
                excel ? loc.Get("Export_ReportExcelTitle") : loc.Get("Export_ReportPdfTitle"),
                result.Error ?? "Export failed.", "OK");
            return;
        }

        await ShellUi.AlertAsync(
            excel ? loc.Get("Export_ReportExcelTitle") : loc.Get("Export_ReportPdfTitle"),
            string.Format(excel ? loc.Get("Export_ReportExcelBody") : loc.Get("Export_ReportPdfBody"),
                Path.GetFileName(result.FilePath)),
            "OK");
        // The written file is opened only after the confirmation alert has been awaited.
        ReportOutputPaths.OpenFile(result.FilePath);
    }

    /// <summary>
    /// Replaces each character the platform forbids in file names with an underscore, then trims; a
    /// name left empty or all whitespace becomes "Well", as happens for the two blank-field strings
    /// built above.
    /// </summary>
    public static string SafeFileName(string name)
    {
        foreach (var c in Path.GetInvalidFileNameChars())
            name = name.Replace(c, '_');
        return string.IsNullOrWhiteSpace(name) ? "Well" : name.Trim();
    }
}
