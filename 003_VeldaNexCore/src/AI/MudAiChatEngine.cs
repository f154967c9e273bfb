/*
 * Reply turns a chat message into a MudAiChatResponse by running fixed checks in order. It first
 * handles blank input, then tries the tool parser, and only when both a well and a report are
 * supplied does it route by keyword over the lowercased message. Each keyword branch returns
 * either MudAiDraftEngine.Draft content with the full insight list attached, or the result of
 * RespondForCategory, which filters the insights from a single MudAiInsightEngine.Analyze call.
 * The first matching test wins, so the order of the if blocks decides the answer for a message
 * containing several keywords.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.AI;

/// <summary>
/// Reasoning-light chat. Questions that match a known tool are answered with the
/// tool parse's explanation; other questions are routed by keyword to a drafted
/// text or to the insights of the matching category.
/// </summary>
public static class MudAiChatEngine
{
    public static MudAiChatResponse Reply(
        string message,
        Well? well,
        DailyReport? report,
        IReadOnlyList<DailyReport>? priorReports = null)
    {
        // Blank or whitespace-only input returns a fixed text with null insights and null parse,
        // before the parser or the insight engine ever runs.
        if (string.IsNullOrWhiteSpace(message))
        {
            return new MudAiChatResponse(aji.amz.aDy(), null, null);
        }

        // The tool parse runs before the well and report are checked, so a matching message gets
        // its explanation even when no well or report is loaded.
        var parse = NaturalLanguageToolParser.Parse(message);
        if (parse.Matched)
        {
            // The parser found a known capability; explain it rather than execute silently.
            return new MudAiChatResponse(
                parse.Explanation + aji.amz.aDZ() + parse.ToolTitle + aji.amz.aDz(),
                null,
                parse);
        }

        if (well != null && report != null)
        {
            // Analyze runs once, ahead of every keyword test, and every branch below reuses its
            // result.
            var insights = MudAiInsightEngine.Analyze(well, report, priorReports);
            // All substring tests below run against this invariant-culture lowercased copy, not
            // the raw message.
            var lower = message.ToLowerInvariant();

            if (lower.Contains(aji.amz.adA()) || lower.Contains(aji.amz.ada()))
            {
                // The briefing and handover drafts pass priorReports through, while the readiness,
                // tour and remarks drafts further down call Draft without them.
                return new MudAiChatResponse(
                    MudAiDraftEngine.Draft(MudAiDraftKind.CompanyManBriefing, well, report, null, priorReports).Content,
                    insights.Insights);
            }

            if (lower.Contains(aji.amz.adB()))
            {
                return new MudAiChatResponse(
                    MudAiDraftEngine.Draft(MudAiDraftKind.HandoverNotes, well, report, null, priorReports).Content,
                    insights.Insights);
            }

            if (lower.Contains(aji.amz.adb()) || lower.Contains(aji.amz.adC()) || lower.Contains(aji.amz.adc()))
            {
                // Volume is tested before Mud and Hydraulics, so a message containing keywords
                // from several groups is answered for Volume.
                return RespondForCategory(insights, MudAiInsightCategory.Volume, aji.amz.aCG());
            }

            if (lower.Contains(aji.amz.nn()) || lower.Contains(aji.amz.Sq()) || lower.Contains(aji.amz.aDd()) || lower.Contains(aji.amz.nO()) || lower.Contains(aji.amz.nP()))
            {
                return RespondForCategory(insights, MudAiInsightCategory.Mud, aji.amz.XY());
            }

            if (lower.Contains(aji.amz.Ob()) || lower.Contains(aji.amz.adD()) || lower.Contains(aji.amz.@add()))
            {
                return RespondForCategory(insights, MudAiInsightCategory.Hydraulics, aji.amz.wH());
            }

            if (lower.Contains(aji.amz.adE()) || lower.Contains(aji.amz.ade()) || lower.Contains(aji.amz.adF()))
            {
                return new MudAiChatResponse(
                    MudAiDraftEngine.Draft(MudAiDraftKind.CalvorixReadinessBrief, well, report).Content,
                    insights.Insights);
            }

            if (lower.Contains(aji.amz.adf()) || lower.Contains(aji.amz.adG()))
            {
                // This branch returns the executive summary as-is, with no draft and no narrative
                // added.
                return new MudAiChatResponse(insights.ExecutiveSummary, insights.Insights);
            }

            if (lower.Contains(aji.amz.adg()) || lower.Contains(aji.amz.So()))
            {
                return new MudAiChatResponse(
                    MudAiDraftEngine.Draft(MudAiDraftKind.TourTreatments, well, report).Content,
                    insights.Insights);
            }

            if (lower.Contains(aji.amz.adH()) || lower.Contains(aji.amz.adh()))
            {
                return new MudAiChatResponse(
                    MudAiDraftEngine.Draft(MudAiDraftKind.DailyRemarks, well, report).Content,
                    insights.Insights);
            }

            // Default: surface the executive summary + top insights as the answer.
            var top = insights.Insights.Where(i => i.Severity == aji.amz.Ps() || i.Severity == aji.amz.PL() || i.Severity == aji.amz.Pm()).Take(3).ToList();
            // Only insights whose Severity equals one of three fixed values qualify, kept in list
            // order and capped at three: five qualifying insights yield the first three.
            if (top.Count > 0)
            {
                // The narrative of those insights becomes a second paragraph after the executive
                // summary, and the full insight list is still attached.
                var summary = ReportSentenceGenerator.InsightNarrative(top);
                return new MudAiChatResponse(
                    ReportSentenceGenerator.Paragraphs([insights.ExecutiveSummary, summary]),
                    insights.Insights);
            }

            // With no qualifying insight, only the summary text is returned, still alongside every
            // insight.
            return new MudAiChatResponse(insights.ExecutiveSummary, insights.Insights);
        }

        // Without both a well and a report, no keyword routing happens and a fixed text comes back
        // with null insights.
        return new MudAiChatResponse(aji.amz.adI(), null);
    }

    /// <summary>
    /// Returns the narrative for one category together with only that category's insights.
    /// </summary>
    private static MudAiChatResponse RespondForCategory(
        MudAiInsightReport report,
        MudAiInsightCategory category,
        string label)
    {
        var matches = report.Insights.Where(i => i.Category == category).ToList();
        if (matches.Count == 0)
        {
            // When the category has no insights, the reply wraps the lowercased label in fixed
            // text and attaches the full insight list instead of an empty one.
            return new MudAiChatResponse(aji.amz.adi() + label.ToLowerInvariant() + aji.amz.adJ(), report.Insights);
        }

        return new MudAiChatResponse(
            ReportSentenceGenerator.InsightNarrative(matches),
            matches);
    }
}
