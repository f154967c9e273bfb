/*
 * Checks a written workbook by reading the report number cell back and comparing it with
 * report.ReportNumber.ToString(). It throws InvalidOperationException if the file is missing, the
 * cell cannot be found or the values differ. The cell is read first through ClosedXML on the
 * report sheet. Only when that returns null does it fall back to opening the xlsx as a zip and
 * parsing the worksheet XML and the shared strings directly.
 */
using System.IO.Compression;
using System.Xml.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Confirms the CALVORIX Report Excel sheet contains data before PDF conversion.
/// </summary>
public static class CalvorixExportVerifier
{
    /// <summary>
    /// One-based column and row of the report number cell; the same pair builds the A1-style
    /// reference in the XML fallback.
    /// </summary>
    private const int SheetReportNoColumn = 39;
    private const int SheetReportNoRow = 1;

    public static void EnsureReportWritten(string outputPath, DailyReport report)
    {
        if (!File.Exists(outputPath))
        {
            throw new InvalidOperationException("Excel export file was not created.");
        }

        var expected = report.ReportNumber.ToString();
        // The fallback runs only on null. An empty cell returns "" from GetString, so it skips the
        // fallback and fails the comparison below instead.
        var actual = TryReadReportNoFromWorkbook(outputPath)
            ?? TryReadReportNoFromXlsxParts(outputPath);
        if (actual == null)
        {
            throw new InvalidOperationException(
                "Excel export is missing cell AM9 (Report #). The workbook may be corrupt or the wrong sheet was written.");
        }

        // Exact ordinal string comparison, so any difference in how the number is formatted in the
        // cell is treated as a mismatch.
        if (actual != expected)
        {
            throw new InvalidOperationException(
                "Excel export verification failed: the Report # in AM9 does not match the report.");
        }
    }

    private static string? TryReadReportNoFromWorkbook(string filePath)
    {
        try
        {
            using var wb = new XLWorkbook(filePath);
            var ws = CalvorixWorkbookSheets.FindReport(wb);
            return ws.Cell(SheetReportNoRow, SheetReportNoColumn).GetString().Trim();
        }
        catch (ArgumentOutOfRangeException ex) when (ex.ParamName == "sheetName")
        {
            return null;
        }
    }

    /// <summary>Fallback: read the Report # cell from sheet XML + inline/shared strings.</summary>
    private static string? TryReadReportNoFromXlsxParts(string xlsxPath)
    {
        try
        {
            using var archive = ZipFile.OpenRead(xlsxPath);
            // Prefers sheet1.xml and otherwise takes the first XML entry under xl/worksheets/, in
            // archive order.
            var sheetEntry = archive.GetEntry("xl/worksheets/sheet1.xml")
                ?? archive.Entries.FirstOrDefault(static e => e.FullName.StartsWith("xl/worksheets/", StringComparison.OrdinalIgnoreCase)
                    && e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
            if (sheetEntry == null)
            {
                return null;
            }

            using var sheetStream = sheetEntry.Open();
            var sheetDoc = XDocument.Load(sheetStream);
            XNamespace ns = sheetDoc.Root?.Name.Namespace ?? XNamespace.None;
            // Builds the A1 reference to match the cell's r attribute, so column 39 and row 1 give
            // "AM1".
            var targetRef = $"{XLHelper.GetColumnLetterFromNumber(SheetReportNoColumn)}{SheetReportNoRow}";
            var cell = sheetDoc.Descendants(ns + "c")
                .FirstOrDefault(c => (string?)c.Attribute("r") == targetRef);
            if (cell == null)
            {
                return null;
            }

            var cellType = (string?)cell.Attribute("t");
            var value = (string?)cell.Element(ns + "v");
            // A cell with no value element may hold an inline string, whose text is returned
            // untrimmed.
            if (string.IsNullOrWhiteSpace(value))
            {
                var inline = cell.Element(ns + "is");
                return inline?.Element(ns + "t")?.Value;
            }

            // For shared-string cells, v holds an index into sharedStrings.xml. If it does not
            // resolve to text, the raw index string is returned instead.
            if (cellType == "s" && int.TryParse(value, out var sharedIndex))
            {
                var resolved = ResolveSharedString(archive, sharedIndex);
                if (!string.IsNullOrWhiteSpace(resolved))
                {
                    return resolved.Trim();
                }
            }

            return value.Trim();
        }
        catch
        {
            return null;
        }
    }

    private static string? ResolveSharedString(ZipArchive archive, int index)
    {
        var sharedEntry = archive.GetEntry("xl/sharedStrings.xml");
        if (sharedEntry == null)
        {
            return null;
        }

        using var stream = sharedEntry.Open();
        var sharedDoc = XDocument.Load(stream);
        XNamespace ns = sharedDoc.Root?.Name.Namespace ?? XNamespace.None;
        // An index out of range gives null, and the chain then returns "". A plain si returns its
        // direct t, while a rich-text si has no direct t, so the text of all its run t elements is
        // joined.
        var si = sharedDoc.Descendants(ns + "si").ElementAtOrDefault(index);
        var text = si?.Element(ns + "t")?.Value;
        return text ?? string.Concat(si?.Descendants(ns + "t").Select(static t => t.Value) ?? Array.Empty<string>());
    }
}
