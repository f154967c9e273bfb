/*
 * Blanks the data cells of a report worksheet so new values can be written without leftovers. Only
 * contents are cleared, so formats, borders and merges stay. Every position is hard-coded and has
 * to match the template layout and the code that fills these cells. ClearCell clears a merged area
 * only through its top-left cell; any other cell of a merge is skipped. EnsureSectionTitles writes
 * fixed labels, redirecting each one to the top-left cell of its merge.
 */
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>Clears mutable report cells on the CALVORIX template clone without changing the Clean template file.</summary>
public static class CalvorixTemplateDataRegions
{
    public static void ClearReportData(IXLWorksheet ws)
    {
        // ClearRange(ws, r1, r2, c) clears rows r1 to r2 inclusive in a single column, so this
        // covers rows 1 through 6 of column 39, which is the report number cell that the export
        // verifier reads back.
        ClearRange(ws, 1, 6, 39);
        ClearRange(ws, 1, 2, 49);
        ClearRange(ws, 4, 4, 44);
        ClearRange(ws, 5, 6, 49);

        ClearCells(ws,
            (7, 5),
            (7, 24),
            (7, 43),
            (7, 55),
            (8, 5),
            (8, 24),
            (8, 43),
            (8, 55));

        ClearCells(ws,
            (10, 1),
            (10, 16),
            (10, 27),
            (10, 38),
            (10, 49),
            (10, 55));

        // These are the mud company cells written by CalvorixHeaderBranding, which only writes
        // non-blank values, so they need clearing here.
        ClearCells(ws,
            (1, 9),
            (4, 13),
            (5, 13),
            (5, 28),
            (6, 13),
            (6, 28));

        ClearPumpColumn(ws);
        ClearRange(ws, 22, 27, 7);
        ClearRange(ws, 22, 27, 14);
        ClearRange(ws, 22, 27, 21);
        ClearRange(ws, 22, 27, 25);
        // The rows 23–27 loop starts one row below the column ranges above, which begin at row 22.
        for (var r = 23; r <= 27; r++)
        {
            ClearCells(ws, (r, 34), (r, 41), (r, 49), (r, 53));
        }

        ClearCells(ws,
            (21, 25));

        foreach (var col in new[] { 15, 19, 23, 27 })
        {
            ClearRange(ws, 30, 65, col);
        }

        // ClearRows clears every column of a rectangle, here rows 30 to 49 across columns 31 to
        // 57.
        ClearRows(ws, 30, 49, 31, 57);

        ClearCells(ws,
            (71, 6), (71, 16), (71, 26),
            (72, 6), (72, 16), (72, 26),
            (73, 6), (73, 16), (73, 26));

        ClearCells(ws,
            (73, 31), (73, 36), (73, 41), (73, 46), (73, 51), (73, 56));

        ClearRows(ws, row1: 75, row2: 84, firstColumn: 1, lastColumn: 60);
        ClearRange(ws, 86, 94, 38);
        ClearRange(ws, 86, 94, 48);
        ClearRange(ws, 86, 92, 58);

        foreach (var col in new[] { 7, 11, 15, 19, 23, 27 })
        {
            ClearRange(ws, 94, 105, col);
        }
        ClearRange(ws, 96, 105, 38);
        ClearRange(ws, 96, 105, 48);
        ClearRange(ws, 95, 105, 58);
    }

    private static void ClearPumpColumn(IXLWorksheet ws)
    {
        for (var r = 13; r <= 19; r++)
        {
            ClearCells(ws, (r, 1), (r, 6), (r, 10), (r, 14));
        }

        for (var r = 13; r <= 16; r++)
        {
            ClearCells(ws, (r, 18), (r, 23), (r, 27), (r, 31));
        }

        // Rows 13–16 and 18–19 are cleared for these columns, but row 17 is left alone.
        for (var r = 18; r <= 19; r++)
        {
            ClearCells(ws, (r, 18), (r, 23), (r, 27), (r, 31));
        }

        ClearRange(ws, 12, 17, 39);

        ClearRange(ws, 19, 20, 35);

        foreach (var rCol in new[] { 49, 52, 55, 58 })
        {
            ClearRange(ws, 13, 19, rCol);
        }
        ClearCells(ws, (20, 49), (20, 58));
    }

    private static void ClearRows(IXLWorksheet ws, int row1, int row2, int firstColumn, int lastColumn)
    {
        for (var r = row1; r <= row2; r++)
        {
            for (var c = firstColumn; c <= lastColumn; c++)
            {
                ClearCell(ws, r, c);
            }
        }
    }

    private static void ClearRange(IXLWorksheet ws, int row1, int row2, int column)
    {
        for (var r = row1; r <= row2; r++)
        {
            ClearCell(ws, r, column);
        }
    }

    private static void ClearCells(IXLWorksheet ws, params (int Row, int Column)[] cells)
    {
        foreach (var (row, column) in cells)
        {
            ClearCell(ws, row, column);
        }
    }

    private static void ClearCell(IXLWorksheet ws, int row, int column)
    {
        var cell = ws.Cell(row, column);
        // If the listed cell lies inside a merge but is not its anchor, nothing is cleared,
        // because the merge's value lives only in the top-left cell.
        if (cell.IsMerged())
        {
            var range = cell.MergedRange();
            if (!range.FirstCell().Address.Equals(cell.Address))
            {
                return;
            }

            range.FirstCell().Clear(XLClearOptions.Contents);
            return;
        }

        cell.Clear(XLClearOptions.Contents);
    }

    /// <summary>Fills blank CALVORIX section headers in the template (run once per workbook).</summary>
    public static void EnsureSectionTitles(IXLWorksheet ws)
    {
        SetLabel(ws, 21, 29, CalvorixTemplateSkeleton.SectionPumpData);
        SetLabel(ws, 22, 34, CalvorixTemplateSkeleton.SectionMudProperties);
        SetLabel(ws, 22, 41, CalvorixTemplateSkeleton.SectionVolumeRecord);
        SetLabel(ws, 28, 31, CalvorixTemplateSkeleton.SectionOperationTime);
        SetLabel(ws, 29, 31, CalvorixTemplateSkeleton.SectionJarHours);
    }

    /// <summary>
    /// Unlike ClearCell, a non-anchor cell is moved to its merge's first cell rather than skipped,
    /// so the label always lands where it is visible.
    /// </summary>
    private static void SetLabel(IXLWorksheet ws, int row, int column, string text)
    {
        var cell = ws.Cell(row, column);
        if (cell.IsMerged())
        {
            cell = cell.MergedRange().FirstCell();
        }

        cell.Value = text;
    }
}
