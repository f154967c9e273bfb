using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>Locates the active CALVORIX worksheet and removes scratch sheets from saved workbooks.</summary>
public static class CalvorixWorkbookSheets
{
    public const string ReportSheetName = "Report";

    /// <summary>Legacy template worksheet name. Keep as fallback when reading old files.</summary>
    public const string TemplateReportSheetName = "Sheet2";

    public static readonly string[] ReportSheetCandidates =
    {
        ReportSheetName,
        TemplateReportSheetName,
    };

    /// <summary>Finds the printable daily report sheet (template may use "Sheet2" or "Report").</summary>
    public static IXLWorksheet? FindReport(XLWorkbook wb)
    {
        foreach (var name in ReportSheetCandidates)
        {
            // Candidate order sets priority: Report wins over Sheet2 when both exist.
            var sheet = wb.Worksheets.FirstOrDefault(ws => ws.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (sheet is not null)
                return sheet;
        }

        // With neither name present, the first worksheet is taken, so the result is null only if
        // that call returns null.
        return wb.Worksheet(1);
    }

    /// <summary>Removes empty scratch sheets and makes the report the first, active tab.</summary>
    public static void PrepareForExport(XLWorkbook wb, IXLWorksheet report)
    {
        // The list is materialised first because deleting while enumerating Worksheets would
        // change the collection.
        foreach (var ws in wb.Worksheets.Where(c => c != report && IsDisposableScratchSheet(c)).ToList())
            ws.Delete();

        // A rename is skipped when another sheet already holds the name, since worksheet names
        // must be unique regardless of case.
        if (!report.Name.Equals(ReportSheetName, StringComparison.Ordinal)
            && !wb.Worksheets.Any(ws => ws != report && ws.Name.Equals(ReportSheetName, StringComparison.OrdinalIgnoreCase)))
        {
            report.Name = ReportSheetName;
        }

        report.Position = 1;
        foreach (var ws in wb.Worksheets)
        {
            // Only one tab may be selected and active, otherwise grouped sheets could open in
            // Excel.
            ws.TabSelected = ws == report;
            ws.TabActive = ws == report;
        }
    }

    private static bool IsDisposableScratchSheet(IXLWorksheet sheet) =>
        !sheet.CellsUsed(XLCellsUsedOptions.Contents).Any() && !sheet.Pictures.Any();
}
