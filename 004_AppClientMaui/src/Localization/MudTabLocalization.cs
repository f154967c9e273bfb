/*
 * Turns stored mud-report keys and values into display text through ILocalizationService, falling
 * back to the stored text or a definition label when no translation applies. It also builds a
 * one-line mud insight. Property and Spec consult MudStringTable and MudPropertyDefinitions, while
 * Rheology and MudSystemType map a few fixed English strings. FormatInsight reads the calculation
 * sample and checks mud weight, the weight target, PV, YP and contamination notes.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class MudTabLocalization
{
    /// <summary>
    /// The table names a property by its sample field ("mudWeight" is "MudProp_mw"); a property the
    /// table has no caption for shows its definition label.
    /// </summary>
    public static string Property(ILocalizationService loc, string key) =>
        "MudProp_" + key switch
        {
            "mudWeight" => "mw", "chloride" => "chlorides", "funnelViscosity" => "funnel", "calculatedBrineDensity" => "brineMw",
            "calculatedWaterPhase" => "water", "mbtLbBbl" => "mbt", "phEmul" => "ph", "oilWaterRetort" => "owrOil",
            "apiFiltrate" => "apiFl", "hthpFiltrate" => "hthpFl", "hthpTemperature" => "tempHthp", "sandPct" => "sand",
            "calculatedSolidsDryPct" => "solids", "calculatedHgsPct" => "hgs", "calculatedLgsPct" => "lgs", "notes" => "contamination",
            _ => key,
        } is var tableKey && MudStringTable.AllKeys.Contains(tableKey)
            ? loc.Get(tableKey)
            : MudPropertyDefinitions.Properties.FirstOrDefault(p => p.Key == key)?.Label ?? key;

    /// <summary>
    /// Maps a MudSpecificationData property name, or the specification row's definition key, to its label.
    /// A definition key the table has no label for shows the row's own label; any other name is returned unchanged.
    /// </summary>
    public static string Spec(ILocalizationService loc, string mudKey) =>
        mudKey switch
        {
            nameof(MudSpecificationData.MudMwPpg) => loc.Get("MudSpec_Mw"),
            nameof(MudSpecificationData.MudFunnelViscSec) or "funnelViscosity" => loc.Get("MudSpec_Funnel"),
            nameof(MudSpecificationData.MudYieldPoint) => loc.Get("MudSpec_Yp"),
            nameof(MudSpecificationData.MudApiFiltrateMl) or "apiFiltrate" => loc.Get("MudSpec_ApiFl"),
            nameof(MudSpecificationData.MudPh) => loc.Get("MudSpec_Ph"),
            nameof(MudSpecificationData.MudHthpFiltrateMl) or "hthpFiltrate" => loc.Get("MudSpec_HthpFl"),
            nameof(MudSpecificationData.MudLgsPercent) => loc.Get("MudSpec_Lgs"),
            nameof(MudSpecificationData.MudOwrOil) => loc.Get("MudSpec_OwrOil"),
            _ => MudPropertyDefinitions.SpecificationRows.FirstOrDefault(r => r.Key == mudKey).Label ?? mudKey,
        };

    /// <summary>
    /// Keys match exactly, including unit text and the superscript; any other rheology label passes
    /// through unchanged.
    /// </summary>
    public static string Rheology(ILocalizationService loc, string key) =>
        key switch
        {
            "PV (cP)" => loc.Get("MudRheo_Pv"),
            "YP (lbf/100ft²)" => loc.Get("MudRheo_Yp"),
            _ => key,
        };

    /// <summary>
    /// Unrecognised stored values, including other spellings or casing, are shown as stored.
    /// </summary>
    public static string MudSystemType(ILocalizationService loc, string stored) =>
        stored switch
        {
            "Water-based" => loc.Get("Mud_WaterBased"),
            "Oil-based" => loc.Get("Mud_OilBased"),
            "Synthetic" => loc.Get("Mud_Synthetic"),
            _ => stored,
        };

    /// <summary>
    /// The index is inserted into the key with no range check, so 0 yields "Mud_Sample0".
    /// </summary>
    public static string Sample(ILocalizationService loc, int index) =>
        loc.Get($"Mud_Sample{index}");

    public static string FormatInsight(ILocalizationService loc, MudProperties data)
    {
        // Called before Samples and Specifications are read below.
        data.EnsureStructure();
        // An out-of-range calculation index falls back to the first sample. With no samples at
        // all, sample is null and the top-level data values are used instead.
        var sample = data.Samples.ElementAtOrDefault(data.CalculationSampleIndex) ?? data.Samples.FirstOrDefault();
        var issues = new List<string>();

        var mw = sample?.MudWeightPpg ?? data.MudWeightPpg;
        if (mw is null)
            issues.Add(loc.Get("Mud_Insight_MwNotRecorded"));
        else if (mw < 8m || mw > 18m)
            issues.Add(string.Format(loc.Get("Mud_Insight_MwRange"), mw));

        var mwTarget = data.Specifications.MudMwPpg;
        // Off-target only when both values exist and differ by more than 0.1. A reading of 10.0
        // against a 10.1 target passes; 10.25 does not.
        if (mwTarget is not null && mw is not null && Math.Abs(mw.Value - mwTarget.Value) > 0.1m)
            issues.Add(string.Format(loc.Get("Mud_Insight_MwOffTarget"), mwTarget));

        var pv = sample?.PlasticViscosityCp ?? data.PlasticViscosityCp;
        // PV over 50 and YP over 25 each add a message that includes the value.
        if (pv is not null && pv > 50m)
            issues.Add(string.Format(loc.Get("Mud_Insight_PvElevated"), pv));

        var yp = sample?.YieldPointLbPer100ft2 ?? data.YieldPointLbPer100ft2;
        if (yp is not null && yp > 25m)
            issues.Add(string.Format(loc.Get("Mud_Insight_YpElevated"), yp));

        if (!string.IsNullOrWhiteSpace(sample?.ContaminationNotes))
            issues.Add(loc.Get("Mud_Insight_Contamination"));

        // Messages are joined with single spaces in check order; no issues gives the OK text.
        return issues.Count == 0
            ? loc.Get("Mud_Insight_Ok")
            : string.Join(" ", issues);
    }
}
