/*
 * Writes the hydraulics output for one daily report to a single-sheet Excel workbook. Export
 * computes a snapshot with ReportOutputEngine from the results of Inflection.A applied to the well
 * and the report. It then writes a title block, an annular hydraulics table and a bit hydraulics
 * table, one below the other. One Inflection instance supplies every header and cell value. The
 * row cursor is passed by ref, so each writer continues from wherever the previous section ended.
 */
using System;
using System.IO;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Inflection = A.e;

namespace VeldaNex.Core.Export;

public static class HydraulicsReportExporter
{
    public static void Export(Well well, DailyReport report, string filePath)
    {
        // The same instance is handed to both row writers, so every cell goes through one set of
        // unit conversion calls.
        Inflection i = new();
        ReportOutputSnapshot snap = ReportOutputEngine.Calculate(Inflection.A(well), Inflection.A(report));

        // A bare file name gives an empty directory, and Directory.CreateDirectory would throw on
        // that, so the directory is created only when the path has one.
        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var xl = new XLWorkbook();
        var ws = xl.Worksheets.Add("Hydraulics");
        ws.Cell(1, 1).Value = $"Well: {well.Name}  Report Date: {report.ReportNumber}";
        ws.Cell(2, 1).Value = report.ReportDate.ToString("MM/dd/yyyy");

        // Layout: the section heading goes on row 4, the column headers on row 5 and data from row
        // 6. With three annular rows, r ends at 9 and the bit heading lands on row 11.
        int r = 4;
        ws.Cell(r, 1).Value = "Annular hydraulics (by hole section)";
        r++;
        WriteHydraulicsRows(ws, ref r, snap.AnnularHydraulics, i);
        r += 2;
        ws.Cell(r, 1).Value = "Bit hydraulics";
        r++;
        WriteBitRows(ws, ref r, snap.BitHydraulics, i);

        // Column widths are sized only after every section is written, so all cell contents count.
        ws.Columns().AdjustToContents();
        Excel.WorkbookDisplaySettings.Apply(xl);
        xl.SaveAs(filePath);
    }

    /// <summary>
    /// Always writes the header row, then one row per entry and leaves r on the next free row. An
    /// empty list produces only the header.
    /// </summary>
    private static void WriteHydraulicsRows(IXLWorksheet ws, ref int r, System.Collections.Generic.IReadOnlyList<OutputHydraulicsRow> rows, Inflection i)
    {
        ws.Cell(r, 1).Value = "Section";
        ws.Cell(r, 2).Value = i.A(Var.HoleId, Var.HoleIdUnit);
        ws.Cell(r, 3).Value = i.A(Var.Length, Var.Length);
        ws.Cell(r, 4).Value = i.A(Var.AnnularVelocity, Var.AnnularVelocity);
        ws.Cell(r, 5).Value = i.A(Var.PressureLoss, Var.PressureUnit);
        r++;
        foreach (var row in rows)
        {
            ws.Cell(r, 1).Value = row.Section ?? "—";
            ws.Cell(r, 2).Value = i.A(row.HoleIdIn, Var.HoleIdUnit);
            ws.Cell(r, 3).Value = i.A(row.LengthFt, Var.Length);
            ws.Cell(r, 4).Value = i.A(row.AnnularVelocityFtMin, Var.AnnularVelocity);
            // PressureLossPsi is preferred, and PressureDropPsi is used only when it is null.
            ws.Cell(r, 5).Value = i.A((row.PressureLossPsi ?? row.PressureDropPsi), Var.PressureUnit);
            r++;
        }
    }

    private static void WriteBitRows(IXLWorksheet ws, ref int r, System.Collections.Generic.IReadOnlyList<OutputMetricRow> rows, Inflection i)
    {
        ws.Cell(r, 1).Value = "Metric";
        ws.Cell(r, 2).Value = "Value";
        r++;
        foreach (var row in rows)
        {
            // tok may be null, which decides below whether the value is passed through i.A or
            // written raw.
            string? tok = Inflection.A(row.Label);
            // Only the label matching the bit metric token gets a unit-aware label; every other
            // label goes through plain text conversion.
            ws.Cell(r, 1).Value = tok == Var.BitMetricToken
                ? i.A(row.Label ?? "—", tok)
                : i.Units.Text(row.Label ?? "—");
            // A numeric value is converted with i.A when a token exists. Otherwise the raw number
            // is written. With no number, the row's text or a dash is used.
            ws.Cell(r, 2).Value = row.Value.HasValue
                ? (tok is not null ? i.A(row.Value, tok).Value : row.Value.Value)
                : (row.Text ?? "—");
            r++;
        }
    }
}
