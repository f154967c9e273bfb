/*
 * Evaluates a daily report and its well into a list of readiness checks, each tagged with a level
 * such as Fix or Mud and a message from ValidationService. Evaluate runs independent checks in a
 * fixed order. It adds duplicated-inventory messages and the volume-balance verdict from
 * VolumeBalanceEngine.Analyze. It adds a single Ready entry only when nothing else was found.
 */
using VeldaNex.Core.Entities;
namespace VeldaNex.Core.Services;

public static class ReportReadinessService
{
    public sealed record Check(string Level, string Message);

    public static IReadOnlyList<Check> Evaluate(DailyReport report, Well well)
    {
        var checks = new List<Check>();
        if (string.IsNullOrWhiteSpace(well.Name)) checks.Add(new("Fix", ValidationService.MSG_ApiMissing));
        if (report.ReportNumber <= 0) checks.Add(new("Fix", ValidationService.MSG_ReportNumberBad));
        // Mud data counts as present when the report-level mud weight is set, or when any sample
        // has a weight, viscosity or funnel reading. A null Mud or Samples list counts as missing.
        if (report.Mud?.MudWeightPpg == null && !(report.Mud?.Samples?.Any(s => s.MudWeightPpg != null || s.ViscositySec != null || s.FunnelNoSec != null) ?? false)) checks.Add(new("Mud", ValidationService.MSG_NoMudData));
        // The measured depth falls back to the mud depth, so the check fires only when both are
        // null.
        if ((report.MeasuredDepthFt ?? report.Mud?.DepthFt) == null) checks.Add(new("Mud", ValidationService.MSG_NoSampleDepth));
        if (string.IsNullOrWhiteSpace(report.RecommendedTourTreatments)) checks.Add(new("Mud", ValidationService.MSG_NoTourTreat));
        if (report.Inventory != null) foreach (var dup in DuplicatedInventoryRows(report.Inventory)) checks.Add(new("Fix", dup));
        if (report.WellSheet?.Nozzles32nd?.Any(x => x is <= 0 or > 32) == true) checks.Add(new("Mud", ValidationService.MSG_NozzleRange));
        if (report.Volume != null)
        {
            // Analyze reads the stored end-minus-circulating figure without recalculating it, and
            // creates an empty Summary on the volume data if none exists.
            var insight = VolumeBalanceEngine.Analyze(report.Volume);
            if (!insight.Balanced) checks.Add(new("Mud", insight.Message));
        }
        if (checks.Count == 0) checks.Add(new("Ready", ValidationService.MSG_ReadinessReady));
        return checks;
    }

    internal static bool IsInventoryActive(ProductInventoryRow r) =>
        r.Initial.GetValueOrDefault() != 0 ||
        r.Received.GetValueOrDefault() != 0 ||
        r.Returned.GetValueOrDefault() != 0 ||
        r.Adjusted.GetValueOrDefault() != 0 ||
        r.Used.GetValueOrDefault() != 0 ||
        r.Final.GetValueOrDefault() != 0;

    internal static (decimal?, decimal?, decimal?, decimal?, decimal?, decimal?) GetInventoryQuantities(ProductInventoryRow p) =>
        (p.Initial, p.Received, p.Returned, p.Adjusted, p.Used, p.Final);

    /// <summary>
    /// Only rows with a product name and at least one nonzero quantity take part. Names are trimmed
    /// and compared case-insensitively, so active rows "Barite" and " barite " produce one message,
    /// whose unit comes from the group's first row.
    /// </summary>
    public static IEnumerable<string> DuplicatedInventoryRows(InventoryReportData inventory) =>
        inventory.Rows
            .Where(r => !string.IsNullOrWhiteSpace(r.Product) && IsInventoryActive(r))
            .GroupBy(r => r.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .Where(g => g.Count() > 1)
            .Select(g => string.IsNullOrWhiteSpace(g.First().Unit) ? ValidationService.MSG_InventoryDupMsgT() : ValidationService.MSG_InventoryDupMsgUnit(string.Format(ValidationService.MSG_InventoryDupFmt, g.Key, g.First().Unit.Trim())));
}
