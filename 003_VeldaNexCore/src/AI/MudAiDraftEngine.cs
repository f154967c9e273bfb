/*
 * Builds offline draft text for one report field or review brief from a well and its daily report,
 * with Draft choosing one builder per draft kind. Each builder assembles sentences from report
 * fields and wraps them in a MudAiDraftResult, usually with a note on where the text came from.
 * The briefing and handover drafts first gather the report chain through
 * EarlierReportsForBriefing. The briefing also uses CountBriefingWords, Sentences and PriorityRank
 * to rank note sentences and keep them within word budgets. Several drafts add insights for the
 * current report from MudAiInsightEngine.Analyze.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.AI;

/// <summary>
/// Deterministic, offline drafts for AI-assisted text fields and review briefs (audit-safe; no network).
/// </summary>
public static class MudAiDraftEngine
{
    /// <summary>
    /// The output snapshot is used only for OutputSummary, and ReportOutputEngine.Calculate is
    /// called only when none is passed in. An unlisted kind returns an empty draft instead of
    /// throwing.
    /// </summary>
    public static MudAiDraftResult Draft(
        MudAiDraftKind kind,
        Well well,
        DailyReport report,
        ReportOutputSnapshot? output = null,
        IReadOnlyList<DailyReport>? priorReports = null)
    {
        return kind switch
        {
            MudAiDraftKind.TourTreatments => DraftTourTreatments(report),
            MudAiDraftKind.DailyRemarks => new MudAiDraftResult(kind, ReportSentenceGenerator.DailyRemarks(well, report), "Generated from activity, depth, and report metadata.", false),
            MudAiDraftKind.OutputSummary => DraftOutputSummary(well, report, output ?? ReportOutputEngine.Calculate(well, report)),
            MudAiDraftKind.RecapNarrative => DraftRecapNarrative(well, report),
            MudAiDraftKind.HandoverNotes => DraftHandoverNotes(well, report, priorReports),
            MudAiDraftKind.CompanyManBriefing => DraftCompanyManBriefing(well, report, priorReports),
            MudAiDraftKind.CalvorixReadinessBrief => DraftCalvorixReadinessBrief(well, report),
            MudAiDraftKind.MudProgram => MudProgramDraft.Draft(well, report),
            _ => new MudAiDraftResult(kind, string.Empty)
        };
    }

    private static MudAiDraftResult DraftTourTreatments(DailyReport report)
    {
        // Runs before the sample lookup so Samples and CalculationSampleIndex are set up.
        // ElementAtOrDefault returns null for an index out of range, so the weight then falls back
        // to the report-level mud weight.
        report.Mud?.EnsureStructure();
        var sentences = new List<string>();
        var sample = report.Mud?.Samples.ElementAtOrDefault(report.Mud.CalculationSampleIndex);
        var weight = sample?.MudWeightPpg ?? report.Mud?.MudWeightPpg;
        var pv = sample?.PlasticViscosityCp;
        var yp = sample?.YieldPointLbPer100ft2;
        if (weight is not null) sentences.Add($"Mud weight is {weight}ppg");
        // The comparisons are strict. With PV 36 and YP 12, both values and the dilution advice
        // are added. With PV 35 and YP 18, none of them are added.
        if (pv is > 35m || yp is > 18m)
        {
            if (pv is not null) sentences.Add($"plastic viscosity is {pv}cp");
            if (yp is not null) sentences.Add($"yield point is {yp}lb/100ft2");
            sentences.Add("consider dilution or additional treatment if the trend continues");
        }
        if (!string.IsNullOrWhiteSpace(sample?.ContaminationNotes)) sentences.Add($"Monitor contamination notes: {ReportSentenceGenerator.Sentence(sample.ContaminationNotes)}");

        // Takes at most five products with positive usage, in inventory order. A missing inventory
        // or product list yields none.
        foreach (var product in report.Inventory?.Products?.Where(p => p.Used > 0).Take(5) ?? Array.Empty<ProductInventoryRow>())
            sentences.Add($"Product {product.Product} used {product.Used:0.##} {product.Unit}");
        if (report.Volume is not null)
        {
            var insight = VolumeBalanceEngine.Analyze(report.Volume);
            // A discrepancy sentence is added only when the volume analysis reports the balance as
            // not balanced.
            if (!insight.Balanced) sentences.Add($"Volume discrepancy requires confirmation at {insight.DiscrepancyBbl:0.#}bbl");
        }
        var activity = report.WellSheet?.General.Activity;
        // Trailing punctuation is stripped before the period is appended. "Tripping in hole."
        // therefore becomes "...completed Tripping in hole." and does not end with a double
        // period.
        if (!string.IsNullOrWhiteSpace(activity)) sentences.Add($"During the tour, the well completed {activity.Trim().TrimEnd('.', '!', '?')}.");
        // Keeps the draft from being empty when no mud, inventory, volume or activity data
        // produced a sentence.
        if (sentences.Count == 0) sentences.Add("No mud, inventory, or volume exceptions are recorded for this tour");
        // Fragments are joined with single spaces. Only the activity sentence carries its own
        // period.
        return new MudAiDraftResult(MudAiDraftKind.TourTreatments, string.Join(" ", sentences), "Generated from current hole/mud/volume data. Marked for review.");
    }

    private static MudAiDraftResult DraftOutputSummary(Well well, DailyReport report, ReportOutputSnapshot output)
    {
        // Daily remarks form the first paragraph. The output rows are capped after it: six volume
        // rows, three annular sections and four bit-hydraulics rows.
        var paragraphs = new List<string> { ReportSentenceGenerator.DailyRemarks(well, report) };
        foreach (var row in output.Volumes.Take(6))
        {
            if (string.IsNullOrWhiteSpace(row.Label)) continue;
            // Text takes precedence over the numeric value. A row with neither, or a volume row
            // with a blank label, adds nothing.
            var value = row.Text ?? row.Value?.ToString("0.##");
            // The label loses its trailing colon and is lowercased, so "Active Pit:" reads as
            // "active pit".
            if (!string.IsNullOrWhiteSpace(value)) paragraphs.Add($"Volume review shows {row.Label.TrimEnd(':').ToLowerInvariant()} at {ReportSentenceGenerator.Sentence(value)}");
        }
        foreach (var row in output.AnnularHydraulics.Take(3))
        {
            if (row.AnnularVelocityFtMin is not null) paragraphs.Add($"{row.Section} annular velocity is {row.AnnularVelocityFtMin:0.#}ft/min");
            if (row.EcdPpg is not null) paragraphs.Add($"{row.Section} ECD is {row.EcdPpg:0.##}ppg");
            if (row.PressureLossPsi is not null) paragraphs.Add($"{row.Section} pressure loss is {row.PressureLossPsi:0.#}psi");
        }
        foreach (var row in output.BitHydraulics.Take(4))
        {
            var value = row.Text ?? row.Value?.ToString("0.#");
            if (!string.IsNullOrWhiteSpace(value)) paragraphs.Add($"Bit hydraulics show {row.Label.TrimEnd(':').ToLowerInvariant()} at {ReportSentenceGenerator.Sentence(value)}");
        }
        return new MudAiDraftResult(MudAiDraftKind.OutputSummary, ReportSentenceGenerator.Paragraphs(paragraphs));
    }

    private static MudAiDraftResult DraftRecapNarrative(Well well, DailyReport report)
    {
        // The recap is built from this one report only, and only its first row is used.
        var recap = RecapEngine.Build(well, [report]).Rows.FirstOrDefault();
        var sentence = ReportSentenceGenerator.DailyRemarks(well, report);
        if (recap is not null)
        {
            if (recap.DepthDrilledFt is not null) sentence += $" Recap records {recap.DepthDrilledFt:0.#}ft drilled during the documented period.";
            // The cost is written as a bare number with up to two decimals and no unit.
            sentence += $" Daily cost is recorded at {recap.DailyCost:0.##}.";
        }
        return new MudAiDraftResult(MudAiDraftKind.RecapNarrative, sentence);
    }

    /// <summary>
    /// Collects reports on the same well that come before the current report, or that share its
    /// date with a report number no higher than its own. Reports with the same Id are merged,
    /// keeping the first. The current report is then appended and the list is sorted by date and
    /// then number. Passed priorReports replace well.Reports. The current report is always
    /// included, so the list is never empty and chain[0] is the earliest entry.
    /// </summary>
    private static List<DailyReport> EarlierReportsForBriefing(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports)
    {
        return (priorReports ?? well.Reports)
            .Where(c => c.Id != report.Id && c.WellId == report.WellId &&
                        (c.ReportDate < report.ReportDate || (c.ReportDate == report.ReportDate && c.ReportNumber <= report.ReportNumber)))
            .GroupBy(c => c.Id)
            .Select(g => g.First())
            .Append(report)
            .OrderBy(c => c.ReportDate)
            .ThenBy(c => c.ReportNumber)
            .ToList();
    }

    private static MudAiDraftResult DraftCompanyManBriefing(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports)
    {
        var chain = EarlierReportsForBriefing(well, report, priorReports);
        var parts = new List<string>();
        // chain[0] supplies the start date because the chain is sorted oldest first.
        parts.Add($"Company Man briefing for {chain[0].ReportDate:dd-MMM-yyyy} through {report.ReportDate:dd-MMM-yyyy}, report {report.ReportNumber}.");

        var activity = report.WellSheet?.General.Activity;
        // Activity is used only when it has 12 words or fewer. A leading time range such as "06:00
        // - 18:00 " is removed.
        if (!string.IsNullOrWhiteSpace(activity) && CountBriefingWords(activity) <= 12)
            parts.Add($"Session ended with {ReportSentenceGenerator.Sentence(System.Text.RegularExpressions.Regex.Replace(activity.Trim(), @"^\d{2}:\d{2}\s*-\s*\d{2}:\d{2}\s+", string.Empty))}");

        var depth = report.MeasuredDepthFt ?? report.WellSheet?.General.MdFt;
        if (depth is not null)
            parts.Add(FormattableString.Invariant($"Documented measured depth currently {depth:0.#} ft."));

        // Takes the depth of the earliest report in the chain that has one. The starting depth is
        // stated only when it differs from the current depth.
        var firstStartMd = chain.Select(r => r.MeasuredDepthFt ?? r.WellSheet?.General.MdFt).FirstOrDefault(m => m is not null);
        if (firstStartMd is not null && depth is not null && firstStartMd != depth)
            parts.Add(FormattableString.Invariant($"Starting depth for this session was {firstStartMd:0.#} ft."));

        var mw = report.Mud?.Samples.ElementAtOrDefault(report.Mud.CalculationSampleIndex)?.MudWeightPpg ?? report.Mud?.MudWeightPpg;
        if (mw is not null)
            parts.Add(FormattableString.Invariant($"Mud weight currently {mw:0.##} ppg (calculation sample)."));

        const int maxWords = 65;
        var wordBudget = 0;
        var sessionBullets = new List<string>();
        // Note sentences are ranked by keyword priority and then by newest report. DistinctBy
        // keeps the first occurrence, so a repeated sentence is attributed to its highest-ranked,
        // newest source.
        var candidates = chain
            .SelectMany(r => new[] { r.Remarks, r.RecapRemarks, r.Notes }.SelectMany(Sentences).Select(s => (r, s)))
            .OrderByDescending(x => PriorityRank(x.s))
            .ThenByDescending(x => x.r.ReportDate)
            .ThenByDescending(x => x.r.ReportNumber)
            .DistinctBy(x => x.s, StringComparer.OrdinalIgnoreCase);
        foreach (var (source, text) in candidates)
        {
            var line = $"Report {source.ReportNumber} ({source.ReportDate:dd-MMM-yyyy}): {text}";
            var words = CountBriefingWords(line);
            // A line that would overflow the 65-word budget is skipped, but the loop keeps going.
            // For example, a 40-word line is taken, a 30-word line is skipped (70 words), and a
            // 20-word line is then taken (60 words), which ends the loop at two lines.
            if (wordBudget + words > maxWords) continue;
            sessionBullets.Add(line);
            wordBudget += words;
            if (sessionBullets.Count >= 2) break;
        }
        parts.AddRange(sessionBullets);

        var chainInsights = new List<string>();
        // Critical and Important sort ahead of Review. Compliance, hydraulics and safety insights come
        // next. Only the first sentence of 30 words or fewer is used.
        var risk = MudAiInsightEngine.Analyze(well, report).Insights
            .Where(i => i.Severity is MudAiSeverity.Critical or MudAiSeverity.Important or MudAiSeverity.Review)
            .OrderByDescending(i => i.Severity is MudAiSeverity.Critical or MudAiSeverity.Important ? 2 : 1)
            .ThenByDescending(i => i.Category is MudAiInsightCategory.Compliance or MudAiInsightCategory.Hydraulics or MudAiInsightCategory.Safety)
            .SelectMany(i => Sentences(i.Detail))
            .Where(s => CountBriefingWords(s) <= 30)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .FirstOrDefault();
        if (risk is not null)
            chainInsights.Add("Risk watch carried into the next tour: " + risk);

        // Reversing the chain makes the newest report win. The first recommended-treatment
        // sentence of 25 words or fewer is used.
        var hand = chain.AsEnumerable().Reverse()
            .SelectMany(r => Sentences(r.RecommendedTourTreatments).Where(s => CountBriefingWords(s) <= 25).Select(s => (r, text: s)))
            .FirstOrDefault();
        // FirstOrDefault on a tuple yields default with a null report, so this check detects that
        // no sentence qualified.
        if (hand.r is not null)
            chainInsights.Add($"Carry-forward requested in report {hand.r.ReportNumber} ({hand.r.ReportDate:dd-MMM-yyyy}): {hand.text}");

        if (chainInsights.Count == 0)
        {
            chainInsights.Add("No carried-forward operational flags are recorded on this chain yet; continue normal watch and keep documenting deviations.");
        }

        // Tells the reader that notes exist when every candidate line was too long for the budget.
        if (sessionBullets.Count == 0 && chain.Any(r =>
                !string.IsNullOrWhiteSpace(r.Remarks) || !string.IsNullOrWhiteSpace(r.RecapRemarks) || !string.IsNullOrWhiteSpace(r.Notes)))
        {
            parts.Add("Session notes are recorded on this chain but exceed the briefing word budget; review the saved reports for detail.");
        }

        // Only session bullets are dropped, the last added first, so the text can still exceed 200
        // words once none remain.
        while (CountBriefingWords(string.Join(" ", parts.Concat(chainInsights))) > 200 && sessionBullets.Count > 0)
        {
            parts.Remove(sessionBullets[^1]);
            sessionBullets.RemoveAt(sessionBullets.Count - 1);
        }

        // The briefing parts and the chain insights become two paragraphs separated by a blank
        // line.
        return new MudAiDraftResult(MudAiDraftKind.CompanyManBriefing,
            string.Join(" ", parts) + Environment.NewLine + Environment.NewLine + string.Join(" ", chainInsights),
            "Saved report chain plus deterministic Covered insights (PV/YP, inventory, volume, BHA, recap, etc.).");
    }

    private static int CountBriefingWords(string? text)
    {
        // A null separator splits on whitespace. Runs of spaces count once, and null or blank text
        // counts as 0.
        return (text ?? string.Empty).Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries).Length;
    }

    private static IEnumerable<string> Sentences(string? text)
    {
        // Splits after ".", "!" or "?" when whitespace follows, so "Pumped sweep. Circulated"
        // gives two sentences. Each piece loses a leading time range and is passed through
        // ReportSentenceGenerator.Sentence.
        return string.IsNullOrWhiteSpace(text)
            ? Array.Empty<string>()
            : System.Text.RegularExpressions.Regex.Split(text.Trim(), @"(?<=[.!?])\s+").Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => ReportSentenceGenerator.Sentence(System.Text.RegularExpressions.Regex.Replace(s.Trim(), @"^\d{2}:\d{2}\s*-\s*\d{2}:\d{2}\s+", string.Empty)));
    }

    private static int PriorityRank(string text)
    {
        // Checks run from highest rank down, so text matching both lists, such as "check gas",
        // ranks 3.
        if (System.Text.RegularExpressions.Regex.IsMatch(text, @"critical|safety|h2s|gas", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) return 3;
        if (System.Text.RegularExpressions.Regex.IsMatch(text, @"action|check|monitor|review|review packet|calvorix|compliance|bha", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) return 2;
        return 1;
    }

    private static MudAiDraftResult DraftHandoverNotes(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports)
    {
        // Each chain document gets one paragraph, oldest first, after the heading line that counts
        // the documents.
        var chain = EarlierReportsForBriefing(well, report, priorReports);
        var first = chain[0];
        var parts = new List<string>
        {
            $"Handover for {well.Name} covering {chain.Count} {(chain.Count == 1 ? "document" : "documents")} from {first.ReportDate:dd-MMM-yyyy} through {report.ReportDate:dd-MMM-yyyy}, report {report.ReportNumber}."
        };
        foreach (var doc in chain)
        {
            var docParts = new List<string> { ReportSentenceGenerator.DailyRemarks(well, doc) };
            // Notes are trimmed and then deduplicated with case-sensitive comparison. Notes that
            // differ only in case both stay.
            var bullets = new[] { doc.Remarks, doc.RecapRemarks, doc.Notes }
                .Where(b => !string.IsNullOrWhiteSpace(b))
                .Select(b => b!.Trim())
                .Distinct(StringComparer.Ordinal)
                .ToList();
            if (bullets.Count > 0)
            {
                docParts.Add("Prepared notes:");
                docParts.AddRange(bullets.Select(ReportSentenceGenerator.Sentence));
            }
            if (!string.IsNullOrWhiteSpace(doc.RecommendedTourTreatments))
            {
                docParts.Add("Recommended tour treatments:");
                docParts.Add(ReportSentenceGenerator.Sentence(doc.RecommendedTourTreatments));
            }
            parts.Add(string.Join(" ", docParts));
        }

        // Review-level and higher insights are appended only when the narrative builder returns
        // text.
        var insightNarrative = ReportSentenceGenerator.InsightNarrative(MudAiInsightEngine.Analyze(well, report).Insights.Where(i => i.Severity is MudAiSeverity.Critical or MudAiSeverity.Important or MudAiSeverity.Review));
        if (!string.IsNullOrWhiteSpace(insightNarrative))
            parts.Add("Additional deterministic insights for this tour:" + Environment.NewLine + Environment.NewLine + insightNarrative);
        return new MudAiDraftResult(MudAiDraftKind.HandoverNotes, ReportSentenceGenerator.Paragraphs(parts), "Synthesized from saved prior reports plus current data. Review before copying into the official handover note.");
    }

    private static MudAiDraftResult DraftCalvorixReadinessBrief(Well well, DailyReport report)
    {
        // Only compliance insights of any severity are used. With none, a fixed reminder is
        // returned instead.
        var flags = MudAiInsightEngine.Analyze(well, report).Insights.Where(i => i.Category == MudAiInsightCategory.Compliance).ToList();
        var narrative = flags.Count == 0 ? "No current AI/CALVORIX readiness flags. Continue ESD-1 review before submission." : ReportSentenceGenerator.InsightNarrative(flags);
        return new MudAiDraftResult(MudAiDraftKind.CalvorixReadinessBrief, narrative, "Read-only review brief. Submission status never changes automatically.");
    }
}
