/*
 * Maps premix row keys and the two concentration-insight states to text from the localization
 * service.
 */
namespace App.Client.Maui.Localization;

public static class ConcentrationTabLocalization
{
    /// <summary>
    /// Matching is exact and case-sensitive, so any other key, such as "start", comes back
    /// unchanged.
    /// </summary>
    public static string PremixRow(ILocalizationService loc, string rowKey) => rowKey switch
    {
        "Start" => loc.Get("ConcRow_Start"),
        "Build" => loc.Get("ConcRow_Build"),
        "Used" => loc.Get("ConcRow_Used"),
        "Final" => loc.Get("ConcRow_Final"),
        _ => rowKey
    };

    public static string InsightAuto(ILocalizationService loc)
        => loc.Get("Conc_Insight_Auto");

    public static string InsightEmpty(ILocalizationService loc)
        => loc.Get("Conc_Insight_Empty");
}
