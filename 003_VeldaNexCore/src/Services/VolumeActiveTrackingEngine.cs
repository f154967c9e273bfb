/*
 * Wraps the volume report calculations: recalculation and start-volume repair go to
 * VolumeBalanceEngine, formation loss to VolumeCalcEngine. EnsureDefaultLines rebuilds the
 * addition, loss and transfer lists so they hold only the standard rows, carrying barrels over
 * from matching existing rows.
 */
using System.Text.RegularExpressions;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Active volume tracking.</summary>
public static class VolumeActiveTrackingEngine
{
    public static VolumeReportData Recalculate(VolumeReportData volume) =>
        VolumeBalanceEngine.Recalculate(volume);

    /// <summary>Recalculate and repair the start volumes.</summary>
    public static VolumeReportData RecalculateWithStartRepair(VolumeReportData volume, bool force = false) =>
        VolumeBalanceEngine.RecalculateAndRepairStart(volume, force);

    /// <summary>Run the start repair only when it is needed.</summary>
    public static VolumeReportData RecalculateWithRepairIfNeeded(VolumeReportData volume)
    {
        // Recalculating first lets NeedsStartRepair judge freshly computed values; both calls'
        // return values are discarded and the passed-in object is returned.
        Recalculate(volume);
        if (VolumeBalanceEngine.NeedsStartRepair(volume))
        {
            RecalculateWithStartRepair(volume);
        }

        return volume;
    }

    public static void ApplyFormationLoss(VolumeReportData volume) =>
        VolumeCalcEngine.ApplyFormationLoss(volume);

    /// <summary>Merge standard additions/losses/transfers, keeping existing volumes by label.</summary>
    public static void EnsureDefaultLines(VolumeReportData volume)
    {
        volume.Additions = MergeLines(volume.Additions, VolumeLine.DefaultAdditions());
        volume.Losses = MergeLines(volume.Losses, VolumeLine.DefaultLosses());
        volume.Transfers = MergeTransfers(volume.Transfers);
    }

    private static List<VolumeLine> MergeLines(IReadOnlyList<VolumeLine> existing, List<VolumeLine> defaults)
    {
        // An empty list yields a copy of the defaults; otherwise blank labels are skipped, labels
        // match ignoring case with the first duplicate winning, non-default rows are dropped and
        // unmatched defaults get null, e.g. rows "a"=40 and "A"=10 give default "A" 40.
        if (existing.Count == 0)
        {
            return [.. defaults];
        }

        var byLabel = existing
            .Where(x => !string.IsNullOrWhiteSpace(x.Label))
            .GroupBy(x => x.Label, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        return defaults.Select(d =>
            byLabel.TryGetValue(d.Label, out var row)
                ? new VolumeLine { Label = d.Label, Bbl = row.Bbl }
                : new VolumeLine { Label = d.Label, Bbl = null }).ToList();
    }

    private static List<VolumeLine> MergeTransfers(IReadOnlyList<VolumeLine> existing)
    {
        var defaults = VolumeLine.DefaultTransfers();
        if (existing.Count == 0)
        {
            return defaults;
        }

        // FROM is a substring test, while TO must be a whole word in a row lacking FROM, so "from
        // pit 1 to pit 2" counts only as source.
        var from = existing.FirstOrDefault(x => x.Label.Contains("FROM", StringComparison.OrdinalIgnoreCase));
        var to = existing.FirstOrDefault(x => Regex.IsMatch(x.Label, @"\bTO\b", RegexOptions.IgnoreCase)
            && !x.Label.Contains("FROM", StringComparison.OrdinalIgnoreCase));

        // Fallbacks go by position: a lone row "To pit" of 20 serves as both source and
        // destination, so both outputs get 20.
        if (from == null && existing.Count > 0)
        {
            from = existing[0];
        }

        if (to == null && existing.Count > 1)
        {
            to = existing[1];
        }

        return
        [
            new VolumeLine { Label = defaults[0].Label, Bbl = from?.Bbl },
            new VolumeLine { Label = defaults[1].Label, Bbl = to?.Bbl }
        ];
    }
}
