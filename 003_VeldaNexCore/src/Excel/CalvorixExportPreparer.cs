/*
 * Gets a daily report ready for export by changing it in place. Any missing sheet is filled with a
 * blank default, the well sheet's structure is normalized, legacy drilling and depth fields are
 * synced, and then the mud, volume, pump, inventory and well-sheet engines are recalculated in
 * that order. The well sheet is recalculated last, after all the other sheets have been refreshed.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Builds a fully populated report payload for Excel/PDF generation.
/// </summary>
public static class CalvorixExportPreparer
{
    public static void Prepare(Well well, DailyReport report)
    {
        report.WellSheet ??= BlankReportSheets.WellSheet();
        report.Mud ??= BlankReportSheets.Mud();
        report.Volume ??= BlankReportSheets.Volume();
        report.Pump ??= BlankReportSheets.Pump();
        report.Inventory ??= BlankReportSheets.Inventory();
        report.CalvorixMeta ??= new CalvorixReportMeta();
        report.Drilling ??= new DrillingInfo();

        // Must run before SyncDepthsAndMudLegacy, which reads WellSheet!.General without any null
        // check.
        WellReportDataNormalizer.EnsureStructure(report.WellSheet);

        SyncLegacyDrillingInfo(report);
        SyncDepthsAndMudLegacy(report);

        if (report.Mud != null)
        {
            report.Mud.EnsureStructure();
            MudSheetEngines.Recalculate(report.Mud);
            MudSheetEngines.SyncLegacyFields(report.Mud);
        }

        if (report.Volume != null)
        {
            VolumeBalanceEngine.Recalculate(report.Volume);
        }

        if (report.Pump != null)
        {
            PumpReportDataNormalizer.EnsureStructure(report.Pump);
            PumpTotalsEngine.Recalculate(report.Pump, true);
        }

        // The inventory is replaced with the returned object, and the cost recalculation then runs
        // on that new instance, using its own Totals.PreviousTotal as the carried-in amount.
        report.Inventory = InventoryCatalogSync.EnsureReportInventory(well, report.Inventory, report.ReportDate);
        InventoryCostEngine.Recalculate(report.Inventory, report.Inventory.Totals.PreviousTotal);

        if (report.WellSheet != null)
        {
            WellSheetEngines.Recalculate(report.WellSheet, true);
        }
    }

    /// <summary>
    /// If there is no well sheet, report.Drilling stays as it is; Prepare has already assigned a
    /// default sheet, so that branch is not taken from there.
    /// </summary>
    private static void SyncLegacyDrillingInfo(DailyReport report)
    {
        if (report.WellSheet == null)
        {
            return;
        }

        report.Drilling = ReportContextSync.ResolveDrillingInfo(report);
    }

    /// <summary>
    /// The report's measured depth takes priority and only fills values that are still missing. For
    /// example, report 8500 with gen.MdFt null sets gen.MdFt and Mud.DepthFt to 8500. Report null
    /// or 0 with gen.MdFt 8200 copies 8200 back to the report. A zero is treated the same as
    /// missing.
    /// </summary>
    private static void SyncDepthsAndMudLegacy(DailyReport report)
    {
        var gen = report.WellSheet!.General;

        if (report.MeasuredDepthFt is > 0)
        {
            gen.MdFt ??= report.MeasuredDepthFt;
            report.Mud ??= new MudProperties();
            report.Mud.DepthFt ??= report.MeasuredDepthFt;
        }
        else if (gen.MdFt is > 0)
        {
            report.MeasuredDepthFt = gen.MdFt;
        }
    }

}
