using System.Text.RegularExpressions;
using VeldaNex.Core.Entities;
namespace VeldaNex.Core.Excel;
/// <summary>Template locations and export file names (Daily_Rig9_2026-06-08_report_18.xlsx).</summary>
public static class CalvorixTemplatePaths
{
    /// <summary>Per-user template folder (see <see cref="AppStoragePaths.UserRoot"/>).</summary>
    public static string DefaultUserTemplateFolder =>
        Path.Combine(AppStoragePaths.UserRoot, "LORVAREL_CALVORIX_Template");

    /// <summary>Factory copy shipped with the app (LORVAREL_CALVORIX_Template folder next to the exe).</summary>
    public static string BundledTemplatePath =>
        AppBundlePaths.FindFile("LORVAREL_CALVORIX_Template.xlsm")
        ?? Path.Combine(AppContext.BaseDirectory, "LORVAREL_CALVORIX_Template", "LORVAREL_CALVORIX_Template.xlsm");

    /// <summary>Pick bundled .xlsm first, then a user-provided .xlsm if the bundled file is unavailable.</summary>
    public static string ResolveTemplate()
    {
        var bundled = BundledTemplatePath;
        if (File.Exists(bundled))
            return bundled;

        // The user folder is only consulted when the bundled template is missing, so a user copy
        // never overrides the shipped one.
        var folder = DefaultUserTemplateFolder;
        if (Directory.Exists(folder))
        {
            var preferred = Path.Combine(folder, "LORVAREL_CALVORIX_Template.xlsm");
            if (File.Exists(preferred))
                return preferred;

            // Skips earlier exports saved into the same folder, since their Daily_ and CALVORIX_
            // prefixes would otherwise be picked as the template.
            var firstXlsm = Directory.GetFiles(folder, "*.xlsm", SearchOption.TopDirectoryOnly)
                .FirstOrDefault(f => !Path.GetFileName(f).StartsWith("Daily_", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(f).StartsWith("CALVORIX_", StringComparison.OrdinalIgnoreCase));
            if (firstXlsm is not null)
                return firstXlsm;
        }

        // With nothing found, the bundled path is still returned even though the file does not
        // exist, so callers see the missing-file error there.
        return bundled;
    }

    public static string BuildOutputFileName(Well well, DailyReport report)
    {
        // The prefix must stay Daily or CALVORIX to match the patterns and tokens in
        // DeletePriorExports.
        var kindPrefix = WellReportKind.IsCalvorix(well.ReportKind) ? "CALVORIX" : "Daily";
        // Example: well Rig9, date 2026-06-08, number 18 gives
        // Daily_Rig9_2026-06-08_report_18.xlsx.
        return $"{kindPrefix}_{well.Name}_{report.ReportDate:yyyy-MM-dd}_report_{report.ReportNumber}.xlsx";
    }
    public static string BuildPdfOutputFileName(Well well, DailyReport report) =>
        Path.ChangeExtension(BuildOutputFileName(well, report), ".pdf");

    public static string BuildOutputPath(string outputDirectory, Well well, DailyReport report) =>
        Path.Combine(outputDirectory, BuildOutputFileName(well, report));

    public static string BuildPdfOutputPath(string outputDirectory, Well well, DailyReport report) =>
        Path.Combine(outputDirectory, BuildPdfOutputFileName(well, report));

    /// <summary>
    /// Remove earlier Daily_ and CALVORIX_ exports for this job.
    /// </summary>
    public static void DeletePriorExports(string? outputDirectory, Well well, bool includePdf = false)
    {
        // A blank or missing directory means there is nothing to delete, so this returns quietly
        // rather than throwing.
        if (string.IsNullOrWhiteSpace(outputDirectory) || !Directory.Exists(outputDirectory))
        {
            return;
        }

        var tokens = new[] { $"Daily_{well.Name}_", $"CALVORIX_{well.Name}_" };
        var patterns = includePdf
            ? new[] { "Daily_*_report_*.xlsx", "Daily_*_report_*.pdf", "CALVORIX_*_report_*.xlsx", "CALVORIX_*_report_*.pdf" }
            : new[] { "Daily_*_report_*.xlsx", "CALVORIX_*_report_*.xlsx" };

        foreach (var pattern in patterns)
        {
            foreach (var path in Directory.EnumerateFiles(outputDirectory, pattern))
            {
                var name = Path.GetFileName(path);
                // The wildcard matches every well, so the name prefix filter keeps other wells'
                // exports. The date must follow the prefix directly, so a well whose name begins
                // with this one's name plus an underscore does not match.
                if (!tokens.Any(t => name.StartsWith(t, StringComparison.OrdinalIgnoreCase)
                    && Regex.IsMatch(name.Substring(t.Length), @"^\d{4}-\d{2}-\d{2}_report_")))
                    continue;

                CalvorixExportFileIO.TryDelete(path);
            }
        }
    }
}
