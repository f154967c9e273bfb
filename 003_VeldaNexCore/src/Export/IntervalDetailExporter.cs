/*
 * Builds the interval detail workbook. The filtered, ordered reports are copied with
 * ExportFormatHelpers.Clone, and the loop fills in missing report parts and recalculates inventory
 * costs on those copies. The running cumulative cost from each report seeds the next report's
 * recalculation, so row order determines the costs. Unit-aware headers are written over the plain
 * header row only after the data loop.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

/// <summary>
/// Exports one row per daily report, in report-number order, for a filtered
/// range of reports, with depths, mud properties and daily and running costs.
/// </summary>
public static class IntervalDetailExporter
{
    public static void Export(Well well, IReadOnlyList<DailyReport> reports, string filePath, RecapFilter? filter = null)
    {
        ExportFormatHelpers i = new();
        // Reports are sorted by ReportNumber before costing because each row's cumulative cost is
        // built on the previous row's.
        var ordered = RecapEngine.ApplyFilter(reports, filter).OrderBy(r => r.ReportNumber).Select(r => ExportFormatHelpers.Clone(r)).ToList();

        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var xl = new XLWorkbook();
        var ws = xl.Worksheets.Add("Interval Detail");
        ws.Cell(1, 1).Value = $"Well: {well.Name}";
        ws.Cell(2, 1).Value = filter?.Describe() ?? "All reports";

        string[] headers =
        {
            "Report #", "Date", "Interval", "Measured Depth", "True Vertical Depth",
            "Depth Drilled This Day", "Formation", "Activity", "Mud Weight (MW)",
            "Plastic Viscosity (PV)", "Yield Point (YP)", "Daily Cost", "Cumulative Cost"
        };
        // Plain headers go on row 4, columns 1 to 13. Some of them are rewritten by
        // WriteUnitColumn after the loop.
        for (int c = 0; c < headers.Length; c++)
            ws.Cell(4, c + 1).Value = headers[c];

        int row = 5;
        // Starts at zero, so the first report in the filtered range has no prior cost carried in.
        decimal runningCost = 0m;
        foreach (var rpt in ordered)
        {
            // Missing well sheet, mud or inventory data is replaced by empty objects, so every
            // report still gets a row.
            var wr = rpt.WellSheet ?? new WellReportData();
            var md = rpt.Mud ?? new MudProperties();
            // Runs before CalculationSample is read.
            md.EnsureStructure();
            var inv = rpt.Inventory ?? new InventoryReportData();
            // Uses the cumulative total from the previous report, then takes this report's
            // cumulative total as the new running value.
            InventoryCostEngine.Recalculate(inv, runningCost);
            runningCost = inv.Totals.CumulativeTotal;
            var ms = md.CalculationSample;

            ws.Cell(row, 1).Value = rpt.ReportNumber;
            ws.Cell(row, 2).Value = rpt.ReportDate.ToString("MM/dd/yyyy");
            ws.Cell(row, 3).Value = wr.General.DrillingInterval ?? "—";
            // A report-level measured depth takes precedence over the well sheet's MdFt.
            ws.Cell(row, 4).Value = rpt.MeasuredDepthFt ?? wr.General.MdFt;
            ws.Cell(row, 5).Value = wr.General.TvdFt;
            ws.Cell(row, 6).Value = wr.General.DepthDrilledFt;
            ws.Cell(row, 7).Value = wr.General.Formation ?? "—";
            ws.Cell(row, 8).Value = wr.General.Activity ?? "—";
            // The calculation sample's mud weight is used when present, with the mud properties'
            // own value as the fallback.
            ws.Cell(row, 9).Value = ms.MudWeightPpg ?? md.MudWeightPpg;
            ws.Cell(row, 10).Value = ms.PlasticViscosityCp;
            ws.Cell(row, 11).Value = ms.YieldPointLbPer100ft2;
            ws.Cell(row, 12).Value = inv.Totals.DailyTotal;
            ws.Cell(row, 13).Value = runningCost;
            row++;
        }

        // Header row 4 and columns 4, 5, 6, 9, 10 and 11 match the positions in the headers array.
        // Those arrays must stay in step if columns move.
        i.WriteUnitColumn(ws, 4, 4, "Measured Depth", Var.Length);
        i.WriteUnitColumn(ws, 4, 5, "True Vertical Depth", Var.Length);
        i.WriteUnitColumn(ws, 4, 6, Var.DepthDrilled, Var.Length);
        i.WriteUnitColumn(ws, 4, 9, "Mud Weight (MW)", Var.MudWeightUnit);
        i.WriteUnitColumn(ws, 4, 10, "Plastic Viscosity (PV)", Var.ViscosityUnit);
        i.WriteUnitColumn(ws, 4, 11, "Yield Point (YP)", Var.YieldPointUnit);

        ws.Columns().AdjustToContents();
        Excel.WorkbookDisplaySettings.Apply(xl);
        xl.SaveAs(filePath);
    }
}
