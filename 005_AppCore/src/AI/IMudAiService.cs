/*
 * Declares the AI operations on a well and one daily report: analysing the report into insights,
 * drafting text of a chosen kind, parsing a free-text engineering query, chatting, and writing a
 * draft back into the report. Three of the five calls also accept an optional list of earlier
 * reports.
 */
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Core.AI;

public interface IMudAiService
{
    Task<MudAiInsightReport> AnalyzeReportAsync(
        Well well,
        DailyReport report,
        IReadOnlyList<DailyReport>? priorReports = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Here the cancellation token comes before priorReports, so a positional caller must supply a
    /// token to pass earlier reports.
    /// </summary>
    Task<MudAiDraftResult> DraftAsync(
        MudAiDraftKind kind,
        Well well,
        DailyReport report,
        CancellationToken cancellationToken = default,
        IReadOnlyList<DailyReport>? priorReports = null);
    Task<MudAiToolParseResult> ParseEngineeringQueryAsync(string query, CancellationToken cancellationToken = default);
    Task<MudAiChatResponse> ChatAsync(
        MudAiChatRequest request,
        Well well,
        DailyReport report,
        IReadOnlyList<DailyReport>? priorReports = null,
        CancellationToken cancellationToken = default);
    Task ApplyDraftToReportAsync(
        MudAiDraftKind kind,
        string content,
        DailyReport report,
        CancellationToken cancellationToken = default);
}
