/*
 * Writes one worksheet row per interval summary produced by RecapEngine.Build. The reports are run
 * through ExportFormatHelpers.Clone and passed to Build together with the filter. The well name
 * and filter description come from that summary. Unit-aware headers then replace some plain
 * headers in row 4.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

/// <summary>
/// Exports one row per drilling interval from <see cref="RecapEngine.Build"/>:
/// the number of reports, total depth drilled, total interval cost, start and
/// end depth, and average mud weight.
/// </summary>
public static class IntervalSummaryExporter
{
    public static void Export(Well well, IReadOnlyList<DailyReport> reports, string filePath, RecapFilter? filter = null)
    {
        // The filter goes to Build, and the sheet's second line shows Build's FilterDescription
        // rather than formatting the filter here.
        var summary = RecapEngine.Build(well, reports.Select(r => ExportFormatHelpers.Clone(r)), filter);
        ExportFormatHelpers i = new();

        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var xl = new XLWorkbook();
        var ws = xl.Worksheets.Add("Interval Summary");
        ws.Cell(1, 1).Value = $"Well: {summary.WellName}";
        ws.Cell(2, 1).Value = summary.FilterDescription;

        string[] headers =
        {
            "Interval", "Reports", "Total Depth Drilled", "Total Interval Cost",
            "Start MD", "End MD", "Avg Mud Weight"
        };
        for (int c = 0; c < headers.Length; c++)
            ws.Cell(4, c + 1).Value = headers[c];

        int row = 5;
        // Data starts on row 5, just below the header row.
        foreach (var ivl in summary.IntervalSummaries)
        {
            ws.Cell(row, 1).Value = ivl.Interval;
            ws.Cell(row, 2).Value = ivl.ReportCount;
            ws.Cell(row, 3).Value = ivl.TotalDepthDrilledFt;
            ws.Cell(row, 4).Value = ivl.TotalCost;
            ws.Cell(row, 5).Value = ivl.StartMdFt;
            ws.Cell(row, 6).Value = ivl.EndMdFt;
            ws.Cell(row, 7).Value = ivl.AvgMudWeightPpg;
            row++;
        }

        // Only columns 3, 5, 6 and 7 get unit headers. The report count and cost columns keep
        // their plain text.
        i.WriteUnitColumn(ws, 4, 3, Var.DepthDrilled, Var.Length);
        i.WriteUnitColumn(ws, 4, 5, "Start MD", Var.Length);
        i.WriteUnitColumn(ws, 4, 6, "End MD", Var.Length);
        i.WriteUnitColumn(ws, 4, 7, "Avg Mud Weight", Var.MudWeightUnit);

        ws.Columns().AdjustToContents();
        Excel.WorkbookDisplaySettings.Apply(xl);
        xl.SaveAs(filePath);
    }
}
