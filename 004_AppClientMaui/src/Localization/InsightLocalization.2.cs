/*
 * Turns a WellSheet engine insight into display text chosen by its code, filling two of the
 * templates with the insight's arguments.
 */
using VeldaNex.Core.Services.WellSheetEngines;
using Resources;

namespace App.Client.Maui.Localization;

/// <summary>WellSheet 엔진 Insight → UI 문자열.</summary>
public static class InsightLocalization
{
    /// <summary>
    /// Unknown codes get a generic message looked up by a StringTable key. A template that names
    /// more placeholders than Args supplies makes string.Format throw FormatException.
    /// </summary>
    public static string WellSheet(ILocalizationService loc, Insight insight) =>
        insight.Code switch
        {
            Insight.ReturnsWithoutDays =>
                string.Format(loc.Get(LanguageKeys.TaInsRetNd), insight.Args),
            Insight.ReturnsWithoutSolution =>
                loc.Get(LanguageKeys.TaInsRetNs),
            Insight.WellsNoRows =>
                loc.Get(LanguageKeys.TaInsRetNr),
            Insight.WellsNoMatch =>
                string.Format(loc.Get(LanguageKeys.TaInsRetNm), insight.Args),
            _ =>
                loc.Get(StringTable.Xw()),
        };
}
