/*
 * Builds a dashboard snapshot and account panel for the app shell. LoadAsync first refreshes the
 * account flags from the access service. It then lists every well with its full reports, counts
 * them, and picks the newest report using IsNewer. From that report it fills the mud weight, depth
 * and label, and, when Mud AI is enabled in settings, a count of errors and warnings. Tool
 * commands close every overlay before asking the navigation broker for an action id, while
 * sign-out and subscribe both go through the sign-out service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Services;
using App.Core.Data;
using VeldaNex.Core.AI;
using App.Core.Licensing;
using App.Core.Settings;

namespace App.Client.Maui.ViewModels;

public partial class DashboardViewModel : ObservableObject
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IAppSettingsStore _settings;
    private readonly ShellNavigationBroker _navigation;
    private readonly IShellOverlayService _overlay;
    private readonly IAppAccessService _access;
    private readonly ITrialOfferService _trialOffer;
    private readonly AppSignOutService _signOut;

    [ObservableProperty]
    private bool _showAccountPanel;

    [ObservableProperty]
    private bool _showTrialAccount;

    [ObservableProperty]
    private bool _showSubscriptionAccount;

    [ObservableProperty]
    private bool _showPurchaseOptions;

    /// <summary>
    /// The display strings start as placeholders ("0", "—", "No reports yet") and keep them until
    /// LoadAsync overwrites them.
    /// </summary>
    [ObservableProperty]
    private string _wellCount = "0";

    [ObservableProperty]
    private string _reportCount = "0";

    [ObservableProperty]
    private string _latestMw = "—";

    [ObservableProperty]
    private string _latestDepth = "—";

    [ObservableProperty]
    private string _latestReportLabel = "No reports yet";

    [ObservableProperty]
    private string _aiSummary = "";

    [ObservableProperty]
    private string _statusText = "";

    [ObservableProperty]
    private string _accountHeadline = "";

    [ObservableProperty]
    private string _accountDetail = "";

    public DashboardViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IAppSettingsStore settings,
        ShellNavigationBroker navigation,
        IShellOverlayService overlay,
        IAppAccessService access,
        ITrialOfferService trialOffer,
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
        // The status is set before any await, and any exception later replaces it with the
        // exception message in the catch block.
        StatusText = "Loading…";
        try
        {
            // The account panel is refreshed first, so if the status call throws, no well data is
            // loaded and only the error message is shown.
            await RefreshAccountPanelAsync();

            var wells = await _wells.ListAsync();
            WellCount = wells.Count.ToString();
            var totalReports = 0;
            VeldaNex.Core.Entities.DailyReport? latest = null;
            VeldaNex.Core.Entities.Well? latestWell = null;

            foreach (var well in wells)
            {
                // Reports are fetched with one repository call per well, so load time grows with
                // the number of wells.
                var reports = await _reports.ListFullByWellAsync(well.Id);
                totalReports += reports.Count;
                foreach (var report in reports)
                {
                    // The first report seen is always taken. After that, a report replaces it only
                    // when it is strictly newer, so an exact tie keeps the one found first.
                    if (latest == null || IsNewer(report, latest))
                    {
                        latest = report;
                        latestWell = well;
                    }
                }
            }

            ReportCount = totalReports.ToString();

            // latestWell is assigned together with latest, so both stay null only when no well has
            // any report; the placeholders are then restored.
            if (latest == null || latestWell == null)
            {
                LatestMw = "—";
                LatestDepth = "—";
                LatestReportLabel = "No reports yet";
                AiSummary = "";
                StatusText = "Create a well and daily report to begin.";
                return;
            }

            // Mud may be null, in which case the sample and both mud values are null and the
            // displays fall back to "—".
            latest.Mud?.EnsureStructure();
            var sample = latest.Mud?.CalculationSample;
            // The calculation sample's mud weight is preferred over the Mud weight itself, and is
            // formatted to one decimal, for example 12.34 shows as "12.3".
            LatestMw = sample?.MudWeightPpg?.ToString("0.0")
                ?? latest.Mud?.MudWeightPpg?.ToString("0.0")
                ?? "—";
            // Measured depth is preferred over the mud depth and is rounded to whole feet, for
            // example 8450.6 shows as "8451".
            LatestDepth = (latest.MeasuredDepthFt ?? latest.Mud?.DepthFt)?.ToString("0") ?? "—";
            LatestReportLabel = $"{latestWell.Name} · #{latest.ReportNumber} · {latest.ReportDate:M/d/yyyy}";

            var settings = _settings.Load();
            if (settings.EnableMudAi)
            {
                var result = MudAiInsightEngine.Analyze(latestWell, latest);
                // Errors and warnings are summed only to choose the message, for example 1 error
                // and 2 warnings gives "AI: 1 critical, 2 warnings on latest report."
                AiSummary = result.ErrorCount + result.WarningCount > 0
                    ? $"AI: {result.ErrorCount} critical, {result.WarningCount} warnings on latest report."
                    : "AI: latest report looks clean.";
            }
            else
            {
                AiSummary = "Enable Mud AI in Options for automated insight summaries.";
            }

            StatusText = $"District snapshot · {wells.Count} well(s)";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    private async Task RefreshAccountPanelAsync()
    {
        var status = await _access.GetStatusAsync();

        ShowTrialAccount = status.IsTrialActive;
        ShowSubscriptionAccount = status.IsSubscriptionActive;
        // The panel shows when either state is active, while purchase options appear only during a
        // trial with no subscription.
        ShowAccountPanel = ShowTrialAccount || ShowSubscriptionAccount;
        ShowPurchaseOptions = ShowTrialAccount && !ShowSubscriptionAccount;

        // The subscription branch returns early, so when both are active the trial headline and
        // offer banner are skipped.
        if (ShowSubscriptionAccount)
        {
            AccountHeadline = "Professional subscription";
            AccountDetail = status.SubscriptionDaysRemaining is { } subscriptionDays
                ? $"{subscriptionDays} days remaining on your company license."
                : status.Summary;
            return;
        }

        if (ShowTrialAccount)
        {
            AccountHeadline = "Evaluation trial";
            // When the service gives no day count, its Summary text is shown instead.
            AccountDetail = status.TrialDaysRemaining is { } trialDays
                ? $"{trialDays} days remaining. Sign out anytime — your trial continues from the same day count when you return."
                : status.Summary;

            var offer = await _trialOffer.GetStateAsync();
            if (offer.IsActive)
            {
                // The offer banner is added on a new line after the trial detail, built against
                // the current UTC time.
                AccountDetail = AccountDetail + "\n" + TrialOfferPresenter.BuildBannerText(offer, DateTime.UtcNow);
            }
        }
    }

    [RelayCommand]
    private async Task SignOutAsync() => await _signOut.SignOutToActivationAsync(openRegistrationPortal: false);

    /// <summary>
    /// Subscribe also leads to activation, opening its registration portal; plain sign-out does not.
    /// </summary>
    [RelayCommand]
    private async Task OpenSubscribeAsync() => await _signOut.SignOutToActivationAsync(openRegistrationPortal: true);

    [RelayCommand]
    private async Task OpenHydraulicsAsync() => await NavigateAndCloseAsync("tools.hydraulics");

    [RelayCommand]
    private async Task OpenRheologyAsync() => await NavigateAndCloseAsync("tools.rheology");

    [RelayCommand]
    private async Task OpenBariteAsync() => await NavigateAndCloseAsync("tools.barite");

    [RelayCommand]
    private async Task OpenAiHubAsync() => await NavigateAndCloseAsync("ai.hub");

    [RelayCommand]
    private async Task OpenWellSelectorAsync() => await NavigateAndCloseAsync("well.select");

    /// <summary>
    /// Close pops only the top overlay, whereas the tool commands close all overlays.
    /// </summary>
    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();

    private async Task NavigateAndCloseAsync(string actionId)
    {
        // All overlays are closed and awaited before the navigation request is sent.
        await _overlay.CloseAllAsync();
        await _navigation.RequestAsync(actionId);
    }

    /// <summary>
    /// A later date wins. On the same date, the higher report number wins, for example #4 is newer
    /// than #3.
    /// </summary>
    private static bool IsNewer(VeldaNex.Core.Entities.DailyReport candidate, VeldaNex.Core.Entities.DailyReport current) =>
        candidate.ReportDate > current.ReportDate ||
        (candidate.ReportDate == current.ReportDate && candidate.ReportNumber > current.ReportNumber);
}
