using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>Export daily report to PDF by filling the rig CALVORIX template sheet then converting it.</summary>
public static class CalvorixPdfExporter
{
    /// <summary>Creates a unique PDF path for preview without deleting a previous preview still open in the viewer.</summary>
    public static string CreatePreviewFilePath(string? directory = null)
    {
        // A unique file name lets a new preview be written while an earlier preview is still open.
        var folder = string.IsNullOrWhiteSpace(directory)
            ? Path.GetTempPath()
            : directory;
        return Path.Combine(folder, $"calvorix_preview_{Guid.NewGuid():N}.pdf");
    }

    /// <summary>Returns the absolute file URI for a PDF path.</summary>
    public static string ToFileUri(string pdfPath) => new Uri(Path.GetFullPath(pdfPath)).AbsoluteUri;

    public static string Export(
        DailyReport report,
        Well well,
        string templatePath,
        string pdfPath,
        DisplayUnits? units = null)
    {
        units ??= DisplayUnits.Current;
        if (!File.Exists(templatePath))
        {
            throw new FileNotFoundException("CALVORIX Excel template was not found.", templatePath);
        }

        // Work happens in unique temp files, so a failed step never leaves a partial PDF at the
        // destination path.
        var tempXlsx = Path.Combine(Path.GetTempPath(), $"calvorix_export_{Guid.NewGuid():N}.xlsx");
        var tempPdf = Path.Combine(Path.GetTempPath(), $"calvorix_export_{Guid.NewGuid():N}.pdf");
        try
        {
            CalvorixTemplateExporter.Export(report, well, templatePath, tempXlsx, units);
            // Verification runs before conversion so that a workbook without the correct report
            // number never becomes a PDF.
            CalvorixExportVerifier.EnsureReportWritten(tempXlsx, report);
            CalvorixExcelToPdfConverter.Convert(tempXlsx, tempPdf, null);
            // The temp PDF is committed last, and the path returned by the commit helper is what
            // callers receive.
            return CalvorixExportFileIO.CommitTempFile(tempPdf, pdfPath);
        }
        finally
        {
            CalvorixExportFileIO.TryDelete(tempXlsx);
            // After a successful commit the temp PDF may already be gone, so it is deleted only if
            // it still exists.
            if (File.Exists(tempPdf))
            {
                CalvorixExportFileIO.TryDelete(tempPdf);
            }
        }
    }
}
