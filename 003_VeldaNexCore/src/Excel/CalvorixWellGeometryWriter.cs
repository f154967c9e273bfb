/*
 * Puts well geometry onto the printed report form and, when that form is too small, onto an extra
 * full sheet. Three filters drop blank casing, open-hole and drill-string rows. Write and
 * WriteContinuation both use these filters, so they agree on the row counts. Write fills fixed
 * form cells up to 4, 2 and 7 rows per section. WriteContinuation adds the "Well geometry" sheet
 * only when at least one section has more rows than that. On the extra sheet, the headers get unit
 * labels from DisplayUnits, and each converted cell is passed to WorkbookDisplayUnits for
 * formatting.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Engineering;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Writes existing well-geometry rows over the blank branded sheet, preserving the official title, labels
/// and columns. When rows exceed the 4/2/7 printed lines, the complete geometry goes to a continuation
/// sheet instead of disappearing behind the printed form.
/// </summary>
internal static class CalvorixWellGeometryWriter
{
    public const string ContinuationSheetName = "Well geometry";
    /// <summary>
    /// The capacities are the form's printed lines: casing on rows 13–16, open hole on rows 18–19
    /// and drill string on rows 13–19.
    /// </summary>
    private const int CasingCapacity = 4;
    private const int OpenHoleCapacity = 2;
    private const int StringCapacity = 7;

    /// <summary>
    /// A row is dropped only when its description is blank and every listed field is null. A row
    /// with only a weight still uses a printed line, even though Write shows no weight.
    /// </summary>
    private static IEnumerable<CasedHoleRow> Casing(WellReportData sheet) =>
        sheet.CasedHole.Where(r => !(string.IsNullOrWhiteSpace(r.Description) && r.OdIn == null &&
            r.IdIn == null && r.WeightLbPerFt == null && r.TopFt == null && r.ShoeFt == null && r.LengthFt == null));

    private static IEnumerable<OpenHoleRow> OpenHole(WellReportData sheet) =>
        sheet.OpenHole.Where(r => !(string.IsNullOrWhiteSpace(r.Description) && r.IdIn == null &&
            r.MdFt == null && r.WashoutPercent == null));

    private static IEnumerable<DrillStringRow> DrillString(WellReportData sheet) =>
        sheet.DrillString.Where(r => !(string.IsNullOrWhiteSpace(r.Description) && r.OdIn == null &&
            r.IdIn == null && r.WeightLbPerFt == null && r.LengthFt == null));

    public static void Write(IXLWorksheet ws, WellReportData? sheet)
    {
        // A null sheet leaves the form untouched.
        if (sheet is null) return;

        // Casing goes into the right-hand block. Description, OD, top and shoe go in columns 18,
        // 23, 27 and 31.
        var row = 13;
        foreach (var r in Casing(sheet).Take(CasingCapacity))
        {
            CalvorixTemplateExporter.SetTextPublic(ws, row, 18, r.Description);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 23, r.OdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 27, r.TopFt);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 31, r.ShoeFt);
            row++;
        }

        // Open hole restarts at row 18 in the same columns as casing. Row 17 stays unused even
        // when there are fewer than four casing rows.
        row = 18;
        foreach (var r in OpenHole(sheet).Take(OpenHoleCapacity))
        {
            CalvorixTemplateExporter.SetTextPublic(ws, row, 18, r.Description);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 23, r.IdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 27, r.MdFt);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 31, r.WashoutPercent);
            row++;
        }

        // The drill string goes in the left-hand block (columns 1, 6, 10 and 14) on the same rows
        // as casing.
        row = 13;
        foreach (var r in DrillString(sheet).Take(StringCapacity))
        {
            CalvorixTemplateExporter.SetTextPublic(ws, row, 1, r.Description);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 6, r.OdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 10, r.IdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 14, r.LengthFt);
            row++;
        }
    }

    public static void WriteContinuation(
        XLWorkbook workbook,
        DailyReport report,
        Well well,
        DisplayUnits units,
        WorkbookDisplayUnits presentation)
    {
        var sheet = report.WellSheet;
        if (sheet is null) return;
        var casing = Casing(sheet).ToList();
        var openHole = OpenHole(sheet).ToList();
        var strings = DrillString(sheet).ToList();
        // Once any one section overflows, all three sections are written out in full, including
        // any that already fit on the form.
        if (casing.Count <= CasingCapacity && openHole.Count <= OpenHoleCapacity &&
            strings.Count <= StringCapacity)
        {
            return;
        }

        var ws = workbook.Worksheets.Add(ContinuationSheetName);
        ws.Cell(1, 1).Value = $"{well.Name} - Report #{report.ReportNumber} - Well geometry";
        ws.Range(1, 1, 1, 7).Merge().Style.Font.SetBold().Font.SetFontSize(14);
        ws.Cell(2, 1).Value = "Complete well geometry (additional rows exceed the one-page report layout).";
        ws.Range(2, 1, 2, 7).Merge().Style.Alignment.WrapText = true;
        // The local functions Cols and Number capture row. Cols moves it forward, and Number
        // writes to whatever row it holds at the time of the call.
        var row = 4;

        // Each tuple holds a label, a unit category and a source unit. A null category gives a
        // plain label. Otherwise the header reads "Label (unit)", with the unit from units.Unit.
        Cols("Cased hole",
            ("Description", null, null),
            ("OD", "Pipe diameter", null),
            ("Weight", "Line density", "lb/ft"),
            ("ID", "Pipe diameter", null),
            ("Top", "Length", null),
            ("Shoe", "Length", null),
            ("Length", "Length", null));
        foreach (var r in casing)
        {
            ws.Cell(row, 1).Value = r.Description ?? "";
            Number(2, r.OdIn, "Pipe diameter");
            Number(3, r.WeightLbPerFt, "Line density", "lb/ft");
            Number(4, r.IdIn, "Pipe diameter");
            Number(5, r.TopFt, "Length");
            Number(6, r.ShoeFt, "Length");
            Number(7, r.LengthFt, "Length");
            row++;
        }

        row++;
        Cols("Open hole",
            ("Description", null, null),
            ("ID", "Pipe diameter", null),
            ("MD", "Length", null),
            ("Washout (%)", null, null));
        foreach (var r in openHole)
        {
            ws.Cell(row, 1).Value = r.Description ?? "";
            Number(2, r.IdIn, "Pipe diameter");
            Number(3, r.MdFt, "Length");
            // Washout has no unit category, so it is written without the presentation formatting.
            CalvorixTemplateExporter.SetNumberPublic(ws, row, 4, r.WashoutPercent);
            row++;
        }

        row++;
        Cols("Drill string",
            ("Description", null, null),
            ("OD", "Pipe diameter", null),
            ("Weight", "Line density", "lb/ft"),
            ("ID", "Pipe diameter", null),
            ("Length", "Length", null));
        foreach (var r in strings)
        {
            ws.Cell(row, 1).Value = r.Description ?? "";
            Number(2, r.OdIn, "Pipe diameter");
            Number(3, r.WeightLbPerFt, "Line density", "lb/ft");
            Number(4, r.IdIn, "Pipe diameter");
            Number(5, r.LengthFt, "Length");
            row++;
        }

        ws.Column(1).Width = 32;
        ws.Columns(2, 7).Width = 17;
        // Row 2 is given a fixed height after the auto-fit; in the reverse order, AdjustToContents
        // would replace the height set for the wrapped subtitle.
        ws.Rows(1, row).AdjustToContents();
        ws.Row(2).Height = 30;
        ws.PageSetup.PaperSize = XLPaperSize.A4Paper;
        ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;
        ws.PageSetup.FitToPages(1, 0);
        ws.PageSetup.PrintAreas.Add(1, 1, row - 1, 7);

        // Writes a bold section title merged across seven columns, then a bold header row, and
        // leaves row on the first data row of the section.
        void Cols(string title, params (string Label, string? Category, string? Source)[] columns)
        {
            ws.Cell(row, 1).Value = title;
            ws.Range(row, 1, row, 7).Merge().Style.Font.SetBold();
            row++;
            for (var c = 0; c < columns.Length; c++)
            {
                var column = columns[c];
                ws.Cell(row, c + 1).Value = column.Category is null
                    ? column.Label
                    : $"{column.Label} ({units.Unit(column.Category, column.Source)})";
            }

            ws.Range(row, 1, row, columns.Length).Style.Font.SetBold();
            row++;
        }

        // Writes the value first and then passes the same cell, category and source to
        // presentation.Number.
        void Number(int column, decimal? value, string category, string? source = null)
        {
            CalvorixTemplateExporter.SetNumberPublic(ws, row, column, value);
            presentation.Number(ws, row, column, category, source);
        }
    }
}
