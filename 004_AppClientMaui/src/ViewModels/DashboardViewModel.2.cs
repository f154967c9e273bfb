/*
 * Drives a dashboard screen by loading well and report data plus account status into bindable text
 * and flag properties that the view shows. The load command first sets the account flags, then
 * fetches every well and its full reports one well at a time, keeps a running total and picks the
 * most recent report. Readings, a label and an optional local AI summary are then taken from that
 * report. Any exception during loading ends up as the status text. The remaining commands either
 * sign out toward activation or close any overlays and then request a named route.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Core.Settings;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class DashboardViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IAppSettingsStore _settings;
    private readonly ShellNavigationBroker _navigation;
    private readonly IShellOverlayService _overlay;
    private readonly global::App.Core.Licensing.IAppAccessService _access;
    private readonly global::App.Core.Licensing.ITrialOfferService _trialOffer;
    private readonly AppSignOutService _signOut;

    /// <summary>
    /// Each field is exposed as a bindable property by the toolkit attribute; the dash is what the
    /// view shows until a load fills a real value.
    /// </summary>
    [ObservableProperty] private string _wellCount = "—";
    [ObservableProperty] private string _reportCount = "—";
    [ObservableProperty] private string _latestMw = "—";
    [ObservableProperty] private string _latestDepth = "—";
    [ObservableProperty] private string _latestReportLabel = "—";
    [ObservableProperty] private string _aiSummary = "—";
    [ObservableProperty] private string _statusText = "";
    [ObservableProperty] private bool _showAccountPanel;
    [ObservableProperty] private bool _showTrialAccount;
    [ObservableProperty] private bool _showSubscriptionAccount;
    [ObservableProperty] private bool _showPurchaseOptions;
    [ObservableProperty] private string _accountHeadline = "—";
    [ObservableProperty] private string _accountDetail = "—";

    public DashboardViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IAppSettingsStore settings,
        ShellNavigationBroker navigation,
        IShellOverlayService overlay,
        global::App.Core.Licensing.IAppAccessService access,
        global::App.Core.Licensing.ITrialOfferService trialOffer,
        AppSignOutService signOut)
    {
        _wells = wells;
        _reports = reports;
        _settings = settings;
        _navigation = navigation;
        _overlay = overlay;
        _access = access;
        _trialOffer = trialOffer;
        _signOut = signOut;
    }

    [RelayCommand]
    private async Task LoadAsync()
    {
        // Setting the status first lets the view show progress while the awaits below run.
        StatusText = "Loading MudManager data…";
        try
        {
            // Account status loads inside the try, so a failure there is shown in StatusText and
            // the well data is not loaded.
            await LoadAccountAsync();
            var wells = await _wells.ListAsync();
            WellCount = wells.Count.ToString();
            // The total and the latest report are gathered in one pass, with one repository call
            // per well.
            var totalReports = 0;
            DailyReport? latest = null;
            Well? latestWell = null;
            foreach (var well in wells)
            {
                var fullReports = await _reports.ListFullByWellAsync(well.Id);
                totalReports += fullReports.Count;
                foreach (var fullReport in fullReports)
                {
                    // The first report is always taken, and a later one replaces it only when Rank
                    // places it strictly ahead, so an exact tie keeps the report seen first.
                    if (latest is null || Rank(fullReport, latest))
                    {
                        latest = fullReport;
                        latestWell = well;
                    }
                }
            }
            ReportCount = totalReports.ToString();
            // With no reports, every reading is reset to a dash so values from an earlier load do
            // not stay on screen.
            if (latest is null || latestWell is null)
            {
                LatestMw = "—";
                LatestDepth = "—";
                LatestReportLabel = "—";
                AiSummary = "—";
                StatusText = "No reports imported yet.";
                return;
            }
            latest.Mud?.EnsureStructure();
            var sample = latest.Mud?.CalculationSample;
            // The calculation sample's mud weight is used first, then the mud record's weight,
            // then a dash; 12.34 is shown as "12.3".
            LatestMw = sample?.MudWeightPpg?.ToString("F1") ?? latest.Mud?.MudWeightPpg?.ToString("F1") ?? "—";
            // Measured depth is used first, then the mud record's depth; F0 rounds to whole feet,
            // so 8734.6 becomes "8735".
            LatestDepth = (latest.MeasuredDepthFt ?? latest.Mud?.DepthFt)?.ToString("F0") ?? "—";
            LatestReportLabel = $"{latestWell.Name} R{latest.ReportNumber} {latest.ReportDate:MMM d, yyyy}";
            // Settings are read again on every load, so a change to the AI toggle applies at the
            // next refresh.
            if (_settings.Load().EnableMudAi)
            {
                var insight = MudAiInsightEngine.Analyze(latestWell, latest, null);
                // Any error or warning gives the count text, so 0 errors and 2 warnings yield "0
                // errors, 2 warnings in latest report".
                AiSummary = insight.ErrorCount + insight.WarningCount > 0
                    ? $"{insight.ErrorCount} errors, {insight.WarningCount} warnings in latest report"
                    : "Latest report safe";
            }
            else
            {
                AiSummary = "AI local analysis is disabled in Settings";
            }
            StatusText = $"{wells.Count} wells • MudManager ready";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    /// <summary>
    /// Returns true when r is strictly newer: a later date wins, and on the same date the higher
    /// report number wins, so report 3 beats report 2.
    /// </summary>
    private static bool Rank(DailyReport r, DailyReport previous)
        => r.ReportDate > previous.ReportDate
           || (r.ReportDate == previous.ReportDate && r.ReportNumber > previous.ReportNumber);

    private async Task LoadAccountAsync()
    {
        var status = await _access.GetStatusAsync();
        ShowTrialAccount = status.IsTrialActive;
        ShowSubscriptionAccount = status.IsSubscriptionActive;
        // Purchase options are shown only during a trial that has no active subscription.
        ShowAccountPanel = ShowTrialAccount || ShowSubscriptionAccount;
        ShowPurchaseOptions = ShowTrialAccount && !ShowSubscriptionAccount;

        // A subscription takes precedence over a trial. When neither is active, the headline and
        // detail keep their previous values.
        if (ShowSubscriptionAccount)
        {
            AccountHeadline = "App subscription active";
            AccountDetail = status.SubscriptionDaysRemaining is { } subscriptionDays
                ? $"{subscriptionDays} day(s) remaining"
                : status.Summary;
            return;
        }

        if (ShowTrialAccount)
        {
            AccountHeadline = "MudManager account";
            AccountDetail = status.TrialDaysRemaining is { } trialDays
                ? $"Trial: {trialDays} day(s) remaining. Purchase the app any time to activate a 1-year subscription."
                : status.Summary;

            // Banner text from an active trial offer is added to the trial detail, built with the
            // current UTC time.
            var trial = await _trialOffer.GetStateAsync();
            if (trial.IsActive)
                AccountDetail += " · " + TrialOfferPresenter.BuildBannerText(trial, DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Signing out and subscribing call the same service and differ only in the expireSession flag.
    /// </summary>
    [RelayCommand]
    private async Task SignOutAsync() => await _signOut.SignOutToActivationAsync(expireSession: false);

    [RelayCommand]
    private async Task OpenSubscribeAsync() => await _signOut.SignOutToActivationAsync(expireSession: true);

    [RelayCommand] private async Task OpenHydraulicsAsync() => await NavigateAsync("HydraulicsPage");
    [RelayCommand] private async Task OpenRheologyAsync() => await NavigateAsync("RheologyPage");
    [RelayCommand] private async Task OpenBariteAsync() => await NavigateAsync("BaritePage");
    [RelayCommand] private async Task OpenAiHubAsync() => await NavigateAsync("AiHubPage");
    [RelayCommand] private async Task OpenWellSelectorAsync() => await NavigateAsync("WellSelectorPage");

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();

    private async Task NavigateAsync(string route)
    {
        // Overlays are closed before the route request, so the new page is not left under an open
        // overlay.
        await _overlay.CloseAllAsync();
        await _navigation.RequestAsync(route);
    }
}
