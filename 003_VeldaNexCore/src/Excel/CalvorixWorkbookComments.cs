using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace VeldaNex.Core.Excel;

/// <summary>CALVORIX helpers for cell notes/comments, hyperlinks and printed report numbers.</summary>
internal static class CalvorixWorkbookComments
{
    /// <summary>Removes every cell note from the sheet before it is saved.</summary>
    public static void StripNotesAndComments(IXLWorksheet sheet)
    {
        foreach (var cell in sheet.CellsUsed(XLCellsUsedOptions.Comments).Where(c => c.HasComment).ToList())
            cell.Clear(XLClearOptions.Comments);
    }

    /// <summary>Removes the comment, threaded-comment and legacy note-drawing parts that remain in a saved workbook.</summary>
    public static void StripNotesAndComments(string path)
    {
        using var document = SpreadsheetDocument.Open(path, true);
        foreach (var sheetPart in document.WorkbookPart?.WorksheetParts ?? [])
        {
            if (sheetPart.WorksheetCommentsPart is { } comments) sheetPart.DeletePart(comments);
            sheetPart.DeleteParts(sheetPart.WorksheetThreadedCommentsParts.ToList());
            foreach (var legacy in sheetPart.Worksheet.Elements<LegacyDrawing>().ToList())
            {
                if (legacy.Id?.Value is { } id && sheetPart.GetPartById(id) is { } vml) sheetPart.DeletePart(vml);
                legacy.Remove();
            }
            sheetPart.Worksheet.Save();
        }
    }
}

internal static class CalvorixWorkbookHelpers
{
    /// <summary>
    /// An imported report is read by value: hyperlinks are dropped and their cells keep the shown text,
    /// so a link target never stands in for a cell value.
    /// </summary>
    public static void ApplyHyperlinkPreservationRules(XLWorkbook workbook)
    {
        foreach (var sheet in workbook.Worksheets)
            foreach (var link in sheet.Hyperlinks.ToList())
                sheet.Hyperlinks.Delete(link.Cell.Address);
    }
}

internal static class CalvorixReportNumbers
{
    /// <summary>Bit depth in (ft) as printed on the report, blank when unknown.</summary>
    public static string? FormatBitDepth(VeldaNex.Core.Entities.BitRecord bit) => bit.DepthInFt is { } d ? NumberDisplay.Format(d, 1) : null;

    /// <summary>Bit depth out (ft) as printed on the report, blank when the bit is still in the hole.</summary>
    public static string? FormatBitDepthOut(VeldaNex.Core.Entities.BitRecord bit) => bit.DepthOutFt is { } d ? NumberDisplay.Format(d, 1) : null;
}
