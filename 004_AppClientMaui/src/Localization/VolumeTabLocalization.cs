/*
 * Localizes stored volume-balance line names and turns a VolumeBalanceEngine insight into one
 * sentence. Line trims the stored name and looks it up case-insensitively, returning the stored
 * name when it is not listed. FormatInsight picks balanced, minor or significant text from the
 * rounded discrepancy.
 */
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class VolumeTabLocalization
{
    private static readonly Dictionary<string, string> LineKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Other mud"] = "VolLine_OtherMud",
        ["Diesel"] = "VolLine_Diesel",
        ["Water"] = "VolLine_Water",
        ["Products"] = "VolLine_Products",
        ["Barite increase"] = "VolLine_BariteIncrease",
        ["Formation"] = "VolLine_Formation",
        ["Cuttings"] = "VolLine_Cuttings",
        ["Cuttings/retention"] = "VolLine_CuttingsRetention",
        ["Seepage"] = "VolLine_Seepage",
        ["Dump"] = "VolLine_Dump",
        ["Shakers"] = "VolLine_Shakers",
        ["Centrifuge"] = "VolLine_Centrifuge",
        ["Evaporation"] = "VolLine_Evaporation",
        ["Pit cleaning"] = "VolLine_PitCleaning",
        ["Surface Leaks"] = "VolLine_SurfaceLeaks",
        ["Tripping"] = "VolLine_Tripping",
        ["From storage"] = "VolLine_FromStorage",
        ["To storage"] = "VolLine_ToStorage",
        ["Leased mud received"] = "VolLine_LeasedReceived",
        ["Leased mud returned"] = "VolLine_LeasedReturned",
        ["Non-leased mud received"] = "VolLine_NonLeasedReceived",
        ["Non-leased mud returned"] = "VolLine_NonLeasedReturned"
    };

    public static string Line(ILocalizationService loc, string stored) =>
        LineKeys.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    public static string FormatInsight(ILocalizationService loc, VolumeBalanceEngine.Insight insight)
    {
        if (insight.Balanced)
            return loc.Get("Vol_Insight_Balanced");
        // A null rounding result counts as 0. The sign is kept for display, but the threshold uses
        // the absolute value, so -4.9 bbl is minor and -5 is significant.
        var bbl = VolumeReportRounding.Round(insight.DiscrepancyBbl) ?? 0m;
        return Math.Abs(bbl) < 5m
            ? string.Format(loc.Get("Vol_Insight_Minor"), bbl)
            : string.Format(loc.Get("Vol_Insight_Significant"), bbl);
    }
}
