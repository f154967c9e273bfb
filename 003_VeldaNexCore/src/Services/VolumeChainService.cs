/*
 * Rebuilds the day-to-day volume chain for one well: each report's start volume is taken from the
 * previous report's end volume, and the cumulative leased total is carried forward. Reports for
 * the well are ordered by report number, then date, and processed from the first up to the target.
 * Each report gets its hole volume synced from geometry and its active tracking recalculated.
 * Later reports are left as they are.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Re-chains Volume Calc across saved days when an earlier report changes (start, leased, pit activity).
/// </summary>
public static class VolumeChainService
{
    /// <summary>Recalculates every report in the well up through <paramref name="through"/>.</summary>
    public static void RechainThrough(IReadOnlyList<DailyReport> reports, DailyReport through, Well? well = null)
    {
        // Nothing runs when the list is empty or the target report is not among the same well's
        // reports.
        if (reports.Count == 0) return;

        var ordered = reports
            .Where(r => r.WellId == through.WellId)
            .OrderBy(r => r.ReportNumber)
            .ThenBy(r => r.ReportDate)
            .ToList();

        var idx = ordered.FindIndex(r => r.Id == through.Id);
        if (idx < 0) return;

        // The first report starts from the well's starting mud volume and zero prior leased
        // volume.
        decimal? priorEnd = well?.InventoryTemplate?.StartingMudVolBbl;
        decimal? priorLeased = 0m;

        for (var i = 0; i <= idx; i++)
        {
            var report = ordered[i];
            RechainSingleReport(report, priorEnd, priorLeased, well, overwriteStart: true);

            // An end volume of null falls back to the start, and a null leased total keeps the
            // previous one, so gaps do not break the chain.
            priorEnd = report.Volume.Summary.EndVolBbl ?? report.Volume.Summary.StartVolBbl;
            priorLeased = report.Volume.Footer.CumulativeLeasedBbl ?? priorLeased;
        }
    }

    /// <summary>Picker / display sync when the edited report is not the chain anchor.</summary>
    public static void SyncReportForDisplay(DailyReport report, DailyReport? previous, Well? well = null)
    {
        // The start is overwritten only when the report has none stored, so a start the user has
        // entered survives display syncing.
        RechainSingleReport(
            report,
            PriorEndVol(previous),
            PriorLeased(previous),
            well,
            overwriteStart: HasNoStoredStart(report));
    }

    private static void RechainSingleReport(
        DailyReport report,
        decimal? priorEndVol,
        decimal? priorLeased,
        Well? well,
        bool overwriteStart)
    {
        report.Volume ??= new VolumeReportData();
        report.Volume.Summary ??= new VolumeSummaryRow();
        report.Volume.Footer ??= new VolumeFooterTotals();
        VolumeActiveTrackingEngine.EnsureDefaultLines(report.Volume);

        if (priorLeased is not null)
            report.Volume.Footer.PriorCumulativeLeasedBbl = priorLeased;

        // Example: with a prior end of 1200 and a stored start of 1150, overwriteStart true sets
        // 1200, while false keeps 1150.
        if (priorEndVol is not null && (overwriteStart || report.Volume.Summary.StartVolBbl is null or <= 0m))
            report.Volume.Summary.StartVolBbl = priorEndVol;
        else if (priorEndVol is null && report.Volume.Summary.StartVolBbl is null or <= 0m)
        {
            var initial = well?.InventoryTemplate?.StartingMudVolBbl;
            if (initial is not null)
                report.Volume.Summary.StartVolBbl = initial;
        }

        var mdForSync = ResolveMeasuredDepth(report);
        VolumeCalcEngine.SyncHoleVolume(report.Volume, report.WellSheet, mdForSync);

        // A start just taken from the previous end (or the well) is kept: recalculating from it,
        // not back-calculating it from circulating, is what carries the chain.
        if (overwriteStart)
            VolumeActiveTrackingEngine.Recalculate(report.Volume);
        else
            VolumeActiveTrackingEngine.RecalculateWithRepairIfNeeded(report.Volume);
    }

    private static bool HasNoStoredStart(DailyReport report) =>
        report.Volume?.Summary?.StartVolBbl is null or <= 0m;

    private static decimal? PriorEndVol(DailyReport? prev)
    {
        if (prev?.Volume is not { } vol) return null;
        // The previous report is recalculated in place before its end volume is read, so the value
        // reflects its current lines.
        VolumeActiveTrackingEngine.Recalculate(vol);
        return vol.Summary.EndVolBbl ?? vol.Summary.StartVolBbl;
    }

    private static decimal? PriorLeased(DailyReport? prev) =>
        prev?.Volume?.Footer is { } f ? f.CumulativeLeasedBbl ?? f.PriorCumulativeLeasedBbl ?? 0m : 0m;

    private static decimal? ResolveMeasuredDepth(DailyReport report) =>
        report.MeasuredDepthFt ?? report.WellSheet?.General.MdFt ?? report.Mud?.DepthFt;
}
