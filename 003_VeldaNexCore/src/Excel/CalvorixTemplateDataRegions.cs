/*
 * Blanks the data-entry cells of a CALVORIX report worksheet and restores a few section headings,
 * addressing every cell by fixed row and column numbers. ClearReportData walks single cells,
 * one-column runs and rectangles, and each of them goes through ClearCell. ClearCell writes only
 * to the top-left cell of a merged block, so a block is cleared once and its other cells are
 * skipped. Only contents are cleared, so template formatting stays. EnsureSectionTitles follows
 * the same merged-cell rule when writing its labels.
 */
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

public static class CalvorixTemplateDataRegions
{
    /// <summary>Clears sheets 1–4 report-entry cells before <see cref="CalvorixTemplateExporter"/> writes data.</summary>
    public static void ClearReportData(IXLWorksheet ws)
    {
        // The four-argument ClearRange covers one column, inclusive: here rows 1–6 of column 39.
        ClearRange(ws, 1, 6, 39);
        ClearRange(ws, 1, 2, 49);
        ClearRange(ws, 4, 4, 44);
        ClearRange(ws, 5, 6, 49);
        // Tuples are (row, col) pairs; despite the name, any contents are cleared, not just
        // formulas.
        ClearFormulaResults(
            ws,
            (7, 5), (7, 24), (7, 43), (7, 55),
            (8, 5), (8, 24), (8, 43), (8, 55));
        ClearFormulaResults(
            ws,
            (10, 1), (10, 16), (10, 27), (10, 38), (10, 49), (10, 55));
        ClearFormulaResults(
            ws,
            (1, 9), (4, 13), (5, 13), (5, 28), (6, 13), (6, 28));
        // The one-argument overload clears the fixed table block in rows 12–20.
        ClearFormulaResults(ws);

        ClearRange(ws, 22, 27, 7);
        ClearRange(ws, 22, 27, 14);
        ClearRange(ws, 22, 27, 21);
        ClearRange(ws, 22, 27, 25);
        // The loop variable is passed as the row, so this clears rows 23–27 at columns 34, 41, 49
        // and 53, which is 20 cells.
        for (var col = 23; col <= 27; col++)
        {
            ClearFormulaResults(
                ws,
                (col, 34), (col, 41), (col, 49), (col, 53));
        }

        ClearFormulaResults(ws, (21, 25));
        ClearRange(ws, 30, 65, 15);
        ClearRange(ws, 30, 65, 19);
        ClearRange(ws, 30, 65, 23);
        ClearRange(ws, 30, 65, 27);
        // The five-argument form clears a rectangle: rows 30–49 by columns 31–57, which is 20 × 27
        // = 540 cells.
        ClearRange(ws, 30, 49, 31, 57);

        ClearFormulaResults(
            ws,
            (71, 6), (71, 16), (71, 26),
            (72, 6), (72, 16), (72, 26),
            (73, 6), (73, 16), (73, 26));
        ClearFormulaResults(
            ws,
            (73, 31), (73, 36), (73, 41), (73, 46), (73, 51), (73, 56));

        // Full-width rectangle of rows 75–84 by columns 1–60.
        ClearRange(ws, 75, 84, 1, 60);
        ClearRange(ws, 86, 94, 38);
        ClearRange(ws, 86, 94, 48);
        ClearRange(ws, 86, 92, 58);

        // Sheet 2 inventory / service values (literal cells, not formulas).
        foreach (var dataCol in new[] { 7, 11, 15, 19, 23, 27 })
            ClearRange(ws, 94, 105, dataCol);
        ClearRange(ws, 96, 105, 38);
        ClearRange(ws, 96, 105, 48);
        ClearRange(ws, 95, 105, 58);
    }

    private static void ClearFormulaResults(IXLWorksheet ws)
    {
        // Packages III.A table columns only — not the A3 engineering / cost-summary block.
        for (var row = 13; row <= 19; row++)
        {
            ClearFormulaResults(
                ws,
                (row, 1), (row, 6), (row, 10), (row, 14));
        }

        for (var row = 13; row <= 16; row++)
        {
            ClearFormulaResults(
                ws,
                (row, 18), (row, 23), (row, 27), (row, 31));
        }

        // Row 17 is skipped in columns 18, 23, 27 and 31, so those four cells keep their contents.
        for (var row = 18; row <= 19; row++)
        {
            ClearFormulaResults(
                ws,
                (row, 18), (row, 23), (row, 27), (row, 31));
        }

        ClearRange(ws, 12, 17, 39);
        ClearRange(ws, 19, 20, 35);

        foreach (var col in new[] { 49, 52, 55, 58 })
        {
            ClearRange(ws, 13, 19, col);
        }

        ClearFormulaResults(ws, (20, 49), (20, 58));
    }

    private static void ClearRange(
        IXLWorksheet ws,
        int firstRow,
        int lastRow,
        int firstCol,
        int lastCol)
    {
        // Both bounds are inclusive; if firstRow exceeds lastRow, nothing is cleared.
        for (var row = firstRow; row <= lastRow; row++)
        {
            for (var col = firstCol; col <= lastCol; col++)
                ClearCell(ws, row, col);
        }
    }

    private static void ClearRange(
        IXLWorksheet ws,
        int firstRow,
        int lastRow,
        int column)
    {
        for (var row = firstRow; row <= lastRow; row++)
            ClearCell(ws, row, column);
    }

    private static void ClearFormulaResults(IXLWorksheet ws, params (int Row, int Col)[] cells)
    {
        foreach (var (row, col) in cells)
        {
            ClearCell(ws, row, col);
        }
    }

    private static void ClearCell(IXLWorksheet ws, int row, int col)
    {
        var cell = ws.Cell(row, col);
        // For a merged cell, only a call aimed at the block's top-left address has any effect.
        if (cell.IsMerged())
        {
            var merged = cell.MergedRange();
            // Only clear one cell of the block — never wipe the whole merged cost-sum area.
            if (!merged.FirstCell().Address.Equals(cell.Address)) return;
            // Clearing the top-left cell clears the value the whole merged block displays.
            merged.FirstCell().Clear(XLClearOptions.Contents);
            return;
        }

        // XLClearOptions.Contents removes values and formulas but leaves cell formatting in place.
        cell.Clear(XLClearOptions.Contents);
    }

    /// <summary>
    /// The CALVORIX template omits engineering-column headings on the operations / cost summary block.
    /// Restore the header row so shift engineer, geologist, charges, and cost sums do not start
    /// with orphaned numbers.
    /// </summary>
    public static void EnsureSectionTitles(IXLWorksheet ws)
    {
        SetLabel(ws, 21, 29, "Drill string");
        SetLabel(ws, 22, 34, "Engineering");
        SetLabel(ws, 22, 41, "Charges");
        SetLabel(ws, 28, 31, "Cost summary");
        SetLabel(ws, 29, 31, "Product");
    }

    private static void SetLabel(IXLWorksheet ws, int row, int col, string text)
    {
        var cell = ws.Cell(row, col);
        if (cell.IsMerged())
        {
            // A merged header shows only its top-left cell's value, so the label is written there.
            cell = cell.MergedRange().FirstCell();
        }

        cell.Value = text;
    }
}
