using App.Bootstrap;
using App.Core.Licensing;
using App.Shared.Subscriptions;

namespace App.Client.Maui.Services;

/// <summary>
/// Decides whether to show the "your trial ends soon" offer and presents
/// it as a modal, so the countdown can't pass unnoticed the way the banner alone
/// allows. Declining signs the user out and routes to activation — never keeps
/// working inside a dead trial.
/// </summary>
public sealed class TrialOfferPresenter
{
    private readonly ITrialOfferService _offers;
    private readonly IAppAccessService _access;
    private readonly AppSignOutService _signOut;
    private bool _presentedThisSession;

    public TrialOfferPresenter(ITrialOfferService offers, IAppAccessService access, AppSignOutService signOut)
    {
        _offers = offers;
        _access = access;
        _signOut = signOut;
    }

    /// <summary>
    /// Shows the offer modal when it should appear; stays quiet when there's no
    /// trial, the user already subscribed, the offer isn't due, or a presentation
    /// is already in progress. Returns true once the modal has been shown.
    /// </summary>
    public async Task<bool> TryPresentAsync(CancellationToken cancellationToken = default)
    {
        // Guards against a second presentation while one is awaiting, since this flag is reset in
        // finally when each call ends.
        if (_presentedThisSession)
            return false;
        _presentedThisSession = true;

        try
        {
            var status = await _access.GetStatusAsync(cancellationToken);
            if (!status.IsTrialActive || status.IsSubscriptionActive)
                return false;

            var state = await _offers.GetStateAsync(cancellationToken);
            if (!state.ShouldPresent)
                return false;

            // Marked presented before the modal is shown, so the service sees the offer as used
            // even if the dialog is never answered.
            state = await _offers.MarkPresentedAsync(cancellationToken);
            // The state returned by marking is re-checked; an inactive offer or one with no expiry
            // is not shown.
            if (!state.IsActive || state.ExpiresAtUtc is not { } expiresUtc)
                return false;

            // ShowConfirm returns true for the first button, so "Subscribe Now" maps to false here
            // and only "Dismiss Trial" signs out.
            var cancelTrial = await MainThread.InvokeOnMainThreadAsync(() =>
                ShellDialogs.ShowConfirm(
                    "Subscribe to Core",
                    BuildMessage(state, expiresUtc),
                    "Subscribe Now",
                    "Dismiss Trial"));

            // Unsaved work is completed before the sign-out so dismissing the trial does not drop
            // edits.
            if (cancelTrial)
                await _signOut.SignOutToActivationAsync(completeUnsavedWork: true, cancellationToken);
            // True means the modal was shown, whatever the user chose.
            return true;
        }
        catch
        {
            // Never let the promotional offer block navigation.
            return false;
        }
        finally
        {
            // Reset after every attempt, so a later call in the same session can try again.
            _presentedThisSession = false;
        }
    }

    public static string BuildMessage(TrialOfferState state, DateTime expiresUtc)
    {
        var monthly = SubscriptionPricing.FormatNairaFromKobo(state.FullCompanyLicenseKobo);
        var discounted = SubscriptionPricing.FormatNairaFromKobo(state.DiscountedCompanyLicenseKobo);
        // Shown in device local time; for example 14:30 UTC at UTC+1 reads as 3:30 PM.
        var deadline = expiresUtc.ToLocalTime();

        return
            $"Your trial ends in {24} hours. Subscribe now to keep uninterrupted access.\n\n" +
            $"You can lock in {state.DiscountRate:P0} off with the discounted rate: {discounted}/month " +
            $"instead of {monthly}/month for the first 12 months.\n\n" +
            $"This offer ends {deadline:MMM dd} at {deadline:h:mm tt}, so the discount rate is locked in " +
            $"from your first month.\n\n" +
            $"Subscribe now and don't lose access when the trial ends.";
    }

    /// <summary>Short countdown line for non-blocking banner/status UI.</summary>
    public static string BuildBannerText(TrialOfferState state, DateTime nowUtc)
    {
        var remaining = state.TimeRemaining(nowUtc);
        // At least one hour shows hours and minutes, e.g. 25.5 hours gives "25h 30m"; under an
        // hour is clamped to at least "1m", so zero or negative time still reads "1m".
        string countdown = remaining.TotalHours >= 1
            ? $"{Math.Floor(remaining.TotalHours):0}h {remaining.Minutes:00}m"
            : $"{Math.Max(1, remaining.Minutes)}m";

        var discounted = SubscriptionPricing.FormatNairaFromKobo(state.DiscountedCompanyLicenseKobo);
        var monthly = SubscriptionPricing.FormatNairaFromKobo(state.FullCompanyLicenseKobo);

        return $"Special {state.DiscountRate:P0} off ({discounted}/month vs {monthly}/month) ends in {countdown}.";
    }
}
