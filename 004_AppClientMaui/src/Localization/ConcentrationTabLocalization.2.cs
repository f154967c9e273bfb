/*
 * Maps the four known pre-mix row keys to localized body text and exposes two fixed insight
 * messages, all through the supplied ILocalizationService. Row keys match ordinally and
 * case-sensitively, and anything else, null included, comes back unchanged.
 */
using App.Bootstrap;

namespace App.Client.Maui.Localization;

/// <summary>Concentration 탭 표시 문자열 (엑셀 시트 행별).</summary>
public static class ConcentrationTabLocalization
{
    /// <summary>행 키에 해당하는 본문. 미매칭이면 rowKey 그대로.</summary>
    public static string PremixRow(ILocalizationService loc, string rowKey) =>
        rowKey switch
        {
            var k when k == UiLocalizationDictionary.PreMixS1 => loc.Get(LanguageKeys.PremixS1Body),
            var k when k == UiLocalizationDictionary.PreMixP2 => loc.Get(LanguageKeys.PremixP2Body),
            var k when k == UiLocalizationDictionary.PreMixR3 => loc.Get(LanguageKeys.PremixR3Body),
            var k when k == UiLocalizationDictionary.PreMixT4 => loc.Get(LanguageKeys.PremixT4Body),
            _ => rowKey,
        };

    /// <summary>
    /// Both insight helpers are plain lookups, so their text follows the service's culture at the
    /// moment of the call.
    /// </summary>
    public static string InsightAuto(ILocalizationService loc) => loc.Get(LanguageKeys.ConInsightAuto);

    public static string InsightEmpty(ILocalizationService loc) => loc.Get(LanguageKeys.ConInsightEmpty);
}
