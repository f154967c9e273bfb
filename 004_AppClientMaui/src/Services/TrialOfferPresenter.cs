/*
 * Shows a discount offer dialog once, while a trial is active and no subscription exists.
 * TryPresentAsync first reads the access status, then the offer state. It marks the offer as
 * presented before asking the user on the main thread. Accepting signs out to activation, while
 * declining only closes the dialog. Any failure returns false instead of throwing. The static
 * builders format the dialog and banner texts from the offer's kobo prices and discount rate.
 */
using App.Client.Maui.Ui;
using App.Core.Licensing;
using App.Shared.Subscriptions;

namespace App.Client.Maui.Services;

/// <summary>
/// Presents the one-time first-year discount offer during a trial.
/// Accepting signs out to the activation flow; ignoring or closing falls back to normal trial expiry handling.
/// </summary>
public sealed class TrialOfferPresenter
{
    private readonly ITrialOfferService _offers;
    private readonly IAppAccessService _access;
    private readonly AppSignOutService _signOut;
    /// <summary>
    /// This flag makes a call that overlaps one in progress return false. It is reset in the
    /// finally block whatever the outcome.
    /// </summary>
    private bool _presenting;

    public TrialOfferPresenter(
        ITrialOfferService offers,
        IAppAccessService access,
        AppSignOutService signOut)
    {
        _offers = offers;
        _access = access;
        _signOut = signOut;
    }

    /// <summary>Returns true when the offer dialog was shown.</summary>
    public async Task<bool> TryPresentAsync(CancellationToken cancellationToken = default)
    {
        if (_presenting)
        {
            return false;
        }

        _presenting = true;
        try
        {
            AppAccessStatus access;
            try
            {
                access = await _access.GetStatusAsync(cancellationToken);
            }
            catch
            {
                return false;
            }

            // The offer is only for users still on trial. An active subscription rules it out even
            // if the trial flag is also set.
            if (!access.IsTrialActive || access.IsSubscriptionActive)
            {
                return false;
            }

            TrialOfferState state;
            try
            {
                state = await _offers.GetStateAsync(cancellationToken);
            }
            catch
            {
                return false;
            }

            if (!state.ShouldPresent)
            {
                return false;
            }

            // The offer is recorded as presented before the dialog opens. If the dialog then
            // throws, the outer catch returns false but the record stays.
            state = await _offers.MarkPresentedAsync(cancellationToken);
            // An expiry time is required because the message shows when the offer ends.
            if (!state.IsActive || state.ExpiresAtUtc is not { } expiresUtc)
            {
                return false;
            }

            var accept = await MainThread.InvokeOnMainThreadAsync(() => ShellUi.ConfirmAsync(
                "You're halfway through your trial",
                BuildMessage(state, expiresUtc),
                "Register now",
                "Maybe later"));

            if (accept)
            {
                await _signOut.SignOutToActivationAsync(true, cancellationToken);
            }

            // True means the dialog was shown, whether the user accepted or declined.
            return true;
        }
        catch
        {
            return false;
        }
        finally
        {
            _presenting = false;
        }
    }

    /// <summary>
    /// DiscountRate is formatted with P0 under the current culture, so 0.25 shows as about 25
    /// percent. The full price is the one placed after "instead of". The expiry is converted to
    /// local time before printing.
    /// </summary>
    public static string BuildMessage(TrialOfferState state, DateTime expiresUtc)
    {
        var half = SubscriptionPricing.FormatNairaFromKobo(state.FullCompanyLicenseKobo);
        var discounted = SubscriptionPricing.FormatNairaFromKobo(state.DiscountedCompanyLicenseKobo);
        var local = expiresUtc.ToLocalTime();
        return $"Thanks for evaluating VeldaNex. Register a company license within the next 24 hours and save {state.DiscountRate:P0} on your first year — {discounted} instead of {half}.\n\n" +
               $"Offer ends {local:ddd d MMM yyyy} at {local:HH:mm}. The discount is applied automatically at checkout on this workstation.";
    }

    /// <summary>
    /// Anything from one hour up shows whole hours and padded minutes, so 2 h 5 m reads "2h 05m
    /// left". Under an hour, minutes are shown with a floor of 1. For example, 20 seconds reads "1
    /// min left".
    /// </summary>
    public static string BuildBannerText(TrialOfferState state, DateTime nowUtc)
    {
        var remaining = state.TimeRemaining(nowUtc);
        var time = remaining.TotalHours >= 1
            ? $"{Math.Floor(remaining.TotalHours):0}h {remaining.Minutes:00}m left"
            : $"{Math.Max(1, remaining.Minutes)} min left";
        var discounted = SubscriptionPricing.FormatNairaFromKobo(state.DiscountedCompanyLicenseKobo);
        var half = SubscriptionPricing.FormatNairaFromKobo(state.FullCompanyLicenseKobo);
        return $"Trial offer: {state.DiscountRate:P0} off your first year — {discounted} (was {half}). {time}.";
    }
}
