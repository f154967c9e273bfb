/*
 * Prepares a volume report for display. It first replaces any null section or list with an empty
 * instance, then rounds each barrel figure in place to a whole number and returns the same object.
 * Pit, addition, loss, summary, lease and footer figures keep their sign. Transfer lines and the
 * to/from-storage summary figures are made non-negative. Null figures stay null.
 */
using System;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class VolumeReportRounding
{
    /// <summary>
    /// Rounds displayed volume/balance barrels to whole numbers (away from zero at .5).
    /// </summary>
    public static VolumeReportData ApplyWholeNumbers(VolumeReportData volume)
    {
        // Empty instances fill null sections first, so the loops and field assignments below never
        // dereference null. The caller's report is changed, not copied.
        volume.ActivePits ??= new List<PitEntry>();
        volume.StoragePits ??= new List<PitEntry>();
        volume.Additions ??= new List<VolumeLine>();
        volume.Losses ??= new List<VolumeLine>();
        volume.Transfers ??= new List<VolumeLine>();
        volume.Summary ??= new VolumeSummaryRow();
        volume.Lease ??= new LeaseVolume();
        volume.Footer ??= new VolumeFooterTotals();

        foreach (var pit in volume.ActivePits.Concat(volume.StoragePits))
            pit.VolumeBbl = Round(pit.VolumeBbl);

        foreach (var line in volume.Additions.Concat(volume.Losses))
            line.Bbl = Round(line.Bbl);

        // Transfers are reported as absolute barrels.
        foreach (var line in volume.Transfers)
            line.Bbl = AbsRound(line.Bbl);

        var summary = volume.Summary;
        summary.HoleBbl = Round(summary.HoleBbl);
        summary.PitBbl = Round(summary.PitBbl);
        summary.CirculatingBbl = Round(summary.CirculatingBbl);
        summary.StartVolBbl = Round(summary.StartVolBbl);
        summary.AdditionBbl = Round(summary.AdditionBbl);
        summary.LossBbl = Round(summary.LossBbl);
        // Storage movements follow the transfer rule: -2.5 rounds to -3, then becomes 3.
        summary.FromStorageBbl = AbsRound(summary.FromStorageBbl);
        summary.ToStorageBbl = AbsRound(summary.ToStorageBbl);
        summary.EndVolBbl = Round(summary.EndVolBbl);
        summary.EndMinusCircBbl = Round(summary.EndMinusCircBbl);

        var lease = volume.Lease;
        lease.LeasedReceivedBbl = Round(lease.LeasedReceivedBbl);
        lease.LeasedReturnedBbl = Round(lease.LeasedReturnedBbl);
        lease.NonLeasedReceivedBbl = Round(lease.NonLeasedReceivedBbl);
        lease.NonLeasedReturnedBbl = Round(lease.NonLeasedReturnedBbl);

        var footer = volume.Footer;
        footer.TotalStorageVolBbl = Round(footer.TotalStorageVolBbl);
        footer.TotalOnLocationBbl = Round(footer.TotalOnLocationBbl);
        footer.CumulativeLeasedBbl = Round(footer.CumulativeLeasedBbl);
        footer.VolumeDifferenceBbl = Round(footer.VolumeDifferenceBbl);
        footer.PriorCumulativeLeasedBbl = Round(footer.PriorCumulativeLeasedBbl);

        return volume;
    }

    /// <summary>
    /// Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3, where default banker's
    /// rounding would give 2 and -2.
    /// </summary>
    public static decimal? Round(decimal? value) =>
        value.HasValue ? Math.Round(value.Value, 0, MidpointRounding.AwayFromZero) : null;

    /// <summary>
    /// Rounds before taking the absolute value; because away-from-zero rounding is symmetric, 2.5
    /// and -2.5 both end as 3.
    /// </summary>
    public static decimal? AbsRound(decimal? value) =>
        value.HasValue
            ? Math.Abs(Math.Round(value.Value, 0, MidpointRounding.AwayFromZero))
            : null;
}
