/*
 * Finds the workbook template for export and builds the names and paths of exported workbooks and
 * PDFs. ResolveTemplate tries the bundled template first. It then tries the user folder's
 * preferred file, then any matching file there that is not itself an earlier export. If none is
 * found it returns the bundled path anyway. BuildOutputFileName is the single source of the export
 * name: the PDF name and both path builders derive from it, so a change to its format carries
 * through all four. DeletePriorExports finds earlier exports of a well by export prefix, well name
 * and separator.
 */
using VeldaNex.Core.Services;

#nullable enable
using VeldaNex.Core.Entities;
namespace VeldaNex.Core.Excel;

/// <summary>
/// Resolves CALVORIX export templates (bundled default or user override).
/// </summary>
public static class CalvorixTemplatePaths
{
    /// <summary>Optional user override folder.</summary>
    public static string DefaultUserTemplateFolder =>
        Path.Combine(AppStoragePaths.UserRoot, Resources.JsonPropertyNames.TemplateFolderName());

    /// <summary>Template shipped next to the application (any bundled subfolder).</summary>
    public static string BundledTemplatePath =>
        AppBundlePaths.FindFile(Resources.JsonPropertyNames.BundledTemplateFileName())
        ?? Path.Combine(AppContext.BaseDirectory, Resources.JsonPropertyNames.TemplateFolderName(), Resources.JsonPropertyNames.CalvorixTemplateFileName());
    /// <summary>Bundled template next to the app, else the user template folder.</summary>
    public static string? ResolveTemplate()
    {
        // The property is read once so the existence check and the final fallback use the same
        // path, whether it came from the bundle search or the base-directory default.
        var bundled = BundledTemplatePath;
        if (File.Exists(bundled))
            return bundled;

        // The user folder is consulted only when no bundled template exists on disk.
        var folder = DefaultUserTemplateFolder;
        if (Directory.Exists(folder))
        {
            var preferred = Path.Combine(folder, Resources.JsonPropertyNames.CalvorixTemplateFileName());
            if (File.Exists(preferred))
                return preferred;

            // Files whose names start with either export prefix are excluded, so an earlier export
            // saved in this folder is not mistaken for a template. Directory.GetFiles does not
            // guarantee an order, so with several candidates the one chosen can vary.
            var any = Directory.GetFiles(folder, Resources.JsonPropertyNames.TemplateSearchPattern(), SearchOption.TopDirectoryOnly)
                .FirstOrDefault(path => !Path.GetFileName(path).StartsWith(Resources.JsonPropertyNames.CalvorixExportPrefix(), StringComparison.OrdinalIgnoreCase) &&
                    !Path.GetFileName(path).StartsWith(Resources.JsonPropertyNames.ReportExportPrefix(), StringComparison.OrdinalIgnoreCase));
            if (any != null)
                return any;
        }

        // Every path through this method returns a string, but this one may name a file that does
        // not exist, so callers must check before opening it.
        return bundled;
    }

    /// <summary>{prefix}+{Well Name}+{date}+Rpt{n}.xlsm</summary>
    public static string BuildOutputFileName(Well well, DailyReport report)
    {
        // The parts are concatenated as they stand: the well name goes in unchanged, and the date
        // text depends on the format resource. For report number 7, the name ends with the
        // report-number separator, then 7, then the extension.
        return GetPrefix(well)
            + Resources.JsonPropertyNames.NameSeparator()
            + well.Name
            + Resources.JsonPropertyNames.NameSeparator()
            + report.ReportDate.ToString(Resources.JsonPropertyNames.ReportDateFormat())
            + Resources.JsonPropertyNames.ReportNumberSeparator()
            + report.ReportNumber
            + Resources.JsonPropertyNames.XlsmExtension();
    }

    /// <summary>
    /// The prefix follows the well's report kind, so two wells of different kinds get differently
    /// prefixed exports.
    /// </summary>
    private static string GetPrefix(Well well) =>
        WellReportKind.IsCalvorix(well.ReportKind)
            ? Resources.JsonPropertyNames.CalvorixPrefix()
            : Resources.JsonPropertyNames.ReportPrefix();

    /// <summary>Same name as the workbook export, with a .pdf extension.</summary>
    public static string BuildPdfOutputFileName(Well well, DailyReport report) =>
        Path.ChangeExtension(BuildOutputFileName(well, report), Resources.JsonPropertyNames.PdfExtension());

    /// <summary>
    /// Joins the directory with the workbook name; the directory is neither checked nor created
    /// here.
    /// </summary>
    public static string BuildOutputPath(string outputDirectory, Well well, DailyReport report) =>
        Path.Combine(outputDirectory, BuildOutputFileName(well, report));

    public static string BuildPdfOutputPath(string outputDirectory, Well well, DailyReport report) =>
        Path.Combine(outputDirectory, BuildPdfOutputFileName(well, report));

    /// <summary>Removes prior workbook exports for the well, and optionally prior PDFs.</summary>
    public static void DeletePriorExports(string outputDirectory, Well well, bool includePdf = false)
    {
        // A blank or missing directory has nothing to delete, so the method returns before
        // EnumerateFiles could throw.
        if (string.IsNullOrWhiteSpace(outputDirectory) || !Directory.Exists(outputDirectory))
            return;

        // The trailing separator keeps wells whose names share a start apart: for well "A1" the
        // prefix ends "A1" plus separator, which an export of "A10" does not start with.
        string[] prefixes = [
            $"{Resources.JsonPropertyNames.CalvorixExportPrefix()}{well.Name}{Resources.JsonPropertyNames.NameSeparator()}",
            $"{Resources.JsonPropertyNames.ReportExportPrefix()}{well.Name}{Resources.JsonPropertyNames.NameSeparator()}",
        ];

        // Without includePdf only the workbook patterns are searched, so earlier PDFs stay on
        // disk.
        var patterns = includePdf
            ? new[] { Resources.JsonPropertyNames.CalvorixExportXlsmPattern(), Resources.JsonPropertyNames.CalvorixExportPdfPattern(), Resources.JsonPropertyNames.ReportExportXlsmPattern(), Resources.JsonPropertyNames.ReportExportPdfPattern() }
            : new[] { Resources.JsonPropertyNames.CalvorixExportXlsmPattern(), Resources.JsonPropertyNames.ReportExportXlsmPattern() };

        foreach (var pattern in patterns)
        {
            // The glob pattern narrows the directory listing first, and the prefix test below then
            // keeps only this well's files.
            foreach (var file in Directory.EnumerateFiles(outputDirectory, pattern))
            {
                var fileName = Path.GetFileName(file);
                // Matching ignores case, so wells whose names differ only by case delete each
                // other's exports.
                if (prefixes.Any(prefix => fileName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                    CalvorixExportFileIO.TryDelete(file);
            }
        }
    }
}
