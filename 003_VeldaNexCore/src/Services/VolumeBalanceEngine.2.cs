using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Deterministic recalculation for the daily volume-accountability sheet.
///
/// End Vol (bbl.) = Start Vol + Additions − Losses + From Storage − To Storage
/// Circulating Vol (bbl.) = Hole Volume + Surface Pit Volume
/// End − Circulating (bbl.) = End Vol − Circulating Volume
/// Total On Location (bbl.) = Circulating Volume + Storage Volume
/// Volume Difference (bbl.) = Total On Location − Cumulative Leased
///
/// Circulating = PitBbl (surface pits only) + HoleBbl. Rig storage is On Location,
/// not circulating. A Start Vol much larger than circulating can be replaced by
/// the value back-calculated from circulating.
/// </summary>
public static class VolumeBalanceEngine
{
    /// <summary>Text of the formation-absorption loss row ("Formation / Solids Control").</summary>
    public const string FormationAbsorptionLabel = "Formation";

    /// <summary>
    /// Mutates and returns the same instance. Null sections are created first so every later sum
    /// can assume non-null lists and rows. Null line volumes count as zero.
    /// </summary>
    public static VolumeReportData Recalculate(VolumeReportData v)
    {
        v.Summary   ??= new VolumeSummaryRow();
        v.Footer    ??= new VolumeFooterTotals();
        v.Additions ??= new List<VolumeLine>();
        v.Losses    ??= new List<VolumeLine>();
        v.Transfers ??= new List<VolumeLine>();
        v.ActivePits  ??= new List<PitEntry>();
        v.StoragePits ??= new List<PitEntry>();
        v.Lease       ??= new LeaseVolume();

        v.Summary.PitBbl = v.ActivePits.Sum(p => p.VolumeBbl ?? 0m);
        v.Footer.TotalStorageVolBbl = v.StoragePits.Sum(p => p.VolumeBbl ?? 0m);

        v.Summary.AdditionBbl = v.Additions.Sum(l => l.Bbl ?? 0m);
        v.Summary.LossBbl     = v.Losses.Sum(l => l.Bbl ?? 0m);
        v.Summary.FromStorageBbl = SumTransfer(v.Transfers, fromStorage: true);
        v.Summary.ToStorageBbl   = SumTransfer(v.Transfers, fromStorage: false);

        // Only surface pits and hole count as circulating; storage pits go to the on-location
        // total instead.
        v.Summary.CirculatingBbl =
            (v.Summary.HoleBbl ?? 0m) + (v.Summary.PitBbl ?? 0m);

        // Example: start 800, additions 50, losses 20, from storage 30, to storage 10 gives end
        // 850.
        v.Summary.EndVolBbl =
            (v.Summary.StartVolBbl ?? 0m)
            + (v.Summary.AdditionBbl ?? 0m)
            - (v.Summary.LossBbl ?? 0m)
            + (v.Summary.FromStorageBbl ?? 0m)
            - (v.Summary.ToStorageBbl ?? 0m);

        v.Summary.EndMinusCircBbl =
            (v.Summary.EndVolBbl ?? 0m) - (v.Summary.CirculatingBbl ?? 0m);

        v.Footer.TotalOnLocationBbl =
            (v.Summary.CirculatingBbl ?? 0m)
            + (v.Footer.TotalStorageVolBbl ?? 0m);

        // Cumulative leased carries forward the prior total plus today's received minus returned,
        // e.g. 400 + (60 − 15) = 445.
        v.Footer.CumulativeLeasedBbl =
            (v.Footer.PriorCumulativeLeasedBbl ?? 0m) + LeaseNet(v.Lease);

        v.Footer.VolumeDifferenceBbl =
            (v.Footer.TotalOnLocationBbl ?? 0m)
            - (v.Footer.CumulativeLeasedBbl ?? 0m);

        return v;
    }

    /// <summary>Outcome of comparing End Vol with circulating volume.</summary>
    public sealed record Insight(bool Balanced, decimal DiscrepancyBbl, string Message, string Severity);

    /// <summary>
    /// Thresholds on the absolute discrepancy: under 0.5 bbl is balanced, under 5 is a Warning, 5
    /// or more is Critical. The message format always shows a sign, e.g. +3.2 or -7.
    /// </summary>
    public static Insight Analyze(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var d = v.Summary.EndMinusCircBbl ?? 0m;
        if (Math.Abs(d) < 0.5m)
            return new Insight(true, d, "Balanced", "OK");

        if (Math.Abs(d) < 5m)
            return new Insight(false, d,
                $"End Vol and circulating are off by {d:+0.#;-0.#} bbl only.", "Warning");

        return new Insight(false, d,
            $"End Vol differs from circulating by {d:+0.#;-0.#} bbl — verify transfers and leased volume.",
            "Critical");
    }

    /// <summary>
    /// A null lease counts as zero net.
    /// </summary>
    private static decimal LeaseNet(LeaseVolume? g) =>
        (g?.LeasedReceivedBbl ?? 0m) - (g?.LeasedReturnedBbl ?? 0m);

    private static decimal SumTransfer(IReadOnlyList<VolumeLine> lines, bool fromStorage)
    {
        if (lines.Count == 0) return 0m;

        decimal total = 0m;
        for (int i = 0; i < lines.Count; i++)
        {
            var label = lines[i].Label ?? "";
            // A label containing both phrases counts only as From Storage, so one row is never
            // summed on both sides.
            bool match = fromStorage
                ? label.Contains("From Storage", StringComparison.OrdinalIgnoreCase)
                : label.Contains("To Storage", StringComparison.OrdinalIgnoreCase)
                  && !label.Contains("From Storage", StringComparison.OrdinalIgnoreCase);

            // Fallback for generic labels (Row A/B): first row = from, second = to.
            if (!match && lines.Count == 2)
                match = fromStorage ? i == 0 : i == 1;

            // Signs are dropped; direction comes from the label or row position, not the entered
            // sign.
            if (match)
                total += Math.Abs(lines[i].Bbl ?? 0m);
        }

        return total;
    }

    /// <summary>
    /// Back-calculate Start Vol from circulating and the day's movements:
    /// Start = Circulating − Additions + Losses − From Storage + To Storage.
    /// </summary>
    public static decimal DeriveStartFromCirculating(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var circ = v.Summary.CirculatingBbl ?? 0m;
        var addition = v.Summary.AdditionBbl ?? 0m;
        var loss = v.Summary.LossBbl ?? 0m;
        var fromSto = v.Summary.FromStorageBbl ?? 0m;
        var toSto = v.Summary.ToStorageBbl ?? 0m;
        // Inverse of the End Vol formula with circulating in place of End Vol, so recalculating
        // afterwards makes End − Circulating zero.
        return circ - addition + loss - fromSto + toSto;
    }

    /// <summary>True when Start Vol is more than 1.5 × circulating volume.</summary>
    public static bool NeedsStartRepair(VolumeReportData v)
    {
        v.Summary ??= new VolumeSummaryRow();
        var start = v.Summary.StartVolBbl ?? 0m;
        var circ = v.Summary.CirculatingBbl ?? 0m;
        // Zero or negative circulating never triggers repair. Example: circulating 600, start
        // above 900 needs repair.
        return circ > 0m && start > circ * 1.5m;
    }

    public static VolumeReportData RecalculateAndRepairStart(VolumeReportData v, bool force = false)
    {
        // Recalculate first so circulating and movement totals are current before the repair check
        // and derivation.
        Recalculate(v);
        if (!force && !NeedsStartRepair(v))
            return v;

        var circ = v.Summary?.CirculatingBbl ?? 0m;
        // Even when forced, a repair is skipped without positive circulating volume.
        if (circ <= 0) return v;

        v.Summary!.StartVolBbl = DeriveStartFromCirculating(v);
        // Second pass rebuilds End Vol and the differences from the new start.
        Recalculate(v);
        return v;
    }
}
