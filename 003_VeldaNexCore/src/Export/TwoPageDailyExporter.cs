/*
 * Exports a well's daily reports to an Excel workbook with ClosedXML, one worksheet per report in
 * ascending report number. Each report is localized, and then WriteSheet fills fixed cells with
 * plain labels and raw values. Export afterwards relabels selected cells with unit-aware labels
 * and formats their values through UnitConverter. The cell coordinates in WriteSheet and in
 * Export's field table must stay in step. An empty report list yields a single placeholder sheet.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

public static class TwoPageDailyExporter
{
    /// <summary>
    /// Report numbers must be distinct, since each one becomes a worksheet name and a workbook
    /// cannot hold two sheets with the same name.
    /// </summary>
    public static void Export(Well well, IReadOnlyList<DailyReport> reports, string filePath)
    {
        var localUnits = new UnitConverter(null);
        // Sorting happens before localization, so sheet order follows ReportNumber whatever order
        // the caller passes.
        var orderedReports = reports.OrderBy(r => r.ReportNumber).Select(r => UnitConverter.LocalizeForCurrentCulture(r)).ToList();
        // For a bare file name GetDirectoryName gives an empty result, so no directory is created
        // and the path is used as given.
        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var workbook = new XLWorkbook();

        foreach (var report in orderedReports)
        {
            var sheetName = $"Report_{report.ReportNumber}";
            // Excel limits sheet names to 31 characters; a longer name keeps only its first 31.
            if (sheetName.Length > 31) sheetName = sheetName[..31];

            var ws = workbook.Worksheets.Add(sheetName);
            // WriteSheet must run before the field loop, because the loop overwrites the plain
            // labels it writes in the column left of each value.
            WriteSheet(ws, well, report);

            // Each entry names a value cell and its unit key, and the label goes to col - 1, so
            // (6, 2) relabels A6 and formats B6 as a length. Unlisted cells such as funnel
            // viscosity and the cost totals keep their raw values.
            var fields = new (int Row, int Col, string Label, string RawUnit)[]
            {
                (6, 2, TextCatalog.TotalDepthLabel, UnitSystem.Length),
                (7, 2, TextCatalog.TvdLabel, UnitSystem.Length),
                (9, 2, global::VeldaNex.Core.TextCatalog.Footage, UnitSystem.Length),

                (6, 5, TextCatalog.DensityPpg, UnitSystem.MudWeight),
                (7, 5, TextCatalog.PvCp, UnitSystem.Pv),
                (8, 5, TextCatalog.YpLabel, UnitSystem.Yp),

                (12, 2, global::VeldaNex.Core.TextCatalog.StartingVolume, UnitSystem.Vol),
                (13, 2, global::VeldaNex.Core.TextCatalog.SurfaceAddition, UnitSystem.Vol),
                (14, 2, global::VeldaNex.Core.TextCatalog.TotalLoss, UnitSystem.Vol),
                (15, 2, global::VeldaNex.Core.TextCatalog.EndingVolume, UnitSystem.Vol)
            };

            foreach (var (row, col, label, rawUnit) in fields)
            {
                ws.Cell(row, col - 1).Value = localUnits.EditorLabel(label, rawUnit);
                localUnits.FormatLocalEditorCell(ws, row, col, rawUnit);
            }

            // Widths are adjusted again because the new labels can be longer than the ones
            // WriteSheet measured.
            ws.Columns().AdjustToContents();
        }

        // With no reports no sheet exists, so a placeholder sheet with one message cell is added
        // and the saved file always has a sheet.
        if (workbook.Worksheets.Count == 0)
            workbook.Worksheets.Add(global::VeldaNex.Core.TextCatalog.NoReports).Cell(1, 1).Value = global::VeldaNex.Core.TextCatalog.NoReport;

        WorkbookDisplaySettings.Apply(workbook, null);
        workbook.SaveAs(filePath);
    }

    /// <summary>
    /// Lays out one report in two column pairs: A and B for general data and volumes, D and E for
    /// mud and inventory, with title lines above and notes from row 17 down.
    /// </summary>
    private static void WriteSheet(IXLWorksheet ws, Well well, DailyReport report)
    {
        var wellSheet = report.WellSheet ?? new WellReportData();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        var mudSample = mud.CalculationSample;
        var inventory = report.Inventory ?? new InventoryReportData();
        // Inventory and volume are recalculated before being read, so the cells below show
        // recalculated totals; the inventory calculation is seeded with its own PreviousTotal.
        InventoryCostEngine.Recalculate(inventory, inventory.Totals.PreviousTotal);
        var volume = report.Volume ?? new VolumeReportData();
        VolumeBalanceEngine.Recalculate(volume);

        ws.Cell(1, 1).Value = well.Name;
        ws.Cell(1, 4).Value = TextCatalog.Report + report.ReportNumber;
        ws.Cell(2, 1).Value = well.Operator ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;
        ws.Cell(2, 4).Value = report.ReportDate.ToString(TextCatalog.CurrentDateFormat);
        ws.Cell(3, 1).Value = well.Rig ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;
        ws.Cell(4, 1).Value = wellSheet.General.Activity ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;

        // General
        ws.Cell(6, 1).Value = TextCatalog.TotalDepthLabel;
        // Measured depth prefers the report's own value and falls back to the well sheet's MdFt.
        ws.Cell(6, 2).Value = report.MeasuredDepthFt ?? wellSheet.General.MdFt;
        ws.Cell(7, 1).Value = TextCatalog.TvdLabel; ws.Cell(7, 2).Value = wellSheet.General.TvdFt;
        ws.Cell(8, 1).Value = TextCatalog.DrillingIntervalLabel; ws.Cell(8, 2).Value = wellSheet.General.DrillingInterval ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;
        ws.Cell(9, 1).Value = TextCatalog.DepthDrilled; ws.Cell(9, 2).Value = wellSheet.General.DepthDrilledFt;

        // Mud
        ws.Cell(6, 4).Value = TextCatalog.DensityPpg;
        // As in the Word export, mud weight falls back to the mud-level value when the sample has
        // none.
        ws.Cell(6, 5).Value = mudSample.MudWeightPpg ?? mud.MudWeightPpg;
        ws.Cell(7, 4).Value = TextCatalog.PvCp;
        ws.Cell(7, 5).Value = mudSample.PlasticViscosityCp;
        ws.Cell(8, 4).Value = TextCatalog.YpLabel;
        ws.Cell(8, 5).Value = mudSample.YieldPointLbPer100ft2;
        ws.Cell(9, 4).Value = TextCatalog.FunnelViscosity;
        ws.Cell(9, 5).Value = mudSample.FunnelViscositySecQt;

        // Volumes
        ws.Cell(11, 1).Value = global::VeldaNex.Core.TextCatalog.DailyBalanceIntervals;
        ws.Cell(12, 1).Value = global::VeldaNex.Core.TextCatalog.StartingVolume; ws.Cell(12, 2).Value = volume.Summary.StartVolBbl;
        ws.Cell(13, 1).Value = global::VeldaNex.Core.TextCatalog.SurfaceAddition; ws.Cell(13, 2).Value = volume.Summary.AdditionBbl;
        ws.Cell(14, 1).Value = global::VeldaNex.Core.TextCatalog.TotalLoss; ws.Cell(14, 2).Value = volume.Summary.LossBbl;
        ws.Cell(15, 1).Value = global::VeldaNex.Core.TextCatalog.EndingVolume; ws.Cell(15, 2).Value = volume.Summary.EndVolBbl;

        // Inventory
        ws.Cell(11, 4).Value = global::VeldaNex.Core.TextCatalog.InventoryCostSummary;
        ws.Cell(12, 4).Value = global::VeldaNex.Core.TextCatalog.Product; ws.Cell(12, 5).Value = inventory.Totals.DailyTotal;
        ws.Cell(13, 4).Value = global::VeldaNex.Core.TextCatalog.Cumulative; ws.Cell(13, 5).Value = inventory.Totals.CumulativeTotal;

        // Notes and recommendations
        ws.Cell(17, 1).Value = global::VeldaNex.Core.TextCatalog.AppOwnedRevenueSafetyHygiene;
        // Missing recommendations or remarks print the catalog placeholder text instead of leaving
        // the cell empty.
        ws.Cell(18, 1).Value = report.RecommendedTourTreatments ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;
        ws.Cell(20, 1).Value = global::VeldaNex.Core.TextCatalog.NotesLower;
        ws.Cell(21, 1).Value = report.Remarks ?? global::VeldaNex.Core.TextCatalog.NotAvailableDouble;

        ws.Columns().AdjustToContents();
    }
}
