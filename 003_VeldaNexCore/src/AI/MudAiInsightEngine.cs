/*
 * Runs a fixed sequence of rule checks over one daily mud report and its well, and collects the
 * findings as severity-tagged insights in one shared list. Each Add* method reads the report, may
 * call a calculation service, and appends zero or more insights. Trend checks against earlier
 * reports run last, and only when earlier reports are supplied. The collected list is then counted
 * by severity and summarised into a draft remarks sentence, and all of this is returned together
 * as one report.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.AI;

public static class MudAiInsightEngine
{
    public static MudAiInsightReport Analyze(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports = null)
    {
        var insights = new List<MudAiInsight>();

        AddReadiness(insights, well, report);
        AddWellbore(insights, report);
        AddVolume(insights, report);
        AddMud(insights, report);
        AddHydraulics(insights, well, report);
        AddCost(insights, report);
        AddOperations(insights, report);

        if (priorReports != null && priorReports.Count > 0)
            MudTrendAnalyzer.AddTrendInsights(insights, report, priorReports);

        // Only Critical counts here, and Important or Review count as warnings, so Low insights
        // are left out of both totals.
        var critical = insights.Count(i => i.Severity == MudAiSeverity.Critical);
        var warnings = insights.Count(i => i.Severity is MudAiSeverity.Important or MudAiSeverity.Review);
        var draft = BuildDraft(insights, report, well);
        return new MudAiInsightReport(insights, draft, critical, warnings);
    }

    private static void AddReadiness(List<MudAiInsight> insights, Well well, DailyReport report)
    {
        // Readiness runs first on an empty list, so the ids built from insights.Count come out as
        // readiness-0, readiness-1 and so on, in check order.
        foreach (var check in ReportReadinessService.Evaluate(report, well))
        {
            // Only Critical and Review (and readiness "Missing", as Critical) pass through. Any other
            // readiness level becomes Low and is skipped on the next line.
            var severity = check.Level switch
            {
                MudAiSeverity.Critical => MudAiSeverity.Critical,
                MudAiSeverity.Review => MudAiSeverity.Review,
                "Missing" => MudAiSeverity.Critical,
                _ => MudAiSeverity.Low
            };
            if (severity == MudAiSeverity.Low) continue;
            // Some exact readiness messages are swapped for shorter titles, and any message
            // starting with "Customer rule disables:" is matched by prefix; all other messages
            // pass through unchanged.
            insights.Add(new MudAiInsight(
                $"readiness-{insights.Count}",
                MudAiInsightCategory.Compliance,
                severity,
                "Report readiness",
                check.Message == "Wellbore 画面を完了状態へ更新してください。" ? "Complete Wellbore 画面を完了状態へ更新" :
                check.Message == "提出先のPDF出力を有効化してください。" ? "PDF生成が無効です" :
                check.Message.StartsWith("Customer rule disables:") ? "Complete customer 設定" :
                check.Message == "提出前チェックを完了状態へ更新してください。" ? "Complete Submission 画面を完了状態へ更新" :
                check.Message == "Operator profile must be configured in Settings or Well setup before submission." ? "Enter operator details" :
                check.Message,
                severity == MudAiSeverity.Critical ? "Review before generation." : "Review before submission.",
                1));
        }
    }

    private static void AddWellbore(List<MudAiInsight> insights, DailyReport report)
    {
        // All wellbore checks need a well sheet; without one, this group adds nothing.
        if (report.WellSheet == null) return;
        var wellSheet = WellSheetEngines.Analyze(report.WellSheet, report.MeasuredDepthFt);
        if (wellSheet.Severity != MudAiSeverity.Low)
            insights.Add(new MudAiInsight("wellsheet-depth", MudAiInsightCategory.Wellbore, wellSheet.Severity, "Wellbore / depth", wellSheet.Message, "Recalculate depth-dependent checks after wellbore changes.", 1));

        // The report's own measured depth wins, and the sheet's MD is only the fallback. A null
        // depth or inclination fails the pattern tests below, so it raises no insight; for
        // example, 12500 ft is flagged and exactly 12000 ft is not.
        var md = report.MeasuredDepthFt ?? report.WellSheet.General.MdFt;
        var inc = report.WellSheet.General.IncDeg;
        if (md is > 12000m)
            insights.Add(new MudAiInsight("hole-large", MudAiInsightCategory.Wellbore, MudAiSeverity.Review, "Wellbore", $"Hole depth {md:0.#} ft is unusually large for this tool.", "Confirm wellbore section assumptions.", 1));
        if (inc is > 45m)
            insights.Add(new MudAiInsight("inclination-high", MudAiInsightCategory.Wellbore, MudAiSeverity.Review, "Wellbore", $"Inclination {inc:0.#} deg is unusually high.", "Check directional data before submission.", 1));
    }

    private static void AddVolume(List<MudAiInsight> insights, DailyReport report)
    {
        if (report.Volume == null) return;
        // Recalculate updates report.Volume in place before Analyze reads it, so the balance and
        // discrepancy reflect the recalculated totals.
        VeldaNex.Core.Services.VolumeBalanceEngine.Recalculate(report.Volume);
        var volume = VeldaNex.Core.Services.VolumeBalanceEngine.Analyze(report.Volume);
        if (!volume.Balanced)
            insights.Add(new MudAiInsight("volume-discrepancy", MudAiInsightCategory.Volume, volume.Severity, "Volume", AffectedFields(report), SafeReason(report.Volume, volume.DiscrepancyBbl), 1));
        var activeVolume = report.Volume.ActivePits?.Sum(p => p.VolumeBbl ?? 0m) ?? 0m;
        var circulating = report.Volume.Summary?.CirculatingBbl ?? 0m;
        // Both volumes must be positive. With 500 bbl in the active pits the limit is 600 bbl, so
        // 650 bbl circulating is flagged.
        if (circulating > 0 && activeVolume > 0 && circulating > activeVolume * 1.2m)
            insights.Add(new MudAiInsight("circulation-high", MudAiInsightCategory.Volume, MudAiSeverity.Review, "Volume", $"Circulating volume {circulating:0.#} bbl is much higher than active tank volume {activeVolume:0.#} bbl.", "Confirm slug/pill handling and strokes-to-bit.", 1));
    }

    private static string AffectedFields(DailyReport r)
    {
        if (r.Volume == null) return "Date/time, Depth, Volume & Flow, Summary";
        // Analyzes the volume data again to put the discrepancy figure into the insight message.
        var volume = VeldaNex.Core.Services.VolumeBalanceEngine.Analyze(r.Volume);
        return $"Daily mud balance shows a discrepancy of {volume.DiscrepancyBbl:0.#} bbl that requires more context.";
    }

    private static string SafeReason(VolumeReportData volume, decimal discrepancy)
    {
        // Null loss or addition amounts count as zero. For example, losses of 40 bbl, additions of
        // 10 bbl and a discrepancy of -25 bbl pick the mud-loss text. A positive discrepancy picks
        // the additions text, and every other case, including zero, returns the within-tolerance
        // text.
        decimal losses = volume.Losses?.Sum(p => p.Bbl ?? 0m) ?? 0m;
        decimal additions = volume.Additions?.Sum(p => p.Bbl ?? 0m) ?? 0m;
        if (losses > additions && discrepancy < 0m) return "Possible mud loss reduces active tank volume and should be explained in the \"Safe 記録\".";
        if (discrepancy > 0m) return "Additions can increase circulating volume and may explain pill transfer carry-over.";
        return "Volume balance is within tolerance.";
    }

    private static void AddMud(List<MudAiInsight> insights, DailyReport report)
    {
        // EnsureStructure runs before the null check, and the null-conditional call skips it when
        // Mud is null.
        report.Mud?.EnsureStructure();
        if (report.Mud == null) return;
        // An out-of-range calculation index makes ElementAtOrDefault return null, so the first
        // sample is used instead.
        var sample = report.Mud.Samples.ElementAtOrDefault(report.Mud.CalculationSampleIndex) ?? report.Mud.Samples.FirstOrDefault();
        if (sample == null) return;
        // Each sample value falls back to the report-level value when the sample leaves it empty.
        var mw = sample.MudWeightPpg ?? report.Mud.MudWeightPpg;
        var pv = sample.PlasticViscosityCp ?? report.Mud.PlasticViscosityCp;
        var yp = sample.YieldPointLbPer100ft2 ?? report.Mud.YieldPointLbPer100ft2;
        // The bounds are exclusive, so exactly 8 or 18 ppg passes, while a missing weight is
        // flagged.
        if (mw is null or < 8m or > 18m) insights.Add(new MudAiInsight("mw-range", MudAiInsightCategory.Mud, MudAiSeverity.Review, "Mud weight", mw is null ? "Mud weight is missing." : $"Mud weight {mw:0.#} ppg is outside the typical 8–18 ppg range.", "Confirm sample mud weight before ECD use.", 1));
        if (pv is > 50m) insights.Add(new MudAiInsight("pv-high", MudAiInsightCategory.Mud, MudAiSeverity.Review, "Rheology", $"Plastic viscosity {pv:0.#} cP is unusually high.", "Verify viscometer readings.", 1));
        if (yp is > 25m) insights.Add(new MudAiInsight("yp-high", MudAiInsightCategory.Mud, MudAiSeverity.Review, "Rheology", $"Yield point {yp:0.#} lb/100ft² is unusually high.", "Verify viscometer readings.", 1));
        var specMw = report.Mud.Specifications?.MudMwPpg;
        // The tolerance is strict. With a weight of 10.5 ppg against a spec of 10.1 ppg the gap is
        // 0.4, which is flagged with the ECD advice; a gap of exactly 0.3 is not flagged.
        if (specMw.HasValue && mw.HasValue && Math.Abs(mw.Value - specMw.Value) > 0.3m)
            insights.Add(new MudAiInsight("mw-spec-deviation", MudAiInsightCategory.Mud, MudAiSeverity.Important, "Mud weight", $"Mud weight {mw:0.#} ppg deviates from the specification {specMw:0.#} ppg.", mw < specMw ? "Confirm mud weight update is adequate for well conditions; consider whether the specification has been revised." : "Evaluate impact of off-spec mud weight on ECD and formation pressure control.", 1));

        if (!string.IsNullOrWhiteSpace(sample.ContaminationNotes))
            insights.Add(new MudAiInsight("contamination", MudAiInsightCategory.Mud, MudAiSeverity.Review, "Mud", "Contamination noted: " + ReportSentenceGenerator.Sentence(sample.ContaminationNotes), "Confirm mud treatment and sampling before continuing.", 1));
    }

    private static void AddHydraulics(List<MudAiInsight> insights, Well well, DailyReport report)
    {
        try
        {
            var output = ReportOutputEngine.Calculate(well, report);
            // Ids include the section name, so two rows with the same section produce the same id.
            foreach (var row in output.AnnularHydraulics)
            {
                // The limit uses the report-level mud weight, not the sample value chosen in
                // AddMud. When Mud is null the base is 0, so any ECD above 2 ppg is flagged. With
                // 10 ppg mud, an ECD of 12.5 ppg is flagged.
                if (row.EcdPpg is > 0 && row.EcdPpg > (report.Mud?.MudWeightPpg ?? 0m) + 2m)
                    insights.Add(new MudAiInsight($"ecd-{row.Section}", MudAiInsightCategory.Hydraulics, MudAiSeverity.Review, "Hydraulics " + row.Section, $"ECD {row.EcdPpg:0.##} ppg is more than 2 ppg above mud weight in {row.Section}.", "Compare against formation pressure/limits if realtime MDT/LOT is out of sync.", 1));
                // With a critical velocity of 100 ft/min the limit is 85 ft/min, so 80 ft/min is
                // flagged.
                if (row.AnnularVelocityFtMin is > 0 && row.CriticalVelocityFtMin is > 0 && row.AnnularVelocityFtMin < row.CriticalVelocityFtMin * 0.85m)
                    insights.Add(new MudAiInsight($"cut-{row.Section}", MudAiInsightCategory.Hydraulics, MudAiSeverity.Important, "Hydraulics " + row.Section, $"In {row.Section}, annular velocity {row.AnnularVelocityFtMin:0.#} ft/min is below critical velocity {row.CriticalVelocityFtMin:0.#} ft/min.", "Review cuttings transport assumptions.", 1));
            }

            // Only the first bit-hydraulics row whose label contains "P. drop" in any case is
            // used.
            var bitPressure = output.BitHydraulics.FirstOrDefault(r => r.Label.Contains("P. drop", StringComparison.OrdinalIgnoreCase))?.Value;
            // Only a drop strictly between 0 and 1 psi raises an insight.
            if (bitPressure is > 0 and < 1.0m)
                insights.Add(new MudAiInsight("bit-pressure-low", MudAiInsightCategory.Hydraulics, MudAiSeverity.Review, "Hydraulics", $"Estimated bit pressure drop is low at {bitPressure:0.00} psi.", "Verify nozzle/bit input.", 1));
        }
        catch
        {
            // Hydraulic assist must never break the report workspace.
        }
    }

    private static void AddCost(List<MudAiInsight> insights, DailyReport report)
    {
        const int percent = 100;
        var products = report.Inventory?.Products;
        if (products == null || products.Count == 0) return;
        // Null costs count as zero, and a total at or below zero skips the check.
        var total = products.Sum(p => p.Cost ?? 0m);
        if (total <= 0) return;
        // The highest positive cost wins, and OrderByDescending is stable, so among equal costs
        // the first in list order is taken.
        var top = products.Where(p => p.Cost > 0).OrderByDescending(p => p.Cost).FirstOrDefault();
        // A product costing 500 out of a total of 1000 is 50%, over the 45% limit, so it is
        // flagged.
        if (top != null && top.Cost > total * 0.45m)
            insights.Add(new MudAiInsight("cost-concentration", MudAiInsightCategory.Cost, MudAiSeverity.Review, "Cost", $"{top.Product} is {top.Cost / total * percent:0.#}% of daily additive cost ({top.Cost:0.#}).", "Confirm usage entry before issuing invoice.", 1));
    }

    private static void AddOperations(List<MudAiInsight> insights, DailyReport report)
    {
        var activity = report.WellSheet?.General.Activity;
        if (string.IsNullOrWhiteSpace(activity)) return;
        // Both matches ignore case and look for a substring; an activity can trigger both
        // insights.
        if (activity.Contains("POOH", StringComparison.OrdinalIgnoreCase))
            insights.Add(new MudAiInsight("pooh-gap", MudAiInsightCategory.Operations, MudAiSeverity.Low, "Operations", "Activity is labeled POOH; consider capturing trip volume-to-fill and swab/surge checks.", "Create a trip dashboard from Wellbore and Volume evidence.", 1));
        if (activity.Contains("non-productive tRun", StringComparison.OrdinalIgnoreCase))
            insights.Add(new MudAiInsight("npt-detail", MudAiInsightCategory.Operations, MudAiSeverity.Review, "Operations", "NPT activity selected; ensure wait-on-order hours and downtime reason are captured.", "Connect to service/NPT log fields.", 1));
    }

    private static string BuildDraft(IReadOnlyList<MudAiInsight> insights, DailyReport report, Well well)
    {
        // This count includes Important as well as Critical, so it can be larger than the critical
        // total that Analyze returns.
        var critical = insights.Count(i => i.Severity is MudAiSeverity.Important or MudAiSeverity.Critical);
        var review = insights.Count(i => i.Severity == MudAiSeverity.Review);
        string remarks = ReportSentenceGenerator.DailyRemarks(well, report);
        // When there are no Important, Critical or Review insights, only a fixed no-anomalies
        // sentence is appended to the remarks.
        if (critical == 0 && review == 0) return remarks + " No material mud system anomalies were detected by the current SoldeVan rule set.";
        var parts = new List<string>();
        // The noun gets a plural s unless the count is one. For example, one critical issue and
        // two review items read "1 critical issue and 2 review items".
        if (critical > 0) parts.Add($"{critical} critical issue{(critical == 1 ? "" : "s")}");
        if (review > 0) parts.Add($"{review} review item{(review == 1 ? "" : "s")}");
        return remarks + " SoldeVan Assist flagged " + string.Join(" and ", parts) + " based on current input evidence.";
    }
}
