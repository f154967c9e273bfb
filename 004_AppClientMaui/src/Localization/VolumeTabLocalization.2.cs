/*
 * Localizes volume-report line names and turns a volume balance result into a short insight
 * message. Line names are looked up in a case-insensitive map after trimming and fall back to the
 * stored text. The insight picks one of three messages by how far the balance is off.
 */
using App.Client.Maui.Localization.Keys;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class VolumeTabLocalization
{
    public static string Line(ILocalizationService loc, string stored)
        => LineMap.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    public static string FormatInsight(ILocalizationService loc, VolumeBalanceEngine.Insight insight)
    {
        if (insight.Balanced)
            return loc.Get(InsightKeys.VolumeBalancedGood);
        // The discrepancy is rounded with VolumeReportRounding before the 5 bbl test, and a null
        // result counts as zero. For example, -7.2 has a magnitude of 7.2 and gets the check-tank
        // message, while 3 gets the slight-gap one.
        var disc = VolumeReportRounding.Round(insight.DiscrepancyBbl) ?? 0m;
        if (Math.Abs(disc) < 5m)
            return string.Format(loc.Get(InsightKeys.VolumeSlightGap), disc);
        return string.Format(loc.Get(InsightKeys.VolumeCheckTank), disc);
    }

    /// <summary>
    /// Declared after the methods, but it is a static field initializer, so it is set before Line
    /// first reads it. Keys compare ignoring case, like the pump maps.
    /// </summary>
    private static readonly Dictionary<string, string> LineMap = new(StringComparer.OrdinalIgnoreCase)
    {
        [VolumeLine.WellboreAnnulus] = VolumeLabelKeys.WellboreAnnulus,
        [VolumeLine.CasingDrillPipe] = VolumeLabelKeys.CasingDrillPipe,
        [VolumeLine.PumpWhenLastPumped] = VolumeLabelKeys.PumpWhenLastPumped,
        [VolumeLine.Equipment] = VolumeLabelKeys.Equipment,
        [VolumeLine.Tank1] = VolumeLabelKeys.Tank1,
        [VolumeLine.Tank2] = VolumeLabelKeys.Tank2,
        [VolumeLine.Tank3] = VolumeLabelKeys.Tank3,
        [VolumeLine.Tank4] = VolumeLabelKeys.Tank4,
        [VolumeLine.Tank5] = VolumeLabelKeys.Tank5,
        [VolumeLine.Tank6] = VolumeLabelKeys.Tank6,
        [VolumeLine.Tank7] = VolumeLabelKeys.Tank7,
        [VolumeLine.Tank8] = VolumeLabelKeys.Tank8,
        [VolumeLine.Tank9] = VolumeLabelKeys.Tank9,
        [VolumeLine.Tank10] = VolumeLabelKeys.Tank10,
        [VolumeLine.PreviousTotal] = VolumeLabelKeys.PreviousTotal,
        [VolumeLine.AdjustedBbl] = VolumeLabelKeys.AdjustedBbl,
        [VolumeLine.BottomsOut] = VolumeLabelKeys.BottomsOut,
        [VolumeLine.Losses] = VolumeLabelKeys.Losses,
        [VolumeLine.AddedToVolume] = VolumeLabelKeys.AddedToVolume,
        [VolumeLine.MudCaptured] = VolumeLabelKeys.MudCaptured,
        [VolumeLine.MudAdded] = VolumeLabelKeys.MudAdded,
        [VolumeLine.TimedTotal] = VolumeLabelKeys.TimedTotal,
    };
}
