/*
 * Holds a daily report's three free-text remark fields for editing. Load copies them from the
 * report and ApplyTo writes them back. Three commands ask the AI service to draft one field each,
 * and only the field that command targets gets replaced. Whether drafting is allowed is recomputed
 * from settings, the read-only flag and whether Load has supplied a report and well, so Load must
 * come first.
 */
using App.Core.AI;
using App.Core.Data;
using App.Core.Settings;
using App.Client.Maui.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class RemarksTabViewModel : ObservableObject, IReportTab
{
    private readonly IMudAiService _ai;
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _loc;
    private DailyReport? _report;
    private VeldaNex.Core.Entities.Well? _well;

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

    public void Load(DailyReport report, VeldaNex.Core.Entities.Well well)
    {
        _report = report;
        _well = well;
        RecommendedTourTreatments = report.RecommendedTourTreatments ?? "";
        Remarks = report.Remarks ?? "";
        RecapRemarks = report.RecapRemarks ?? "";
        AiStatus = "";
        // Recomputed here because a freshly loaded report and well can turn AI use on.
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
        var cfg = _settings.Load();
        // Settings are re-read on every call, so a changed AI toggle takes effect on the next Load
        // or SetReadOnly.
        CanUseAi = cfg.EnableMudAi && !IsReadOnly && _report != null && _well != null;
    }

    [RelayCommand]
    private Task DraftTourTreatmentsAsync() => DraftAsync(MudAiDraftKind.TourTreatments, v => RecommendedTourTreatments = v);

    [RelayCommand]
    private Task DraftRemarksAsync() => DraftAsync(MudAiDraftKind.ReportRemarks, v => Remarks = v);

    [RelayCommand]
    private Task DraftRecapAsync() => DraftAsync(MudAiDraftKind.RecapRemarks, v => RecapRemarks = v);

    private async Task DraftAsync(MudAiDraftKind kind, Action<string> apply)
    {
        // Re-checks the loaded report and well so a disabled or premature call shows a status
        // message instead of failing.
        if (!CanUseAi || _report == null || _well == null)
        {
            AiStatus = _loc.Get("Ai_PanelEmpty");
            return;
        }
        IsDrafting = true;
        try
        {
            // Pushes the user's unsaved edits into the loaded report so the draft is based on
            // them; this changes that report object before any save.
            ApplyTo(_report);
            var result = await _ai.DraftAsync(kind, _well, _report);
            // Blank output leaves the field untouched and shows the service's notes, or a generic
            // error when there are none.
            if (string.IsNullOrWhiteSpace(result.Content))
            {
                AiStatus = result.Notes ?? _loc.Get("Ai_Error");
                return;
            }
            apply(result.Content);
            AiStatus = result.CloudEnhanced ? _loc.Get("Ai_DraftOkCloud") : _loc.Get("Ai_DraftOkLocal");
        }
        finally
        {
            // Runs even when the service throws, so the busy flag never sticks; the exception
            // still reaches the command.
            IsDrafting = false;
        }
    }
}
