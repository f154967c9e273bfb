/*
 * Holds lease and non-lease barrel volumes and the volume footer totals as nullable decimals, so
 * any entry may be unset. LeaseVolume.Rows pairs each of its four fields with a localized label
 * and get/set delegates, so a caller can read or fill all four in one loop.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// The "Lease Volume" sub-block: four rows, in the order they're displayed.
/// </summary>
public sealed class LeaseVolume
{
    public decimal? LeasedReceivedBbl { get; set; }
    public decimal? LeasedReturnedBbl { get; set; }
    public decimal? NonLeasedReceivedBbl { get; set; }
    public decimal? NonLeasedReturnedBbl { get; set; }

    /// <summary>
    /// A new list is built on each call, so the labels are read at that moment; any field added to
    /// the class needs its own tuple here to appear.
    /// </summary>
    public static IReadOnlyList<(string Label, Func<LeaseVolume, decimal?> Get, Action<LeaseVolume, decimal?> Set)> Rows() =>
    [
        (Loc.L.LeaseVolLeasedRec, c => c.LeasedReceivedBbl, (c, v) => c.LeasedReceivedBbl = v),
        (Loc.L.LeaseVolLeasedRet, c => c.LeasedReturnedBbl, (c, v) => c.LeasedReturnedBbl = v),
        (Loc.L.LeaseVolNonLeasedRec, c => c.NonLeasedReceivedBbl, (c, v) => c.NonLeasedReceivedBbl = v),
        (Loc.L.LeaseVolNonLeasedRet, c => c.NonLeasedReturnedBbl, (c, v) => c.NonLeasedReturnedBbl = v),
    ];
}

/// <summary>
/// The full-width footer block of the volume section.
/// </summary>
public sealed class VolumeFooterTotals
{
    public decimal? TotalStorageVolBbl { get; set; }
    public decimal? TotalOnLocationBbl { get; set; }
    public decimal? CumulativeLeasedBbl { get; set; }
    public decimal? VolumeDifferenceBbl { get; set; }
    public decimal? PriorCumulativeLeasedBbl { get; set; }
}
