/*
 * Computes daily mud volume totals and judges whether they balance. Recalculate fills in a
 * VolumeReportData in place: it sums pits, storage, additions, losses and transfers. It then
 * derives circulating, end, end-minus-circulating, on-location and leased figures, each step
 * reading values that earlier steps wrote. Analyze grades the end-minus-circulating gap, and
 * RecalculateAndRepairStart can rewrite the start volume so that end matches circulating.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class VolumeBalanceEngine
{
    public sealed record Insight(bool Balanced, decimal DiscrepancyBbl, string Message, string Severity);

    public static VolumeReportData Recalculate(VolumeReportData v)
    {
        // Summary must run first because every later step dereferences the sub-objects it creates.
        // The remaining order follows dependencies: End needs both transfer sums, and EndMinusCirc
        // needs End and Circulating.
        Summary(v);
        Pits(v);
        Storage(v);
        Additions(v);
        Losses(v);
        Transfers(v);
        SumTransfers(v);
        Circulating(v);
        End(v);
        EndMinusCirc(v);
        TotalOnLocation(v);
        CumulativeLease(v);
        VolumeDifference(v);
        return v;
    }

    public static Insight Analyze(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var diff = v.Summary.EndMinusCircBbl ?? 0;
        // Bands use the absolute gap: under 0.5 bbl is balanced and under 5 is minor. For example,
        // a diff of -3.2 gives Balanced false with the message showing -3.20.
        if (Math.Abs(diff) < 0.5m) return new(true, diff, ValidationService.MSG_VolBalanced, "Ready");
        if (Math.Abs(diff) < 5m) return new(false, diff, $"Minor volume difference of {diff:0.00} bbl. Review start, pits, additions, and losses.", "Mud");
        return new(false, diff, $"Volume does not balance by {diff:0.00} bbl. Review start, pits, additions, and losses.", ValidationService.SeverityReview);
    }

    private static void Summary(VolumeReportData g) { g.Summary ??= new(); g.Footer ??= new(); g.Additions ??= new(); g.Losses ??= new(); g.Transfers ??= new(); g.ActivePits ??= new(); g.StoragePits ??= new(); g.Lease ??= new(); }
    private static void Circulating(VolumeReportData g) => g.Summary.CirculatingBbl = (g.Summary.HoleBbl ?? 0) + (g.Summary.PitBbl ?? 0);
    private static void Pits(VolumeReportData g) => g.Summary.PitBbl = g.ActivePits.Sum(p => p.VolumeBbl ?? 0);
    private static void Storage(VolumeReportData g) => g.Footer.TotalStorageVolBbl = g.StoragePits.Sum(p => p.VolumeBbl ?? 0);
    private static void Additions(VolumeReportData g) => g.Summary.AdditionBbl = g.Additions.Sum(a => a.Bbl ?? 0);
    private static void Losses(VolumeReportData g) => g.Summary.LossBbl = g.Losses.Sum(l => l.Bbl ?? 0);
    private static void Transfers(VolumeReportData g) => g.Summary.FromStorageBbl = SumTransferBucket(g.Transfers, true);
    private static void SumTransfers(VolumeReportData g) => g.Summary.ToStorageBbl = SumTransferBucket(g.Transfers, false);
    private static void EndMinusCirc(VolumeReportData g) => g.Summary.EndMinusCircBbl = (g.Summary.EndVolBbl ?? 0) - (g.Summary.CirculatingBbl ?? 0);
    private static void TotalOnLocation(VolumeReportData g) => g.Footer.TotalOnLocationBbl = (g.Summary.CirculatingBbl ?? 0) + (g.Footer.TotalStorageVolBbl ?? 0);
    private static void CumulativeLease(VolumeReportData g) => g.Footer.CumulativeLeasedBbl = (g.Footer.PriorCumulativeLeasedBbl ?? 0) + LeasedNet(g.Lease);
    private static void VolumeDifference(VolumeReportData g) => g.Footer.VolumeDifferenceBbl = (g.Footer.TotalOnLocationBbl ?? 0) - (g.Footer.CumulativeLeasedBbl ?? 0);
    private static decimal LeasedNet(LeaseVolume g) => (g.LeasedReceivedBbl ?? 0) - (g.LeasedReturnedBbl ?? 0);
    /// <summary>
    /// Labels containing Storage&gt; count toward from-storage, and labels with Active&gt; but not
    /// Storage&gt; count toward to-storage. In a list of exactly two lines, a line that its label
    /// does not match is counted by position: the first as from-storage and the second as
    /// to-storage. Amounts are added as absolute values.
    /// </summary>
    private static decimal SumTransferBucket(IReadOnlyList<VolumeLine> lines, bool fromStorage)
    {
        if (lines.Count == 0) return 0m;
        decimal sum = 0m;
        for (var i = 0; i < lines.Count; i++)
        {
            var label = lines[i].Label ?? "";
            bool hit = fromStorage
                ? label.Contains("Storage>", StringComparison.OrdinalIgnoreCase)
                : label.Contains("Active>", StringComparison.OrdinalIgnoreCase) && !label.Contains("Storage>", StringComparison.OrdinalIgnoreCase);
            if (!hit && lines.Count == 2) hit = fromStorage ? i == 0 : i == 1;
            if (hit) sum += Math.Abs(lines[i].Bbl ?? 0);
        }
        return sum;
    }
    /// <summary>
    /// Reverses End with the end volume set equal to circulating, so using the result as start
    /// makes EndMinusCirc zero. For example, circulating 500, additions 50, losses 20 and
    /// from-storage 10 give 460, and End then yields 460 + 50 - 20 + 10 = 500.
    /// </summary>
    public static decimal DeriveStartFromCirculating(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var circ = v.Summary.CirculatingBbl ?? 0;
        var add = v.Summary.AdditionBbl ?? 0;
        var loss = v.Summary.LossBbl ?? 0;
        var fromSt = v.Summary.FromStorageBbl ?? 0;
        var toSt = v.Summary.ToStorageBbl ?? 0;
        return circ - add + loss - fromSt + toSt;
    }

    /// <summary>Detects a start volume far above the circulating volume.</summary>
    public static bool NeedsStartRepair(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var start = v.Summary.StartVolBbl ?? 0;
        var circ = v.Summary.CirculatingBbl ?? 0;
        // With circulating at 400, any start above 600 triggers repair; zero or negative
        // circulating never does.
        return circ > 0 && start > circ * 1.5m;
    }

    public static VolumeReportData RecalculateAndRepairStart(VolumeReportData v, bool force = false)
    {
        // Recalculating first refreshes circulating and the other sums that the repair reads.
        _ = Recalculate(v);
        if (!force && !NeedsStartRepair(v)) return v;
        var circ = v.Summary?.CirculatingBbl ?? 0;
        // Even with force set, no repair happens without a positive circulating volume.
        if (circ <= 0) return v;
        v.Summary!.StartVolBbl = DeriveStartFromCirculating(v);
        // A second pass carries the new start into end, end-minus-circulating and the footer
        // totals.
        _ = Recalculate(v);
        return v;
    }
    private static void End(VolumeReportData g) => g.Summary.EndVolBbl = (g.Summary.StartVolBbl ?? 0) + (g.Summary.AdditionBbl ?? 0) - (g.Summary.LossBbl ?? 0) + (g.Summary.FromStorageBbl ?? 0) - (g.Summary.ToStorageBbl ?? 0);

}
