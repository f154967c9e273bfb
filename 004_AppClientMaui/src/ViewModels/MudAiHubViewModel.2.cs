/*
 * Runs AI analysis, report drafting, chat and natural-language tool lookup against the report held
 * in a shared ActiveReportSession, for an overlay page. The analysis and draft commands first
 * check that the session has an active report. Analysis, drafting and chat then flush pending form
 * edits through the session's optional ApplyReportChangesAsync callback and stop if it returns
 * false. Each then calls the AI service and copies the result into bindable properties. IsBusy is
 * raised around those calls and cleared in finally, and their exceptions are shown to the user
 * rather than rethrown.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Bootstrap;
using App.Core.AI;
using App.Core.Data;
using App.Client.Maui.Services;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>MUD AI hub — analyse, draft, chat, and NL tool routing.</summary>
public partial class MudAiHubViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IMudAiService _ai;
    private readonly ActiveReportSession _session;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;
    private readonly ObservableCollection<MudAiInsight> _insights = [];
    private readonly ObservableCollection<MudAiChatMessage> _chatHistory = [];
    private readonly ObservableCollection<string> _panels = ["Analysis", "Draft", "Chat", "Tools"];
    /// <summary>
    /// Kinds are stored as enum names so the draft commands can Enum.TryParse them back; a
    /// selection that matches no name makes those commands return without any message.
    /// </summary>
    private readonly IReadOnlyList<string> _draftKinds =
    [
        nameof(MudAiDraftKind.DailyNotes),
        nameof(MudAiDraftKind.FormationSummary),
        nameof(MudAiDraftKind.NptAccounting),
        nameof(MudAiDraftKind.DepthProgress),
        nameof(MudAiDraftKind.PlanningProgram),
        nameof(MudAiDraftKind.ServiceReport),
        nameof(MudAiDraftKind.ClientNotice)
    ];

    public MudAiHubViewModel(
        IMudAiService ai,
        ActiveReportSession session,
        IReportRepository reports,
        IShellOverlayService overlay)
    {
        _ai = ai;
        _session = session;
        _reports = reports;
        _overlay = overlay;
    }

    /// <summary>
    /// Nothing is held that needs releasing when the overlay closes.
    /// </summary>
    public void OnOverlayClosing()
    {
    }

    [ObservableProperty] private string _selectedPanel = "Analysis";
    [ObservableProperty] private string _executiveSummary = "";
    [ObservableProperty] private string _draftContent = "";
    /// <summary>
    /// The default must be one of the DraftKinds names, or drafting silently does nothing until
    /// another kind is chosen.
    /// </summary>
    [ObservableProperty] private string _selectedDraftKind = nameof(MudAiDraftKind.FormationSummary);
    [ObservableProperty] private string _chatInput = "";
    [ObservableProperty] private string _nlQuery = "";
    [ObservableProperty] private string _nlResult = "";
    [ObservableProperty] private string _statusText = "";
    [ObservableProperty] private bool _isBusy;
    [ObservableProperty] private bool _cloudEnhanced;

    public ObservableCollection<MudAiInsight> Insights => _insights;
    public ObservableCollection<MudAiChatMessage> ChatHistory => _chatHistory;
    public ObservableCollection<string> Panels => _panels;
    public IReadOnlyList<string> DraftKinds => _draftKinds;

    [RelayCommand]
    private async Task InitializeAsync()
    {
        // Unlike RunAnalysis, this path only sets a status line instead of showing an alert, so
        // opening the hub without a report is quiet.
        if (!_session.HasActiveReport) { StatusText = "Select a report in My Tasks first."; return; }
        await RunAnalysisAsync();
    }

    [RelayCommand]
    private async Task RunAnalysisAsync()
    {
        if (!_session.HasActiveReport)
        {
            await ShellDialogs.ShowAlert("MUD AI", "Open a report before running the analysis.", "OK");
            return;
        }
        IsBusy = true;
        StatusText = "Analysing report…";
        try
        {
            // A false result from the flush aborts the run; the return still passes through
            // finally, so IsBusy is reset.
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
                return;

            // Well and Report are taken as non-null once HasActiveReport is true; the analysis
            // receives every report of the well alongside the current one.
            var all = await _reports.ListFullByWellAsync(_session.Well!.Id);
            var report = _session.Report!;
            var result = await _ai.AnalyzeReportAsync(_session.Well, report, all);
            // The existing collection is refilled in place, so views bound to Insights keep their
            // binding.
            Insights.Clear();
            foreach (var i in result.Insights) Insights.Add(i);
            ExecutiveSummary = result.ExecutiveSummary;
            CloudEnhanced = result.CloudEnhanced;
            // For example, 5 insights with 2 warnings and 1 error give "5 insight(s) — 2 warnings,
            // 1 errors".
            StatusText = $"{result.Insights.Count} insight(s) — {result.WarningCount} warnings, {result.ErrorCount} errors";
        }
        catch (Exception ex) { StatusText = ex.Message; }
        finally { IsBusy = false; }
    }

    [RelayCommand]
    private async Task GenerateDraftAsync()
    {
        if (!_session.HasActiveReport) return;
        if (!Enum.TryParse<MudAiDraftKind>(SelectedDraftKind, out var kind)) return;
        IsBusy = true;
        try
        {
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
                return;

            IReadOnlyList<DailyReport>? all = null;
            // Only these two kinds load the well's reports; every other kind passes null for
            // priorReports.
            if (kind is MudAiDraftKind.PlanningProgram or MudAiDraftKind.ClientNotice)
            {
                all = await _reports.ListFullByWellAsync(_session.Well!.Id);
            }

            var result = await _ai.DraftAsync(kind, _session.Well!, _session.Report!, priorReports: all);
            DraftContent = result.Content;
            CloudEnhanced = result.CloudEnhanced;
            StatusText = $"Draft generated — {kind}";
        }
        catch (Exception ex) { StatusText = ex.Message; }
        finally { IsBusy = false; }
    }

    [RelayCommand]
    private async Task ApplyDraftAsync()
    {
        if (!_session.HasActiveReport || string.IsNullOrWhiteSpace(DraftContent)) return;
        if (!Enum.TryParse<MudAiDraftKind>(SelectedDraftKind, out var kind)) return;

        // These two kinds are never written into the report; the handover page is opened instead
        // and DraftContent is not passed to it.
        if (kind is MudAiDraftKind.PlanningProgram or MudAiDraftKind.ClientNotice)
        {
            await _overlay.PushAsync<Views.HandoverNotesPage>();
            StatusText = "Draft shown for copy/share — not saved to the report.";
            return;
        }

        try
        {
            // The draft is written into the report object first, then the tabs are reloaded so
            // forms show the new values, and only then is the report saved.
            await _ai.ApplyDraftToReportAsync(kind, DraftContent, _session.Report!);
            if (_session.ReloadReportTabsAsync is not null)
                await _session.ReloadReportTabsAsync();
            await _reports.SaveAsync(_session.Report!);
            StatusText = "Draft applied to report (unsaved changes from form fields may apply on export).";
        }
        catch (Exception ex) { StatusText = ex.Message; }
    }

    [RelayCommand]
    private async Task SendChatAsync()
    {
        if (string.IsNullOrWhiteSpace(ChatInput)) return;
        // The input is cleared and the user message added before any await, so the box empties at
        // once and the history sent to the service already contains this message.
        var text = ChatInput.Trim();
        ChatInput = "";
        ChatHistory.Add(new MudAiChatMessage("user", text, DateTime.UtcNow));
        IsBusy = true;
        try
        {
            // If the flush fails, the user message stays in the history with no reply.
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
                return;
            IReadOnlyList<DailyReport>? all = null;
            // Chat also works with no well or report; both are passed as null and no history is
            // loaded.
            if (_session.Well is not null)
                all = await _reports.ListFullByWellAsync(_session.Well.Id);
            var resp = await _ai.ChatAsync(
                new MudAiChatRequest(text, [.. ChatHistory]),
                _session.Well,
                _session.Report,
                all);
            ChatHistory.Add(new MudAiChatMessage("assistant", resp.Reply, DateTime.UtcNow));
            CloudEnhanced = resp.CloudEnhanced;
            // The status changes only when a tool matched and has an id; otherwise the previous
            // status text remains.
            if (resp.SuggestedTool is { Matched: true, ToolId: not null })
                StatusText = $"Suggested tool: {resp.SuggestedTool.ToolTitle}";
        }
        catch (Exception ex) { ChatHistory.Add(new MudAiChatMessage("assistant", ex.Message, DateTime.UtcNow)); }
        finally { IsBusy = false; }
    }

    [RelayCommand]
    private async Task ParseNlQueryAsync()
    {
        // No busy flag or try/catch here, so an exception from the parser reaches the command
        // unhandled.
        var result = await _ai.ParseEngineeringQueryAsync(NlQuery);
        if (!result.Matched)
        {
            NlResult = result.Explanation;
            return;
        }

        NlResult = $"{result.Explanation}\nSuggested tool: {result.ToolTitle}";
        // A match without a ToolId only shows the explanation and title; no calculator is opened.
        if (result.ToolId is not null)
            await _overlay.PushAsync<Views.CalculatorPage>(new() { ["ToolId"] = result.ToolId });
    }

    [RelayCommand]
    private void SelectPanel(object? param)
    {
        // An empty or whitespace key leaves the current panel selected.
        var panel = ContextResolver.ResolveKey(param!);
        if (!string.IsNullOrWhiteSpace(panel)) SelectedPanel = panel;
    }

    [RelayCommand] private async Task CloseAsync() => await _overlay.PopAsync();
}
