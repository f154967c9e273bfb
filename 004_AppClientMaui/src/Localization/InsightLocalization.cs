/*
 * Turns a well-sheet insight code into localized text.
 */
using static VeldaNex.Core.Services.WellSheetEngines;

namespace App.Client.Maui.Localization;

public static class InsightLocalization
{
    /// <summary>
    /// Only string_short and string_covers_md format insight.Args into their templates, and any
    /// code without a case, including an unknown one, yields the generic recalculated message.
    /// </summary>
    public static string WellSheet(ILocalizationService loc, Insight insight) => insight.Code switch
    {
        "string_short" => string.Format(loc.Get("Insight_StringShort"), insight.Args),
        "tfa_small" => loc.Get("Insight_TfaSmall"),
        "tfa_large" => loc.Get("Insight_TfaLarge"),
        "string_covers_md" => string.Format(loc.Get("Insight_StringCoversMd"), insight.Args),
        _ => loc.Get("Insight_WellRecalculated"),
    };
}
