/*
 * Formats survey-tab insight messages. Each method fetches one localized template by key and fills
 * its placeholders with string.Format, using the current culture for numbers.
 */
using App.Client.Maui.Localization.Keys;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Localization;

public static class SurveyTabLocalization
{
    public static string NoStations(ILocalizationService loc)
        => loc.Get(SurveyInsightKeys.NoStations);

    public static string StationCount(ILocalizationService loc, int count)
        => string.Format(loc.Get(SurveyInsightKeys.Stations), count);

    public static string HighDls(ILocalizationService loc, decimal dls)
        => string.Format(loc.Get(SurveyInsightKeys.HighDls), dls);

    public static string HighInc(ILocalizationService loc, decimal inc)
        => string.Format(loc.Get(SurveyInsightKeys.HighInc), inc);

    /// <summary>
    /// lastMd fills placeholder {0} and reportMd fills {1}.
    /// </summary>
    public static string SurveyShort(ILocalizationService loc, decimal lastMd, decimal reportMd)
        => string.Format(loc.Get(SurveyInsightKeys.SurveyShort), lastMd, reportMd);
}
