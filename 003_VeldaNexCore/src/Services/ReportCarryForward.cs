using System.Text.Json;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Wellbore geometry and depth taken from an earlier report into one that has none.</summary>
public static class WellSheetCarryForward
{
    public static bool NeedsGeometry(WellReportData sheet) => !WellboreSimulator.HasBoreGeometry(sheet);

    /// <summary>Copies casing, open hole, drill string, bit and nozzles when the report lacks bore geometry
    /// and the previous report has it; true when something was copied.</summary>
    public static bool PatchFromPreviousIfNeeded(DailyReport report, DailyReport? previous)
    {
        var sheet = report.WellSheet ??= new WellReportData();
        if (previous?.WellSheet is not { } prev || !NeedsGeometry(sheet) || !WellboreSimulator.HasBoreGeometry(prev)) return false;
        sheet.CasedHole = ReportCopy.Clone(prev.CasedHole);
        sheet.OpenHole = ReportCopy.Clone(prev.OpenHole);
        if (!sheet.DrillString.Any(r => r.LengthFt is > 0m)) sheet.DrillString = ReportCopy.Clone(prev.DrillString);
        if (sheet.Bit.SizeIn is null) { sheet.Bit = ReportCopy.Clone(prev.Bit); sheet.Nozzles32nd = [.. prev.Nozzles32nd]; sheet.TfaIn2 = prev.TfaIn2; }
        return true;
    }

    /// <summary>A report with no MD takes the previous report's; true when it did.</summary>
    public static bool PatchDepthFromPreviousIfNeeded(DailyReport report, DailyReport? previous)
    {
        var md = previous?.MeasuredDepthFt ?? previous?.WellSheet?.General.MdFt;
        if (md is null || report.MeasuredDepthFt is not null || report.WellSheet?.General.MdFt is not null) return false;
        report.MeasuredDepthFt = md;
        if (report.WellSheet is { } s) s.General.MdFt = md;
        return true;
    }
}

/// <summary>A stored lock opens the report locked unless it was unlocked in this session.</summary>
public static class ReportOpenLockPolicy
{
    public static bool ShouldOpenLocked(DailyReport report, Guid? sessionUnlockedReportId) =>
        report.IsLocked && report.Id != sessionUnlockedReportId;
}

/// <summary>Carry over: the previous report's sheets into the current one; inventory, volume, solids-equipment hours
/// and FenmeRix to-date figures rolled to a new day.</summary>
public static class ReportCarryOverService
{
    /// <summary>The well's report numbers in order, e.g. "#1, #2 (current)".</summary>
    public static string DescribeAvailableReports(IEnumerable<DailyReport> reports, DailyReport current)
    {
        var list = reports.OrderBy(r => r.ReportNumber)
            .Select(r => "#" + r.ReportNumber + (r.Id == current.Id ? " (current)" : "")).ToList();
        return list.Count == 0 ? "none" : string.Join(", ", list);
    }

    public static void ApplyFromPrevious(DailyReport previous, DailyReport current)
    {
        current.WellSheet = ReportCopy.Clone(previous.WellSheet);
        current.Mud = ReportCopy.Clone(previous.Mud);
        current.Pump = ReportCopy.Clone(previous.Pump);
        current.Concentration = ReportCopy.Clone(previous.Concentration);
        current.Drilling = ReportCopy.Clone(previous.Drilling);
        current.FenmeRix = ReportCopy.Clone(previous.FenmeRix);
        // Solids-equipment hours roll into the running total; FenmeRix to-date figures start from the previous day's.
        if (current.Pump is { } pump)
            SolidsControlEngine.RollForNewReportDay(pump);
        FenmeRixEngine.ChainFromPrevious(current, previous);
        current.MeasuredDepthFt = previous.MeasuredDepthFt;
        current.RecommendedTourTreatments = previous.RecommendedTourTreatments;
        current.Remarks = previous.Remarks;
        current.RecapRemarks = previous.RecapRemarks;

        // Inventory: same rows, no daily movements; opening stock is the previous closing stock.
        if (previous.Inventory is { } pi)
        {
            var inv = ReportCopy.Clone(pi);
            foreach (var r in inv.Products.Concat(inv.Packages))
                r.Initial = r.Received = r.Returned = r.Adjusted = r.Used = r.Final = r.Cumulative = r.Cost = null;
            foreach (var r in inv.Services.Concat(inv.Engineering))
                r.Adjusted = r.Usage = r.Cumulative = r.Cost = null;
            inv.Totals = new();
            current.Inventory = inv;
            InventoryChainService.ChainOpeningStock(inv, pi, null);
            InventoryChainService.SyncReportForDisplay(current, previous);
        }

        // Volume: same pits and settings, fresh daily lines; the day starts at the previous end volume.
        if (previous.Volume is { } pv)
        {
            var vol = ReportCopy.Clone(pv);
            vol.Additions = VolumeLine.DefaultAdditions();
            vol.Losses = VolumeLine.DefaultLosses();
            vol.Transfers = VolumeLine.DefaultTransfers();
            vol.Summary = new();
            vol.Footer = new();
            current.Volume = vol;
            VolumeChainService.SyncReportForDisplay(current, previous);
        }
    }
}

internal static class ReportCopy
{
    public static T Clone<T>(T source) => source is null ? source : JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(source))!;
}
