/*
 * Writes one Excel worksheet of hydraulics results for a daily report using ClosedXML. Export runs
 * ReportOutputEngine.Calculate on the ToCanonical forms of the well and the report. It then lays
 * out a title, the annular hydraulics table and the bit hydraulics metric list. Both writer
 * methods take the row by ref, so each one leaves it on the first row after its output, and the
 * caller places the next block from there.
 */
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using ReportExport;

namespace VeldaNex.Core.Export;

/// <summary>
/// Exports hydraulics output to Excel.
/// </summary>
public static class HydraulicsReportExporter
{
    public static void Export(Well well, DailyReport report, string filePath)
    {
        ValueFormatter formatter = new ValueFormatter(null);
        ReportOutputSnapshot snapshot = ReportOutputEngine.Calculate(ValueFormatter.ToCanonical(well), ValueFormatter.ToCanonical(report));
        // Missing parent folders are created before saving. A bare file name has an empty
        // directory, so this step is skipped for it.
        string? directory = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        using var workbook = new XLWorkbook();
        var sheet = workbook.Worksheets.Add(R.Key("Hydraulics"));
        sheet.Cell(1, 1).Value = $"{R.Key("Well")}: {well.Name}, {R.Key("Report #")} {report.ReportNumber}";
        sheet.Cell(2, 1).Value = report.ReportDate.ToString(R.Format("DateLong"));

        // Row 3 stays blank. With two annular rows, the heading is at row 4, the column headers at
        // row 5 and the data at rows 6 and 7. The row then ends at 8, so the bit heading lands at
        // row 10 and its headers at row 11.
        int row = 4;
        sheet.Cell(row, 1).Value = R.Key("Annular Hydraulics");
        row++;
        WriteHydraulics(sheet, ref row, snapshot.AnnularHydraulics, formatter);
        row += 2;
        sheet.Cell(row, 1).Value = R.Key("Bit Hydraulics");
        row++;
        WriteMetrics(sheet, ref row, snapshot.BitHydraulics, formatter);

        sheet.Columns().AdjustToContents();
        WorkbookDisplaySettings.Apply(workbook);
        workbook.SaveAs(filePath);
    }

    private static void WriteHydraulics(IXLWorksheet sheet, ref int row, IReadOnlyList<OutputHydraulicsRow> values, ValueFormatter formatter)
    {
        sheet.Cell(row, 1).Value = R.Key("Section");
        sheet.Cell(row, 2).Value = formatter.Header(R.Key("Hole ID"), U.Inch);
        sheet.Cell(row, 3).Value = formatter.Header(U.Foot, U.Foot);
        sheet.Cell(row, 4).Value = formatter.Header(U.FootPerMinute, U.FootPerMinute);
        sheet.Cell(row, 5).Value = formatter.Header(R.Key("Pressure Loss"), U.Psi);
        row++;
        foreach (OutputHydraulicsRow value in values)
        {
            sheet.Cell(row, 1).Value = value.Section ?? R.Empty;
            sheet.Cell(row, 2).Value = formatter.Value(value.HoleIdIn, U.Inch);
            sheet.Cell(row, 3).Value = formatter.Value(value.LengthFt, U.Foot);
            sheet.Cell(row, 4).Value = formatter.Value(value.AnnularVelocityFtMin, U.FootPerMinute);
            // When PressureLossPsi is null, the PressureDropPsi value is shown instead.
            sheet.Cell(row, 5).Value = formatter.Value(value.PressureLossPsi ?? value.PressureDropPsi, U.Psi);
            row++;
        }
    }

    private static void WriteMetrics(IXLWorksheet sheet, ref int row, IReadOnlyList<OutputMetricRow> values, ValueFormatter formatter)
    {
        sheet.Cell(row, 1).Value = R.Key("Metric");
        sheet.Cell(row, 2).Value = R.Key("Value");
        row++;
        foreach (OutputMetricRow value in values)
        {
            string? unit = ValueFormatter.UnitForLabel(value.Label);
            // The label is written in header form only when its looked-up unit equals R.Empty. In
            // every other case, including a null unit, it goes through Units.Text.
            sheet.Cell(row, 1).Value = unit == R.Empty
                ? formatter.Header(value.Label ?? R.Empty, unit)
                : formatter.Units.Text(value.Label ?? R.Empty);
            // A numeric value with no unit is written unconverted, and one with a unit passes
            // through formatter.Value. A row without a value shows its Text, or R.Empty when that
            // is null.
            sheet.Cell(row, 2).Value = value.Value.HasValue
                ? (XLCellValue)(unit == null ? value.Value.Value : formatter.Value(value.Value, unit).Value)
                : value.Text ?? R.Empty;
            row++;
        }
    }
}
