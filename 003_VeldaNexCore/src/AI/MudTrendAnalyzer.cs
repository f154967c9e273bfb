/*
 * Compares a daily report with the latest earlier report and adds trend insights for mud weight,
 * plastic viscosity, measured depth and volume balance. AddTrendInsights picks the previous
 * report, then runs the four checks in a fixed order. Each check appends at most one insight to
 * the caller's list, so the list gains zero to four entries. Each check reads values through
 * fallbacks, such as the calculation sample before the mud-level value, or report depth before
 * well sheet depth. A check stays silent when either side is missing or the change is below its
 * threshold. All insights are Trend category with confidence 1.0 and localized texts.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.AI;

public static class MudTrendAnalyzer
{
    /// <summary>
    /// The prior list need not be sorted or filtered, because selection happens here. With no
    /// earlier report nothing is added, and the list is only appended to, never cleared.
    /// </summary>
    public static void AddTrendInsights(List<MudAiInsight> list, DailyReport current, IReadOnlyList<DailyReport> prior)
    {
        // Reports on the same date as current still count when their report number is lower, and
        // ties fall to the higher of those; current itself is excluded by Id.
        var previous = prior
            .Where(r => r.Id != current.Id && (r.ReportDate < current.ReportDate
                || (r.ReportDate == current.ReportDate && r.ReportNumber < current.ReportNumber)))
            .OrderByDescending(r => r.ReportDate)
            .ThenByDescending(r => r.ReportNumber)
            .FirstOrDefault();

        if (previous is null) return;

        AddMudWeightTrend(list, current, previous);
        AddViscosityTrend(list, current, previous);
        AddDepthTrend(list, current, previous);
        AddVolumeTrend(list, current, previous);
    }

    private static void AddMudWeightTrend(List<MudAiInsight> list, DailyReport current, DailyReport previous)
    {
        // EnsureStructure is called on both mud sets before the sample lookup; the viscosity
        // check, which runs next, reads the same data without calling it again.
        current.Mud?.EnsureStructure();
        previous.Mud?.EnsureStructure();
        var currentWeight = MudWeightForTrend(current.Mud);
        var previousWeight = MudWeightForTrend(previous.Mud);
        if (!currentWeight.HasValue || !previousWeight.HasValue) return;

        var delta = currentWeight.Value - previousWeight.Value;
        // Changes under 0.3 ppg are ignored, 0.3 up to 0.8 are Low, and 0.8 or more are Important.
        // For example, 10.2 to 11.1 gives +0.9, which is Important with the rise suggestion, while
        // any fall picks the fall suggestion.
        if (Math.Abs(delta) < 0.3m) return;

        list.Add(new MudAiInsight(
            MudLocalizedContent.Insight(MudTextKeys.InsightMwTrendTitle).Resolve(),
            MudAiInsightCategory.Trend,
            Math.Abs(delta) >= 0.8m ? MudAiSeverity.Important : MudAiSeverity.Low,
            MudLocalizedContent.Insight(MudTextKeys.InsightMwTrendCard).Resolve(),
            MudLocalizedContent.Format(MudTextKeys.InsightMwTrendDetail, previousWeight.Value.ToString("0.0"),
                currentWeight.Value.ToString("0.0"), delta).Resolve(),
            delta > 0m
                ? MudLocalizedContent.Insight(MudTextKeys.InsightMwTrendRiseSuggestion).Resolve()
                : MudLocalizedContent.Insight(MudTextKeys.InsightMwTrendFallSuggestion).Resolve(),
            1.0));
    }

    private static void AddViscosityTrend(List<MudAiInsight> list, DailyReport current, DailyReport previous)
    {
        var currentValues = PlasticYieldForTrend(current.Mud);
        var previousValues = PlasticYieldForTrend(previous.Mud);
        if (currentValues.PvCp is null || previousValues.PvCp is null) return;

        var pvDelta = currentValues.PvCp.Value - previousValues.PvCp.Value;
        // Only a plastic viscosity rise of at least 8 cP counts, and falls never produce an
        // insight. For example, 18 to 27 cP gives a delta of 9, reported as Low and formatted
        // without decimals.
        if (pvDelta < 8m) return;

        list.Add(new MudAiInsight(
            MudLocalizedContent.Insight(MudTextKeys.InsightYpTrendTitle).Resolve(),
            MudAiInsightCategory.Trend,
            MudAiSeverity.Low,
            MudLocalizedContent.Insight(MudTextKeys.InsightYpTrendCard).Resolve(),
            MudLocalizedContent.Format(MudTextKeys.InsightYpTrendDetail, pvDelta.ToString("0"),
                previousValues.PvCp.Value.ToString("0"), currentValues.PvCp.Value.ToString("0")).Resolve(),
            MudLocalizedContent.Insight(MudTextKeys.InsightYpTrendSuggestion).Resolve(),
            1.0));
    }

    private static void AddDepthTrend(List<MudAiInsight> list, DailyReport current, DailyReport previous)
    {
        var currentMd = current.MeasuredDepthFt ?? current.WellSheet?.General.MdFt;
        var previousMd = previous.MeasuredDepthFt ?? previous.WellSheet?.General.MdFt;
        // An equal or shallower current depth returns early, so only drilled-ahead footage is
        // considered.
        if (currentMd is null || previousMd is null || currentMd <= previousMd) return;

        var delta = currentMd.Value - previousMd.Value;
        // The gain must exceed 500 ft: 8000 to 8500 adds nothing, while 8000 to 8650 adds a Review
        // insight showing 650.
        if (delta <= 500m) return;

        list.Add(new MudAiInsight(
            MudLocalizedContent.Insight(MudTextKeys.InsightDepthTrendTitle).Resolve(),
            MudAiInsightCategory.Trend,
            MudAiSeverity.Review,
            MudLocalizedContent.Insight(MudTextKeys.InsightDepthTrendCard).Resolve(),
            MudLocalizedContent.Format(MudTextKeys.InsightDepthTrendDetail, delta.ToString("0")).Resolve(),
            MudLocalizedContent.Insight(MudTextKeys.InsightDepthTrendSuggestion).Resolve(),
            1.0));
    }

    private static void AddVolumeTrend(List<MudAiInsight> list, DailyReport current, DailyReport previous)
    {
        if (current.Volume is null || previous.Volume is null) return;
        // Both volume sets are recalculated before their footers are read. A missing footer or
        // difference counts as zero, and signs are dropped.
        VolumeBalanceEngine.Recalculate(current.Volume);
        VolumeBalanceEngine.Recalculate(previous.Volume);
        var currentBalance = Math.Abs(current.Volume.Footer?.VolumeDifferenceBbl ?? 0m);
        var previousBalance = Math.Abs(previous.Volume.Footer?.VolumeDifferenceBbl ?? 0m);

        // Flags only when the absolute imbalance grows by more than 5 bbl: a previous 2.0 with a
        // current 7.5 is flagged, but a current 7.0 is not.
        if (currentBalance <= previousBalance + 5m) return;

        list.Add(new MudAiInsight(
            MudLocalizedContent.Insight(MudTextKeys.InsightVolumeTrendTitle).Resolve(),
            MudAiInsightCategory.Trend,
            MudAiSeverity.Low,
            MudLocalizedContent.Insight(MudTextKeys.InsightVolumeTrendCard).Resolve(),
            MudLocalizedContent.Format(MudTextKeys.InsightVolumeTrendDetail, previousBalance.ToString("0.0"), currentBalance.ToString("0.0")).Resolve(),
            MudLocalizedContent.Insight(MudTextKeys.InsightVolumeTrendSuggestion).Resolve(),
            1.0));
    }

    private static decimal? MudWeightForTrend(MudProperties? mud)
    {
        if (mud is null) return null;
        // An out-of-range CalculationSampleIndex, or a sample without a weight, falls back to the
        // mud-level weight.
        return mud.Samples.ElementAtOrDefault(mud.CalculationSampleIndex)?.MudWeightPpg ?? mud.MudWeightPpg;
    }

    private static (decimal? PvCp, decimal? YpLbPer100Ft2) PlasticYieldForTrend(MudProperties? mud)
    {
        if (mud is null) return (null, null);
        // Uses the same sample lookup as the weight helper; each of the two values falls back to
        // its mud-level field on its own.
        var sample = mud.Samples.ElementAtOrDefault(mud.CalculationSampleIndex);
        return (
            sample?.PlasticViscosityCp ?? mud.PlasticViscosityCp,
            sample?.YieldPointLbPer100ft2 ?? mud.YieldPointLbPer100ft2);
    }
}
