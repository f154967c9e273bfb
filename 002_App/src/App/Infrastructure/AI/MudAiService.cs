/*
 * Produces mud insights, report drafts and chat replies from the offline engines, and only then
 * offers the text to the server. Every public path builds the local result before any network
 * call, so the offline answer is always there to fall back on. The cloud setting is read from the
 * settings store on each request, so changing it takes effect on the next call.
 * ApplyDraftToReportAsync then writes a chosen draft into the report field that matches its kind.
 */
using App.Core.AI;
using App.Core.Settings;
using App.Infrastructure.Networking;
using App.Shared.AI;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.AI;

/// <summary>
/// Mud AI through the offline engines. With EnableCloudAiEnhancement on, drafts, insight summaries
/// and chat replies are also sent to the API (api/ai/enhance, api/ai/chat) on the shared API
/// client; the cloud text is used only when the server reports it enhanced, and any failure keeps
/// the offline result.
/// </summary>
public sealed class MudAiService(IAppSettingsStore settings, IHttpClientFactory httpClientFactory) : IMudAiService
{
    public async Task<MudAiInsightReport> AnalyzeReportAsync(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports = null, CancellationToken cancellationToken = default)
    {
        // The offline analysis always runs. Only its ExecutiveSummary is sent for enhancement, and
        // every other insight field is returned unchanged.
        var insights = MudAiInsightEngine.Analyze(well, report, priorReports);
        var cloud = await EnhanceAsync("InsightSummary", insights.ExecutiveSummary, cancellationToken);
        // The with-expression builds a new record, so the offline insights object is not altered.
        // CloudEnhanced marks that the summary text came from the server.
        return cloud is null ? insights : insights with { ExecutiveSummary = cloud.Content, CloudEnhanced = true };
    }

    public async Task<MudAiDraftResult> DraftAsync(MudAiDraftKind kind, Well well, DailyReport report, CancellationToken cancellationToken = default, IReadOnlyList<DailyReport>? priorReports = null)
    {
        var draft = MudAiDraftEngine.Draft(kind, well, report, priorReports: priorReports);
        // The draft kind's enum name is used as the enhance task label, so renaming an enum member
        // changes the label the server receives.
        var cloud = await EnhanceAsync(kind.ToString(), draft.Content, cancellationToken);
        return cloud is null ? draft : draft with { Content = cloud.Content, CloudEnhanced = true };
    }

    public Task<MudAiToolParseResult> ParseEngineeringQueryAsync(string query, CancellationToken cancellationToken = default) =>
        Task.FromResult(NaturalLanguageToolParser.Parse(query));

    public async Task<MudAiChatResponse> ChatAsync(MudAiChatRequest request, Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports = null, CancellationToken cancellationToken = default)
    {
        var reply = MudAiChatEngine.Reply(request.Message, well, report, priorReports);
        // A blank message gets only the offline reply and makes no network call.
        if (string.IsNullOrWhiteSpace(request.Message)) return reply;
        // A null history is treated as empty. Each message is projected to the wire DTO, keeping
        // only its role and content.
        var history = (request.History ?? []).Select(m => new MudAiChatMessageDto(m.Role, m.Content)).ToList();
        var cloud = await PostAsync<MudAiChatApiResponse>("api/ai/chat", new MudAiChatApiRequest(request.Message, null, history), cancellationToken);
        // The offline reply is returned unless the server marks its answer enhanced.
        return cloud is { CloudEnhanced: true } ? reply with { Reply = cloud.Reply, CloudEnhanced = true } : reply;
    }

    public Task ApplyDraftToReportAsync(MudAiDraftKind kind, string content, DailyReport report, CancellationToken cancellationToken = default)
    {
        // Daily remarks and output summaries share Remarks, and the two briefing kinds share
        // InternalNotes. Any other kind lands in Notes, so applying one draft overwrites whatever
        // another kind wrote to the same field.
        switch (kind)
        {
            case MudAiDraftKind.TourTreatments: report.RecommendedTourTreatments = content; break;
            case MudAiDraftKind.DailyRemarks or MudAiDraftKind.OutputSummary: report.Remarks = content; break;
            case MudAiDraftKind.RecapNarrative: report.RecapRemarks = content; break;
            case MudAiDraftKind.HandoverNotes: report.HandoverNotes = content; break;
            case MudAiDraftKind.CompanyManBriefing or MudAiDraftKind.CalvorixReadinessBrief: report.InternalNotes = content; break;
            default: report.Notes = content; break;
        }
        // The report is changed in memory only and nothing is saved here.
        return Task.CompletedTask;
    }

    private async Task<MudAiEnhanceResponse?> EnhanceAsync(string task, string content, CancellationToken cancellationToken)
    {
        // Blank offline text is never sent, so an empty draft stays empty without a network call.
        if (string.IsNullOrWhiteSpace(content)) return null;
        var cloud = await PostAsync<MudAiEnhanceResponse>("api/ai/enhance", new MudAiEnhanceRequest(task, content), cancellationToken);
        // Only an enhanced answer with non-blank content counts. Anything else yields null, which
        // callers treat as keeping the offline text.
        return cloud is { CloudEnhanced: true } && !string.IsNullOrWhiteSpace(cloud.Content) ? cloud : null;
    }

    /// <summary>Null when the setting is off or the call fails; bodies are JSON with web (camelCase) defaults.</summary>
    private async Task<T?> PostAsync<T>(string path, object body, CancellationToken cancellationToken) where T : class
    {
        // The setting is loaded fresh on every call rather than cached.
        if (!settings.Load().EnableCloudAiEnhancement) return null;
        try
        {
            return await httpClientFactory.CreateClient(ApiBaseUrl.ReleaseClientName).PostAsync<T>(path, body, cancellationToken);
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or System.Text.Json.JsonException)
        {
            // Only network, timeout and JSON errors become null here; other exceptions reach the
            // caller. A TaskCanceledException raised by the caller's own token is also turned into
            // null.
            return null;
        }
    }
}
