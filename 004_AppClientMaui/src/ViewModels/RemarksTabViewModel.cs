/*
 * Backs the remarks tab for one open report. Load copies three text fields from a DailyReport into
 * bindable properties, edits stay there until ApplyTo writes them back, and SetReadOnly toggles
 * editing. Three commands each ask the AI service to draft one field. Before each call the current
 * edits are written into the report so the draft sees them, and the result is dropped if another
 * report was loaded meanwhile. CanUseAi combines the stored settings flag, the read-only state and
 * a loaded report and well, so Load must run before any draft can succeed.
 */
using System.Threading;
using App.Core.AI;
using App.Core.Data;
using App.Client.Maui.Localization;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>Remarks and Recommended Tour Treatments for the open report. Plain text only.</summary>
public partial class RemarksTabViewModel : ObservableObject, IReportTab
{
    private readonly IMudAiService _ai;
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _loc;
    private DailyReport? _report;
    private Well? _well;

    [ObservableProperty] private string _recommendedTourTreatments = "";
    [ObservableProperty] private string _remarks = "";
    [ObservableProperty] private string _recapRemarks = "";
    [ObservableProperty] private bool _isReadOnly;
    [ObservableProperty] private bool _canUseAi;
    [ObservableProperty] private bool _isDrafting;
    [ObservableProperty] private string _aiStatus = "";

    public RemarksTabViewModel(IMudAiService ai, IAppSettingsStore settings, ILocalizationService loc)
    {
        _ai = ai;
        _settings = settings;
        _loc = loc;
    }

    public void Load(DailyReport report, Well well)
    {
        _report = report;
        _well = well;
        // Null fields become empty strings so the editors never bind to null; ApplyTo therefore
        // writes empty strings, not null, back to the report.
        RecommendedTourTreatments = report.RecommendedTourTreatments ?? "";
        Remarks = report.Remarks ?? "";
        RecapRemarks = report.RecapRemarks ?? "";
        // Clears any status left over from the previously loaded report.
        AiStatus = "";
        RefreshAiState();
    }

    public void ApplyTo(DailyReport report)
    {
        report.RecommendedTourTreatments = RecommendedTourTreatments;
        report.Remarks = Remarks;
        report.RecapRemarks = RecapRemarks;
    }

    public void SetReadOnly(bool readOnly)
    {
        IsReadOnly = readOnly;
        RefreshAiState();
    }

    public void RefreshAiState()
    {
        // Settings are read on every call, so a changed EnableMudAi flag takes effect only when
        // this runs again, such as from Load or SetReadOnly.
        CanUseAi = _settings.Load().EnableMudAi && !IsReadOnly && _report is not null && _well is not null;
    }

    [RelayCommand]
    private async Task DraftTourTreatmentsAsync()
    {
        await ApplyDraftAsync(MudAiDraftKind.TourTreatments, content => RecommendedTourTreatments = content);
    }

    [RelayCommand]
    private async Task DraftRemarksAsync()
    {
        await ApplyDraftAsync(MudAiDraftKind.DailyRemarks, content => Remarks = content);
    }

    [RelayCommand]
    private async Task DraftRecapAsync()
    {
        await ApplyDraftAsync(MudAiDraftKind.RecapNarrative, content => RecapRemarks = content);
    }

    private async Task ApplyDraftAsync(MudAiDraftKind kind, Action<string> apply)
    {
        // Checked again here because the commands have no CanExecute tied to CanUseAi; instead of
        // calling the service, the user is shown the enable hint.
        if (!CanUseAi || _report is null || _well is null)
        {
            AiStatus = _loc.Get("Rem_Ai_Enable");
            return;
        }
        IsDrafting = true;
        // Captures the report being drafted so the identity check after the await can tell whether
        // Load swapped it in the meantime.
        var draftedFor = _report;
        try
        {
            // Pushes unsaved edits into the report so the service drafts from what the user
            // currently sees; the report is modified even if the draft is later discarded.
            ApplyTo(_report);
            var result = await _ai.DraftAsync(kind, _well, _report, CancellationToken.None);
            // Discard the result if a different report was loaded while the draft was running.
            if (!ReferenceEquals(draftedFor, _report)) return;
            // An empty or whitespace draft leaves the field untouched and shows the service's
            // notes, or a localized message when there are none.
            if (string.IsNullOrWhiteSpace(result.Content))
                AiStatus = result.Notes ?? _loc.Get("Rem_Ai_NoDraft");
            else
            {
                apply(result.Content);
                AiStatus = result.CloudEnhanced ? _loc.Get("Rem_Ai_AppliedCloud") : _loc.Get("Rem_Ai_Applied");
            }
        }
        finally
        {
            // Runs even when DraftAsync throws, so the busy flag is always cleared; the exception
            // still propagates out of the command.
            IsDrafting = false;
        }
    }
}
