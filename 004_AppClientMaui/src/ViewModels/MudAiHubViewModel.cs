/*
 * Backs an AI hub overlay that works against the daily report currently open in
 * ActiveReportSession. Its commands analyse that report, generate and apply text drafts, chat, and
 * turn a typed engineering question into an opened calculator. Before analysing, drafting or
 * chatting, it calls the session's optional ApplyReportChangesAsync hook and stops if that returns
 * false, so pending edits reach the report before the AI service sees it. Those calls also pass
 * the well's report list from ListFullByWellAsync as context. IsBusy brackets the long calls, and
 * errors go to StatusText or the chat history instead of escaping the command.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Core.AI;
using App.Core.Data;
using App.Client.Maui.Ui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class MudAiHubViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IMudAiService _ai;
    private readonly ActiveReportSession _session;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;

    /// <summary>
    /// SelectPanel changes this value, and it accepts any non-blank text without checking it
    /// against Panels.
    /// </summary>
    [ObservableProperty]
    private string _selectedPanel = "Insights";

    [ObservableProperty]
    private string _executiveSummary = "Select a report to run Mud AI analysis.";

    [ObservableProperty]
    private string _draftContent = "";

    /// <summary>
    /// Generate and apply run this through Enum.TryParse into MudAiDraftKind, and a value that does
    /// not parse makes both commands return silently.
    /// </summary>
    [ObservableProperty]
    private string _selectedDraftKind = "DailyRemarks";

    [ObservableProperty]
    private string _chatInput = "";

    [ObservableProperty]
    private string _nlQuery = "";

    [ObservableProperty]
    private string _nlResult = "";

    [ObservableProperty]
    private string _statusText = "";

    [ObservableProperty]
    private bool _isBusy;

    [ObservableProperty]
    private bool _cloudEnhanced;

    public ObservableCollection<MudAiInsight> Insights { get; } = [];
    public ObservableCollection<MudAiChatMessage> ChatHistory { get; } = [];
    public ObservableCollection<string> Panels { get; } =
    [
        "Insights",
        "Draft",
        "Chat",
        "Calculator",
    ];

    /// <summary>
    /// These entries feed SelectedDraftKind, so each must match a MudAiDraftKind member name as
    /// spelled, because the parse is case-sensitive.
    /// </summary>
    public IReadOnlyList<string> DraftKinds { get; } =
    [
        "TourTreatments",
        "DailyRemarks",
        "OutputSummary",
        "HandoverNotes",
        "CompanyManBriefing",
        "CalvorixReadinessBrief",
        "RecapNarrative",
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
    /// The interface member has nothing to release here, so closing the overlay cancels nothing
    /// that is in flight.
    /// </summary>
    public void OnOverlayClosing()
    {
    }

    [RelayCommand]
    private async Task InitializeAsync()
    {
        // With no report open this only leaves a hint in the status line, where RunAnalysisAsync
        // would show an alert.
        if (!_session.HasActiveReport)
        {
            StatusText = "Open a daily report for full AI context.";
            return;
        }

        await RunAnalysisAsync();
    }

    [RelayCommand]
    private async Task RunAnalysisAsync()
    {
        if (!_session.HasActiveReport)
        {
            await ShellUi.AlertAsync("Mud AI", "Select a daily report first.", "OK");
            return;
        }

        IsBusy = true;
        StatusText = "Analyzing report…";
        try
        {
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
            {
                // Returning here leaves the previous insights and summary untouched, and the
                // finally block still clears IsBusy.
                return;
            }

            var thread = await _reports.ListFullByWellAsync(_session.Well.Id);
            var report = _session.Report;
            var result = await _ai.AnalyzeReportAsync(_session.Well, report, thread);

            // The list is cleared only after analysis succeeds, so a failed call keeps the last
            // results on screen.
            Insights.Clear();
            foreach (var insight in result.Insights)
                Insights.Add(insight);

            ExecutiveSummary = result.ExecutiveSummary;
            CloudEnhanced = result.CloudEnhanced;
            // For example, 5 insights with 2 warnings and no errors reads "5 insights · 2 warnings
            // · 0 errors".
            StatusText = $"{result.Insights.Count} insights · {result.WarningCount} warnings · {result.ErrorCount} errors";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task GenerateDraftAsync()
    {
        if (!_session.HasActiveReport)
        {
            return;
        }

        if (!Enum.TryParse<MudAiDraftKind>(SelectedDraftKind, out var kind))
        {
            return;
        }

        IsBusy = true;
        try
        {
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
            {
                return;
            }

            // Only recap and handover drafts get the well's prior reports; every other kind passes
            // null.
            var thread = kind is MudAiDraftKind.RecapNarrative or MudAiDraftKind.HandoverNotes
                ? await _reports.ListFullByWellAsync(_session.Well.Id)
                : null;

            var result = await _ai.DraftAsync(kind, _session.Well, _session.Report, priorReports: thread);
            DraftContent = result.Content;
            CloudEnhanced = result.CloudEnhanced;
            StatusText = $"Draft generated — {kind}";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task ApplyDraftAsync()
    {
        if (!_session.HasActiveReport || string.IsNullOrWhiteSpace(DraftContent))
        {
            return;
        }

        if (!Enum.TryParse<MudAiDraftKind>(SelectedDraftKind, out var kind))
        {
            return;
        }

        // These two kinds are never written into the report. The handover notes editor opens
        // instead, and DraftContent is not handed to it.
        if (kind is MudAiDraftKind.RecapNarrative or MudAiDraftKind.HandoverNotes)
        {
            await _overlay.PushAsync<HandoverNotesPage>();
            StatusText = "Opened handover notes editor.";
            return;
        }

        try
        {
            // The draft is applied to the in-memory report first, the tabs are then reloaded so
            // they show it, and only then is the report saved. IsBusy is not set here.
            await _ai.ApplyDraftToReportAsync(kind, DraftContent, _session.Report);
            if (_session.ReloadReportTabsAsync is not null)
            {
                await _session.ReloadReportTabsAsync();
            }

            await _reports.SaveAsync(_session.Report);
            StatusText = "Draft applied to report and saved.";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task SendChatAsync()
    {
        if (string.IsNullOrWhiteSpace(ChatInput))
        {
            return;
        }

        // The input is cleared and the user message is added before the call so it appears at
        // once. ChatHistory.ToList() therefore already contains this message when the request is
        // built.
        var userMsg = ChatInput.Trim();
        ChatInput = "";
        ChatHistory.Add(new MudAiChatMessage("user", userMsg, DateTime.UtcNow));

        IsBusy = true;
        try
        {
            if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
            {
                return;
            }

            // Chat also works without a well, and the context thread then stays null.
            IReadOnlyList<DailyReport>? thread = null;
            if (_session.Well is not null)
            {
                thread = await _reports.ListFullByWellAsync(_session.Well.Id);
            }

            var response = await _ai.ChatAsync(
                new MudAiChatRequest(userMsg, ChatHistory.ToList()),
                _session.Well,
                _session.Report,
                thread);

            ChatHistory.Add(new MudAiChatMessage("assistant", response.Reply, DateTime.UtcNow));
            CloudEnhanced = response.CloudEnhanced;

            // A matched tool only produces a status tip here, whereas ParseNlQueryAsync opens the
            // calculator itself.
            if (response.SuggestedTool?.Matched == true && response.SuggestedTool.ToolId is not null)
            {
                StatusText = $"Tip: open calculator \"{response.SuggestedTool.ToolTitle}\" from Tools.";
            }
        }
        catch (Exception ex)
        {
            // Failures show up as an assistant reply in the conversation, not in StatusText.
            ChatHistory.Add(new MudAiChatMessage("assistant", ex.Message, DateTime.UtcNow));
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task ParseNlQueryAsync()
    {
        // This runs without an active-report check, without IsBusy and without a try block.
        var parsed = await _ai.ParseEngineeringQueryAsync(NlQuery);
        if (!parsed.Matched)
        {
            NlResult = parsed.Explanation;
            return;
        }

        NlResult = $"{parsed.Explanation}\n\nOpening {parsed.ToolTitle}…";

        if (parsed.ToolId is not null)
        {
            // The calculator page gets the tool id and the parsed field values together in one
            // navigation dictionary.
            await _overlay.PushAsync<CalculatorPage>(new Dictionary<string, object>
            {
                ["toolId"] = parsed.ToolId,
                // The values found in the question replace the calculator's defaults.
                ["values"] = parsed.FieldValues,
            });
        }
    }

    [RelayCommand]
    private void SelectPanel(object? parameter)
    {
        // CommandArg.Text turns the bound parameter into text, and a blank result leaves the
        // current panel selected.
        var panel = CommandArg.Text(parameter);
        if (!string.IsNullOrWhiteSpace(panel))
        {
            SelectedPanel = panel;
        }
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        // Closing pops this overlay off the shell's overlay stack.
        await _overlay.PopAsync();
    }
}
