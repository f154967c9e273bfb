/*
 * Writes a CALVORIX daily report PDF by rendering it into a temporary file in the target folder,
 * then passing that file to CalvorixExportFileIO.CommitTempFile and returning the path it gives
 * back. Small helpers build a unique preview path and turn a path into a file URI.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;

namespace VeldaNex.Core.Excel;

public static class CalvorixPdfExporter
{
    public static string CreatePreviewFilePath(string? directory = null)
    {
        var baseDirectory = string.IsNullOrWhiteSpace(directory)
            ? Path.GetTempPath()
            : directory;
        // The "N" Guid format gives 32 hex digits with no hyphens, so each call yields a distinct
        // file name.
        return Path.Combine(baseDirectory, $"SoldeVan-CALVORIX-Preview-{Guid.NewGuid():N}.pdf");
    }

    public static string ToFileUri(string pdfPath)
    {
        var fullPath = Path.GetFullPath(pdfPath);
        return new Uri(fullPath).AbsoluteUri;
    }

    public static string Export(
        DailyReport report,
        Well well,
        string pdfPath,
        Engineering.DisplayUnits? units = null)
    {
        units ??= Engineering.DisplayUnits.Current;
        var dir = Path.GetDirectoryName(pdfPath);
        // GetDirectoryName gives null or empty for a bare name such as "daily.pdf", so the current
        // directory is used instead.
        if (string.IsNullOrWhiteSpace(dir)) dir = ".";
        Directory.CreateDirectory(dir);

        // The temporary file sits beside the target so the commit stays in one folder, e.g.
        // "out/daily.pdf" becomes "out/.daily.<guid>.pdf".
        var tempPdfPath = Path.Combine(
            dir,
            $".{Path.GetFileNameWithoutExtension(pdfPath)}.{Guid.NewGuid():N}.pdf");
        try
        {
            ReportPdfExporter.ExportDailyReport(well, report, tempPdfPath, units);
            return CalvorixExportFileIO.CommitTempFile(tempPdfPath, pdfPath);
        }
        finally
        {
            // Runs whether rendering or committing threw or succeeded, so a leftover temporary
            // file is deleted either way.
            if (File.Exists(tempPdfPath)) CalvorixExportFileIO.TryDelete(tempPdfPath);
        }
    }

    [Obsolete("The CALVORIX PDF export no longer uses an Excel template. Use the overload without templatePath.")]
    public static string Export(
        DailyReport report,
        Well well,
        string? templatePath,
        string pdfPath,
        Engineering.DisplayUnits? units = null)
    {
        // templatePath is ignored and the other arguments are forwarded unchanged.
        return Export(report, well, pdfPath, units);
    }
}
