/*
 * Thin wrappers that fetch survey insight templates and fill their placeholders with
 * string.Format, so callers pass raw numbers and the template decides where and how they appear.
 * SurveyShort passes the last station depth before the report depth.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class SurveyTabLocalization
{
    public static string NoStations(ILocalizationService loc) =>
        loc.Get("Survey_Insight_NoStations");

    public static string StationCount(ILocalizationService loc, int count) =>
        string.Format(loc.Get("Survey_Insight_StationCount"), count);

    public static string HighDls(ILocalizationService loc, decimal dls) =>
        string.Format(loc.Get("Survey_Insight_HighDls"), dls);

    public static string HighInc(ILocalizationService loc, decimal inc) =>
        string.Format(loc.Get("Survey_Insight_HighInc"), inc);

    public static string SurveyShort(ILocalizationService loc, decimal lastMd, decimal reportMd) =>
        string.Format(loc.Get("Survey_Insight_Short"), lastMd, reportMd);
}
