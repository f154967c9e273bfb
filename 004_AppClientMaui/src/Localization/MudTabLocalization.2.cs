/*
 * Turns stored mud-tab keys into localized labels and builds a one-line mud insight. Each label
 * method returns its input unchanged when it has no mapping. FormatInsight checks the selected
 * sample against fixed limits, using report-level values where the sample has none, and joins the
 * resulting messages.
 */
using App.Client.Maui.Localization.Keys;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Localization;

public static class MudTabLocalization
{
    /// <summary>
    /// The lookup key is built by prefixing PropertyLabelKeys.Prefix, so any key is accepted
    /// without checking it against a list.
    /// </summary>
    public static string Property(ILocalizationService loc, string key)
        => loc.Get(PropertyLabelKeys.Prefix + key);

    public static string Spec(ILocalizationService loc, string mudKey) => mudKey switch
    {
        MudKeys.MudWeight => loc.Get(SpecLabelKeys.MudMw),
        MudKeys.YP => loc.Get(SpecLabelKeys.Yp),
        MudKeys.PV => loc.Get(SpecLabelKeys.Pv),
        MudKeys.MudMwPpg => loc.Get(SpecLabelKeys.MudMwPpg),
        MudKeys.ElectricalStability => loc.Get(SpecLabelKeys.ElectricalStability),
        MudKeys.Ph => loc.Get(SpecLabelKeys.Ph),
        MudKeys.FunnelViscosity => loc.Get(SpecLabelKeys.FunnelViscosity),
        MudKeys.FluidLoss => loc.Get(SpecLabelKeys.FluidLoss),
        _ => mudKey
    };

    public static string Rheology(ILocalizationService loc, string key) => key switch
    {
        var k when k == MudKeys.Temp600 => loc.Get(RheologyKeys.Tmp600),
        var k when k == MudKeys.Temp300 => loc.Get(RheologyKeys.Tmp300),
        _ => key
    };

    public static string MudSystemType(ILocalizationService loc, string stored) => stored switch
    {
        var s when s == MudSystemEn.WaterBased => loc.Get(MudSystemTypeKeys.WaterBased),
        var s when s == MudSystemEn.OilBased => loc.Get(MudSystemTypeKeys.OilBased),
        var s when s == MudSystemEn.Synthetic => loc.Get(MudSystemTypeKeys.Synthetic),
        _ => stored
    };

    /// <summary>
    /// The sample index is appended to SampleNumberKeys.Prefix as-is, with no range check.
    /// </summary>
    public static string Sample(ILocalizationService loc, int index)
        => loc.Get($"{SampleNumberKeys.Prefix}{index}");

    public static string FormatInsight(ILocalizationService loc, MudProperties data)
    {
        data.EnsureStructure();
        // Uses the sample at CalculationSampleIndex, or the first sample when that index is out of
        // range. With no samples, sample is null and every reading below comes from data itself.
        var sample = data.Samples.ElementAtOrDefault(data.CalculationSampleIndex) ?? data.Samples.FirstOrDefault();
        var concerns = new List<string>();

        // A weight outside 8–18 ppg is flagged, so 18.2 adds the outside-reference message. A
        // missing weight adds the lab-test message instead.
        var mw = sample?.MudWeightPpg ?? data.MudWeightPpg;
        if (!mw.HasValue)
            concerns.Add(loc.Get(InsightKeys.MudWeigherReadLabTest));
        else if (mw < 8m || mw > 18m)
            concerns.Add(string.Format(loc.Get(InsightKeys.MudWeigherOutsideRef), mw));

        var spec = data.Specifications.MudMwPpg;
        // Off-spec means more than 0.3 ppg from the specified weight. For example, spec 10.0 with
        // a reading of 10.4 gives a gap of 0.4, so the message is added.
        if (spec.HasValue && mw.HasValue && Math.Abs(mw.Value - spec.Value) > 0.3m)
            concerns.Add(string.Format(loc.Get(InsightKeys.MudWeigherOffSpec), spec));

        var pv = sample?.PlasticViscosityCp ?? data.PlasticViscosityCp;
        if (pv.HasValue && pv > 50m)
            concerns.Add(string.Format(loc.Get(InsightKeys.MudFunnelChangePv), pv));

        var yp = sample?.YieldPointLbPer100ft2 ?? data.YieldPointLbPer100ft2;
        if (yp.HasValue && yp > 25m)
            concerns.Add(string.Format(loc.Get(InsightKeys.MudFunnelChangeYp), yp));

        if (sample?.ContaminationNotes is { } con && !string.IsNullOrWhiteSpace(con))
            concerns.Add(loc.Get(InsightKeys.MudContaminationReview));

        // ArrowPrefixKeys.Prefix goes between messages, not before the first one.
        return concerns.Count == 0
            ? loc.Get(InsightKeys.NoMajorConcerns)
            : string.Join(ArrowPrefixKeys.Prefix, concerns);
    }
}
