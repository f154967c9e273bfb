/*
 * Drives the activation screen: sign-in, invitation acceptance, a device-bound evaluation trial,
 * Paystack checkout for a company license or workstation seats, and confirmation of that payment.
 * The constructor and RefreshOnAppearAsync load trial, trial-offer, subscription and
 * workstation-eligibility state from the injected services into observable properties that the
 * view binds to. Each command returns early while IsBusy is set, reports through HasError and
 * StatusMessage, and clears IsBusy in a finally block. Checkout opens the browser, then
 * BeginPaymentActivation stores the product type and payment reference that ActivatePaymentAsync
 * later confirms. A successful login turns on cloud sync, runs a time-limited data pull, and then
 * navigates to the main shell route.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Auth;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using App.Shared.Auth;
using App.Shared.Subscriptions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class ActivationViewModel : ObservableObject
{
    private readonly ITrialService _trialService;
    private readonly ITrialOfferService _trialOffer;
    private readonly ISubscriptionAuthService _subscriptionAuth;
    private readonly IAuthApiClient _authApi;
    private readonly IDeviceFingerprintProvider _device;
    /// <summary>
    /// Its OpenRegistrationPortal flag is read and then reset here, so a single registration
    /// request is acted on only once.
    /// </summary>
    private readonly ActivationNavigationState _activationNav;
    private readonly ISyncService _sync;
    private readonly IAppSettingsStore _settings;

    [ObservableProperty]
    private string _email = "";

    [ObservableProperty]
    private string _password = "";

    [ObservableProperty]
    private string _companyPassword = "";

    [ObservableProperty]
    private string _confirmCompanyPassword = "";

    [ObservableProperty]
    private string _paymentReference = "";

    [ObservableProperty]
    private bool _showPaymentActivation;

    /// <summary>
    /// Holds "company" or "child" on the paths shown here. BeginPaymentActivation sets it, and
    /// ActivatePaymentAsync reads it to choose its progress message.
    /// </summary>
    [ObservableProperty]
    private string _pendingCheckoutProductType = "company";

    [ObservableProperty]
    private string _paymentActivationTitle = "Activate company account";

    [ObservableProperty]
    private string _paymentActivationDescription =
        "After Paystack payment, confirm activation here. You will sign in with the company email and password you set above.";

    [ObservableProperty]
    private bool _showRegistrationPortal;

    /// <summary>
    /// Changing IsBusy also raises a change for CanUseTrial, so the trial button turns itself off
    /// during any busy operation.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUseTrial))]
    private bool _isBusy;

    /// <summary>
    /// True only when the trial can start or resume and no other command is running.
    /// </summary>
    public bool CanUseTrial => CanStartTrial && !IsBusy;

    [ObservableProperty]
    private bool _hasError;

    [ObservableProperty]
    private string _inviteToken = "";

    [ObservableProperty]
    private string _statusMessage = "";

    [ObservableProperty]
    private bool _showTrialOffer;

    [ObservableProperty]
    private string _deviceInfo = "";

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUseTrial))]
    private bool _canStartTrial = true;

    /// <summary>
    /// Holds the token of the current trial offer, or null when no offer is active. It is refreshed
    /// just before the company checkout request is built and is passed as that request's last
    /// argument.
    /// </summary>
    private string? _trialOfferToken;

    [ObservableProperty]
    private string _parentCompanyEmail = "";

    /// <summary>
    /// RebuildWorkstationSeats keeps this between 1 and 15, and that method runs on every change to
    /// this value.
    /// </summary>
    [ObservableProperty]
    private int _workstationSeatCount = 1;

    [ObservableProperty]
    private string _companyLicensePriceLabel = $"Purchase Company License — {SubscriptionPricing.FormatNairaFromKobo(220000000L)}";

    [ObservableProperty]
    private string _trialOfferText = "";

    [ObservableProperty]
    private string _workstationCheckoutTitle = "Purchase workstation licenses";

    [ObservableProperty]
    private string _workstationCheckoutPrice = SubscriptionPricing.FormatNairaFromKobo(200000000L);

    [ObservableProperty]
    private string _workstationOrderSummary =
        $"1 seat · {SubscriptionPricing.FormatNairaFromKobo(200000000L)} · Each seat binds to one computer.";

    [ObservableProperty]
    private string _trialDescription = "Full platform access for 45 days on this device. One trial per workstation — sign out anytime and continue with the same remaining days.";

    [ObservableProperty]
    private string _trialButtonText = "Start 45-day evaluation";

    [ObservableProperty]
    private string _subscriptionCountdownText = "";

    [ObservableProperty]
    private bool _showSubscriptionCountdown;

    /// <summary>
    /// Every sign-in label below is computed from this flag, so each of them raises a change when
    /// the flag flips.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SignInTitle))]
    [NotifyPropertyChangedFor(nameof(SignInDescription))]
    [NotifyPropertyChangedFor(nameof(SignInButtonText))]
    [NotifyPropertyChangedFor(nameof(InviteToggleText))]
    private bool _showInviteActivation;

    [ObservableProperty]
    private bool _canPurchaseWorkstationLicenses;

    [ObservableProperty]
    private string _workstationLicenseGateMessage =
        "Workstation licenses unlock after an active company license. Purchase the company license first, then enter the company license email above.";

    public string SignInTitle => ShowInviteActivation ? "Activate account" : "Sign in";

    public string SignInDescription => ShowInviteActivation
        ? "Enter your invitation code and choose a password. Existing accounts keep their current password."
        : "Enter your account email and password.";

    public string SignInButtonText => ShowInviteActivation ? "Activate account" : "Sign in";

    public string InviteToggleText => ShowInviteActivation
        ? "Back to sign in"
        : "Received an invitation? Activate account";

    /// <summary>
    /// Holds one slot per seat, numbered from 1. It is rebuilt when the seat count changes, and
    /// emails already typed are kept by position.
    /// </summary>
    public ObservableCollection<WorkstationSeatSlot> WorkstationSeats { get; } = new();

    /// <summary>
    /// When this is assigned, SetRegistrationPortalAsync passes the switch and the animate flag to
    /// it. When it is null, the method sets ShowRegistrationPortal directly.
    /// </summary>
    public ActivationPanelTransitionHandler? TransitionToPortalAsync { get; set; }

    /// <summary>True when deep link requested registration before the activation view could animate.</summary>
    public bool PendingRegistrationPortal { get; private set; }

    public ActivationViewModel(
        ITrialService trialService,
        ITrialOfferService trialOffer,
        ISubscriptionAuthService subscriptionAuth,
        IAuthApiClient authApi,
        IDeviceFingerprintProvider device,
        ActivationNavigationState activationNav,
        ISyncService sync,
        IAppSettingsStore settings)
    {
        _settings = settings;
        _trialService = trialService;
        _trialOffer = trialOffer;
        _subscriptionAuth = subscriptionAuth;
        _authApi = authApi;
        _device = device;
        _activationNav = activationNav;
        _sync = sync;

        // Only the synchronous setup runs here. The navigation intent is recorded but not acted
        // on, because opening the portal is left to RefreshOnAppearAsync.
        RefreshDeviceInfo();
        ApplyNavigationIntent();
        RebuildWorkstationSeats();
        UpdateWorkstationPricingSummary();
        // The constructor cannot await, so these two refreshes are started without waiting for
        // them. RefreshOnAppearAsync runs them again and awaits them in order.
        _ = RefreshTrialStateAsync();
        _ = RefreshSubscriptionStateAsync();
    }

    /// <summary>
    /// Moves a pending registration request from the shared state into PendingRegistrationPortal
    /// and clears the shared flag. The request then survives until the view appears, and it can't
    /// fire twice.
    /// </summary>
    private void ApplyNavigationIntent()
    {
        if (!_activationNav.OpenRegistrationPortal)
            return;

        PendingRegistrationPortal = true;
        _activationNav.OpenRegistrationPortal = false;
    }

    /// <summary>
    /// Checks the shared flag again, because it may have been set after construction. It then
    /// refreshes device, trial, subscription and eligibility state in sequence, and opens the
    /// registration portal with animation only when a request was pending and the portal isn't
    /// already showing.
    /// </summary>
    public async Task RefreshOnAppearAsync()
    {
        if (_activationNav.OpenRegistrationPortal)
        {
            PendingRegistrationPortal = true;
            _activationNav.OpenRegistrationPortal = false;
        }

        // The pending request is captured and cleared before any await, so a later appearance
        // won't reopen the portal for the same request.
        var openRegistration = PendingRegistrationPortal;
        PendingRegistrationPortal = false;

        RefreshDeviceInfo();
        await RefreshTrialStateAsync();
        await RefreshSubscriptionStateAsync();
        await RefreshWorkstationEligibilityAsync();

        if (openRegistration && !ShowRegistrationPortal)
            await SetRegistrationPortalAsync(true, animate: true);
    }

    /// <summary>
    /// Switches between the sign-in and registration panels. Opening the registration panel also
    /// checks workstation eligibility again, so the workstation section matches the current
    /// ParentCompanyEmail.
    /// </summary>
    public async Task SetRegistrationPortalAsync(bool showRegistrationPortal, bool animate = true)
    {
        if (TransitionToPortalAsync is { } transition)
            await transition(showRegistrationPortal, animate);
        else
            ShowRegistrationPortal = showRegistrationPortal;

        if (showRegistrationPortal)
            await RefreshWorkstationEligibilityAsync();
    }

    private async Task RefreshWorkstationEligibilityAsync()
    {
        if (string.IsNullOrWhiteSpace(ParentCompanyEmail))
        {
            CanPurchaseWorkstationLicenses = false;
            WorkstationLicenseGateMessage =
                "Workstation licenses unlock after an active company license. Purchase the company license first, then enter the company license email above.";
            return;
        }

        // The email is trimmed before the lookup, so stray spaces around an otherwise valid
        // address don't cause a failed check.
        var eligibility = await _authApi.GetCompanyLicenseEligibilityAsync(ParentCompanyEmail.Trim());
        if (eligibility == null)
        {
            CanPurchaseWorkstationLicenses = false;
            WorkstationLicenseGateMessage =
                "Unable to verify company license status. Connect to the internet and try again.";
            return;
        }

        CanPurchaseWorkstationLicenses = eligibility.IsEligible;
        WorkstationLicenseGateMessage = eligibility.IsEligible
            ? $"Company license verified for @{eligibility.CompanyDomain}. Invite workstation users below."
            : eligibility.Message ?? CompanyLicenseGuardMessageFallback();
    }

    private static string CompanyLicenseGuardMessageFallback() =>
        "An active company license is required before purchasing workstation licenses.";

    /// <summary>
    /// Builds a three-line device summary. Math.Min keeps the slice in range, so a 64-character
    /// hash shows its first 16 characters, while a 10-character hash is shown whole. A null machine
    /// name appears as a dash.
    /// </summary>
    private void RefreshDeviceInfo()
    {
        var hash = _device.GetHashedFingerprint();
        DeviceInfo = $"Platform: {_device.GetPlatform()}\nDevice: {_device.GetMachineName() ?? "—"}\nHash: {hash[..Math.Min(16, hash.Length)]}…";
    }

    private async Task RefreshSubscriptionStateAsync()
    {
        var subscription = await _subscriptionAuth.GetStatusAsync();
        // The property pattern treats a null status the same as an inactive one, so the countdown
        // is hidden in both cases.
        if (subscription is { IsActive: true })
        {
            ShowSubscriptionCountdown = true;
            SubscriptionCountdownText = $"Professional subscription: {subscription.DaysRemaining} days remaining";
        }
        else
        {
            ShowSubscriptionCountdown = false;
            SubscriptionCountdownText = "";
        }
    }

    /// <summary>
    /// Derives the trial button state from the trial status. CanStartTrial is false only when a
    /// trial has started and is no longer active. For example, HasStarted=true with IsActive=false
    /// gives the "Trial ended" label, turns the button off, and shows the status message as an
    /// error.
    /// </summary>
    private async Task RefreshTrialStateAsync()
    {
        var status = await _trialService.GetStatusAsync();
        CanStartTrial = !status.HasStarted || status.IsActive;
        TrialButtonText = status.IsActive
            ? $"Continue trial ({status.DaysRemaining} days left)"
            : status.HasStarted
                ? "Trial ended — sign in or subscribe to continue"
                : "Start 45-day evaluation";

        // This only ever sets the error. It never clears HasError or StatusMessage, so an earlier
        // message stays when the trial is fine.
        if (status.HasStarted && !status.IsActive)
        {
            HasError = true;
            StatusMessage = status.Message;
        }

        // The offer state is refreshed every time the trial state is, so the price label follows
        // the offer's eligibility.
        await RefreshTrialOfferAsync();
    }

    /// <summary>
    /// With an active offer that has a non-blank token, this stores the token, shows the banner,
    /// and puts the discounted kobo price with its rate in the label (P0 formats 0.25 as 25% under
    /// en-US culture). Any other state clears the token and returns the label to the full price.
    /// </summary>
    private async Task RefreshTrialOfferAsync()
    {
        var offer = await _trialOffer.GetStateAsync();
        var now = DateTime.UtcNow;
        if (offer.IsActive && !string.IsNullOrWhiteSpace(offer.Token))
        {
            _trialOfferToken = offer.Token;
            ShowTrialOffer = true;
            TrialOfferText = TrialOfferPresenter.BuildBannerText(offer, now);
            CompanyLicensePriceLabel =
                $"Purchase Company License — {SubscriptionPricing.FormatNairaFromKobo(offer.DiscountedCompanyLicenseKobo)} ({offer.DiscountRate:P0} off)";
            return;
        }

        _trialOfferToken = null;
        ShowTrialOffer = false;
        TrialOfferText = "";
        CompanyLicensePriceLabel =
            $"Purchase Company License — {SubscriptionPricing.FormatNairaFromKobo(220000000L)}";
    }

    /// <summary>
    /// Clamps the count to 1–15. Writing a clamped value raises OnWorkstationSeatCountChanged,
    /// which re-enters this method with an in-range count before the outer call goes on. For
    /// example, 20 becomes 15 and 15 slots are built.
    /// </summary>
    private void RebuildWorkstationSeats()
    {
        var count = Math.Clamp(WorkstationSeatCount, 1, 15);
        if (count != WorkstationSeatCount)
            WorkstationSeatCount = count;

        // Emails are carried over by position. Going from 3 seats to 2 keeps the first two emails,
        // and going from 2 to 3 adds a blank third slot.
        var previousEmails = WorkstationSeats.Select(s => s.Email).ToList();
        WorkstationSeats.Clear();
        for (var i = 0; i < count; i++)
        {
            WorkstationSeats.Add(new WorkstationSeatSlot
            {
                Index = i + 1,
                Email = i < previousEmails.Count ? previousEmails[i] : ""
            });
        }
        UpdateWorkstationPricingSummary();
    }

    /// <summary>
    /// Builds the summary, checkout title and price from SubscriptionPricing's quote. The
    /// volume-discount note appears only when the quote's rate is above zero, and "seat"/"license"
    /// take a plural "s" for any count other than 1.
    /// </summary>
    private void UpdateWorkstationPricingSummary()
    {
        var quote = SubscriptionPricing.BuildWorkstationQuote(WorkstationSeatCount);
        var discountNote = quote.DiscountRate > 0m
            ? $" · {quote.DiscountRate:P0} volume discount applied"
            : "";

        WorkstationOrderSummary =
            $"{quote.SeatCount} seat{(quote.SeatCount == 1 ? "" : "s")} · {quote.TotalLabel}{discountNote} · One computer per seat.";
        WorkstationCheckoutTitle = $"Purchase {quote.SeatCount} workstation license{(quote.SeatCount == 1 ? "" : "s")}";
        WorkstationCheckoutPrice = quote.TotalLabel;
    }

    /// <summary>
    /// Each edit of the email starts a new eligibility check that is not awaited, so the gate
    /// message updates as the user types.
    /// </summary>
    partial void OnParentCompanyEmailChanged(string value) => _ = RefreshWorkstationEligibilityAsync();

    /// <summary>
    /// Every count change, from the steppers or from a binding, rebuilds the seat slots and
    /// pricing.
    /// </summary>
    partial void OnWorkstationSeatCountChanged(int value) => RebuildWorkstationSeats();

    [RelayCommand]
    private void IncrementWorkstationSeats()
    {
        // This stepper bound matches the 15-seat limit that RebuildWorkstationSeats enforces.
        if (WorkstationSeatCount >= 15)
            return;
        WorkstationSeatCount++;
    }

    [RelayCommand]
    private void DecrementWorkstationSeats()
    {
        // This stepper bound matches the minimum of one seat.
        if (WorkstationSeatCount <= 1)
            return;
        WorkstationSeatCount--;
    }

    [RelayCommand]
    private async Task ShowRegistrationAsync()
    {
        await SetRegistrationPortalAsync(true);
    }

    [RelayCommand]
    private async Task ShowSignInAsync()
    {
        await SetRegistrationPortalAsync(false);
    }

    [RelayCommand]
    private void ToggleInviteActivation()
    {
        // The toggle is ignored while busy, so the form can't switch modes in the middle of a
        // request. Switching modes also clears any earlier error.
        if (IsBusy)
            return;

        ShowInviteActivation = !ShowInviteActivation;
        HasError = false;
        StatusMessage = "";
    }

    /// <summary>
    /// In invite mode this hands off to AcceptInviteAsync, which manages IsBusy itself. Otherwise
    /// it requires a non-blank email and password. A null session from LoginAsync counts as
    /// failure, and an exception message is shown as is. On success it refreshes the subscription
    /// countdown, pulls data, and navigates to the main shell.
    /// </summary>
    [RelayCommand]
    private async Task SignInAsync()
    {
        if (IsBusy)
            return;

        if (ShowInviteActivation)
        {
            await AcceptInviteAsync();
            return;
        }

        if (string.IsNullOrWhiteSpace(Email) || string.IsNullOrWhiteSpace(Password))
        {
            HasError = true;
            StatusMessage = "Enter your corporate email and password.";
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = "Signing in…";

        try
        {
            var session = await _subscriptionAuth.LoginAsync(Email, Password);
            if (session == null)
            {
                HasError = true;
                StatusMessage = "Sign-in failed. Check your credentials, subscription status, or whether this license is bound to another computer.";
                return;
            }

            StatusMessage = $"Welcome back. {session.SubscriptionDaysRemaining} days remaining on your subscription.";
            await RefreshSubscriptionStateAsync();
            await TriggerPostLoginWellPullAsync();
            await NavigateToMainShellAsync();
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Needs an invitation code and a password of at least 8 characters. The accountActivated flag
    /// records whether the server accepted the invite, so the catch block can tell the user the
    /// account exists even when the sign-in that follows throws.
    /// </summary>
    private async Task AcceptInviteAsync()
    {
        if (string.IsNullOrWhiteSpace(InviteToken) || string.IsNullOrWhiteSpace(Password) || Password.Length < 8)
        {
            HasError = true;
            StatusMessage = "Enter your invitation code and choose a password (8+ characters).";
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = "Activating your account…";
        var accountActivated = false;

        try
        {
            var accepted = await _authApi.AcceptInviteAsync(new AcceptInviteRequest(InviteToken.Trim(), Password));
            // A missing response and a response without an email are treated the same, because the
            // login below needs the returned email.
            if (string.IsNullOrWhiteSpace(accepted?.Email))
            {
                HasError = true;
                StatusMessage = "Invitation accepted but email was not returned. Try signing in.";
                return;
            }

            // The server's email is adopted before the login, so the sign-in uses the account the
            // invite belongs to.
            Email = accepted.Email;
            accountActivated = true;
            InviteToken = "";
            ShowInviteActivation = false;

            // For an account that already existed, the password just typed is cleared and no login
            // is attempted, because the user must sign in with their existing password.
            if (accepted.AccountAlreadyExisted)
            {
                Password = "";
                StatusMessage = accepted.Message ?? "Account activated. Sign in with your existing account password.";
                return;
            }

            StatusMessage = "Account activated. Signing you in…";
            var session = await _subscriptionAuth.LoginAsync(Email, Password);
            if (session == null)
            {
                HasError = true;
                StatusMessage = "Account activated. Sign in with your email and new password.";
                return;
            }

            await TriggerPostLoginWellPullAsync();
            await NavigateToMainShellAsync();
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = accountActivated
                ? "Account activated, but sign-in could not finish. Sign in with your account email and password. " + ex.Message
                : ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Validates in order: email present, password at least 8 characters, and confirmation matching
    /// under ordinal (case-sensitive) comparison. The first failure sets the error and stops.
    /// </summary>
    [RelayCommand]
    private async Task SubscribeCompanyAsync()
    {
        if (IsBusy)
            return;

        if (string.IsNullOrWhiteSpace(Email))
        {
            HasError = true;
            StatusMessage = "Enter your company email (name@company.com) before purchasing the company license.";
            return;
        }

        if (string.IsNullOrWhiteSpace(CompanyPassword) || CompanyPassword.Length < 8)
        {
            HasError = true;
            StatusMessage = "Choose a password with at least 8 characters for your company admin account.";
            return;
        }

        if (!string.Equals(CompanyPassword, ConfirmCompanyPassword, StringComparison.Ordinal))
        {
            HasError = true;
            StatusMessage = "Passwords do not match.";
            return;
        }

        // Refreshing here means the checkout carries the offer token that is current at purchase
        // time, or null if the offer has lapsed since the screen loaded.
        await RefreshTrialOfferAsync();
        await StartCheckoutAsync("company", new InitializePaymentRequest(
            Email.Trim(),
            "company",
            null,
            1,
            null,
            CompanyPassword,
            _device.GetHashedFingerprint(),
            _trialOfferToken),
            "Enter your company email (name@company.com) before purchasing the company license.",
            "Complete payment in your browser, then tap Activate company account.");
    }

    [RelayCommand]
    private async Task SubscribeWorkstationAsync()
    {
        if (IsBusy)
            return;

        await RefreshWorkstationEligibilityAsync();
        if (!CanPurchaseWorkstationLicenses)
        {
            HasError = true;
            StatusMessage = WorkstationLicenseGateMessage;
            return;
        }

        if (string.IsNullOrWhiteSpace(ParentCompanyEmail))
        {
            HasError = true;
            StatusMessage = "Enter the company license holder email before purchasing workstation licenses.";
            return;
        }

        var emails = WorkstationSeats
            .Select(s => s.Email.Trim())
            .Where(e => !string.IsNullOrWhiteSpace(e))
            .ToList();

        // Blank slots are removed before counting, so any empty seat makes the count fall short of
        // WorkstationSeatCount.
        if (emails.Count != WorkstationSeatCount)
        {
            HasError = true;
            StatusMessage = $"Enter an email for each of the {WorkstationSeatCount} workstation seat(s).";
            return;
        }

        if (emails.Distinct(StringComparer.OrdinalIgnoreCase).Count() != emails.Count)
        {
            HasError = true;
            StatusMessage = "Each workstation email must be unique.";
            return;
        }

        var parentDomain = SubscriptionPricing.ExtractDomain(ParentCompanyEmail.Trim());
        if (emails.Any(e => !string.Equals(SubscriptionPricing.ExtractDomain(e), parentDomain, StringComparison.OrdinalIgnoreCase)))
        {
            HasError = true;
            StatusMessage = $"All invited users must use your company domain (@{parentDomain}).";
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = "Opening secure checkout on veldanex.com…";

        try
        {
            var request = new InitializePaymentRequest(
                ParentCompanyEmail.Trim(),
                "child",
                ParentCompanyEmail.Trim(),
                WorkstationSeatCount,
                emails,
                null,
                _device.GetHashedFingerprint(),
                null);

            var payment = await _authApi.InitializePaymentAsync(request);
            var checkoutUrl = payment?.ResolvedCheckoutUrl;
            // A null response and a response without a resolved URL produce the same message, and
            // in both cases nothing is opened.
            if (payment == null || string.IsNullOrWhiteSpace(checkoutUrl))
            {
                HasError = true;
                StatusMessage = "Unable to start checkout. Check your connection or contact support.";
                return;
            }

            // The URL must pass at least one of the two CheckoutRouting checks. When it passes
            // neither, the browser is never launched and no payment activation is recorded.
            if (!CheckoutRouting.IsAllowedPublicCheckoutUrl(checkoutUrl)
                && !CheckoutRouting.IsAllowedPaystackAuthorizationUrl(checkoutUrl))
            {
                HasError = true;
                StatusMessage = "Checkout must open on veldanex.com. Contact support if this continues.";
                return;
            }

            // The payment reference is recorded only after the browser launch returns, so an
            // exception here leaves the activation panel hidden.
            await Microsoft.Maui.ApplicationModel.Launcher.Default.OpenAsync(new Uri(checkoutUrl));
            BeginPaymentActivation("child", payment.Reference);
            StatusMessage = "Complete payment in your browser, then tap Send workstation invitations. Each invited user will create their own password with their invitation code.";
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Stores the reference and product type for ActivatePaymentAsync and shows the confirmation
    /// panel. The comparison ignores case, so "Child" also picks the invitation wording, and any
    /// other type gets the company wording.
    /// </summary>
    private void BeginPaymentActivation(string productType, string reference)
    {
        PendingCheckoutProductType = productType;
        PaymentReference = reference;
        ShowPaymentActivation = true;

        if (string.Equals(productType, "child", StringComparison.OrdinalIgnoreCase))
        {
            PaymentActivationTitle = "Send workstation invitations";
            PaymentActivationDescription =
                "After payment, confirm here to email invitation codes to your workstation users. They each choose their own password — not yours.";
            return;
        }

        PaymentActivationTitle = "Activate company account";
        PaymentActivationDescription =
            "After payment, confirm here to activate your company admin account with the email and password you set above.";
    }

    /// <summary>
    /// The shared checkout path used for the company license. It passes the email check when either
    /// the Email field or the request's own email has text. After a successful launch it adds the
    /// trial-discount total to the status, but only when both the returned rate and the amount are
    /// positive.
    /// </summary>
    private async Task StartCheckoutAsync(
        string productType,
        InitializePaymentRequest request,
        string missingEmailMessage,
        string? successMessage = null)
    {
        if (IsBusy)
            return;

        if (string.IsNullOrWhiteSpace(Email) && string.IsNullOrWhiteSpace(request.Email))
        {
            HasError = true;
            StatusMessage = missingEmailMessage;
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = "Opening secure checkout on veldanex.com…";

        try
        {
            var payment = await _authApi.InitializePaymentAsync(request);
            var checkoutUrl = payment?.ResolvedCheckoutUrl;
            if (payment == null || string.IsNullOrWhiteSpace(checkoutUrl))
            {
                HasError = true;
                StatusMessage = "Unable to start checkout. Check your connection or contact support.";
                return;
            }

            if (!CheckoutRouting.IsAllowedPublicCheckoutUrl(checkoutUrl)
                && !CheckoutRouting.IsAllowedPaystackAuthorizationUrl(checkoutUrl))
            {
                HasError = true;
                StatusMessage = "Checkout must open on veldanex.com. Contact support if this continues.";
                return;
            }

            await Microsoft.Maui.ApplicationModel.Launcher.Default.OpenAsync(new Uri(checkoutUrl));
            BeginPaymentActivation(productType, payment.Reference);
            StatusMessage = successMessage ?? "Complete payment in your browser, then confirm activation below.";
            if (payment.DiscountRate > 0m && payment.AmountKobo > 0)
            {
                var discountedNaira = SubscriptionPricing.FormatNairaFromKobo(payment.AmountKobo);
                StatusMessage +=
                    $" Your {payment.DiscountRate:P0} trial discount was applied — total {discountedNaira}.";
            }
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Confirms a payment by its trimmed reference. A null result or one that did not succeed shows
    /// the server message or a generic one. A result counts as workstation invites when its product
    /// type is "child" or its status is "invites_sent" or "invite_sent", and then it stops.
    /// Otherwise it treats the payment as a company activation and tries to sign in.
    /// </summary>
    [RelayCommand]
    private async Task ActivatePaymentAsync()
    {
        if (IsBusy)
            return;

        if (string.IsNullOrWhiteSpace(PaymentReference))
        {
            HasError = true;
            StatusMessage = "Enter your Paystack payment reference, or start checkout again.";
            return;
        }

        HasError = false;
        IsBusy = true;
        var isChildCheckout = string.Equals(PendingCheckoutProductType, "child", StringComparison.OrdinalIgnoreCase);
        StatusMessage = isChildCheckout
            ? "Confirming payment and sending workstation invitations…"
            : "Confirming payment and activating your company account…";

        try
        {
            var result = await _authApi.CompletePaymentAsync(PaymentReference.Trim());
            if (result is not { Succeeded: true })
            {
                HasError = true;
                StatusMessage = result?.Message ?? "Payment could not be confirmed yet.";
                return;
            }

            // The panel is hidden only after confirmation succeeds, so a failed attempt keeps the
            // reference available for a retry.
            ShowPaymentActivation = false;

            var invitesSent = string.Equals(result.ProductType, "child", StringComparison.OrdinalIgnoreCase)
                || result.Status is "invites_sent" or "invite_sent";
            if (invitesSent)
            {
                HasError = false;
                StatusMessage = result.Message ?? "Workstation invitations sent. Each user should activate their account with their invitation code.";
                return;
            }

            // The returned email replaces the typed one only when the server sends one, so an
            // empty result keeps the user's input.
            if (!string.IsNullOrWhiteSpace(result.Email))
                Email = result.Email;

            StatusMessage = result.Message ?? "Company account activated. Signing you in…";

            // Login uses the admin password entered for checkout, which is still held in
            // CompanyPassword. When either the email or that password is blank, the login is
            // skipped and the message below asks for a manual sign-in.
            if (!string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(CompanyPassword))
            {
                var session = await _subscriptionAuth.LoginAsync(Email, CompanyPassword);
                if (session != null)
                {
                    await TriggerPostLoginWellPullAsync();
                    await NavigateToMainShellAsync();
                    return;
                }
            }

            // Reached when the login was skipped or LoginAsync returned null. HasError stays
            // false, because the account activation itself succeeded.
            StatusMessage = result.Message ?? "Company account activated. Sign in with your email and password.";
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private Task SubscribeAsync() => SubscribeCompanyAsync();

    /// <summary>
    /// An active trial is resumed without calling StartTrialAsync. Otherwise a new trial is
    /// started. On failure the trial state is refreshed so the button label and CanStartTrial match
    /// the server's answer.
    /// </summary>
    [RelayCommand]
    private async Task StartTrialAsync()
    {
        if (IsBusy)
            return;

        HasError = false;
        IsBusy = true;

        try
        {
            var status = await _trialService.GetStatusAsync();
            if (status.IsActive)
            {
                StatusMessage = $"Resuming evaluation — {status.DaysRemaining} days remaining.";
                await NavigateToMainShellAsync();
                return;
            }

            StatusMessage = "Starting trial…";
            var started = await _trialService.StartTrialAsync();
            if (started.IsActive)
            {
                StatusMessage = started.Message;
                await NavigateToMainShellAsync();
            }
            else
            {
                HasError = true;
                StatusMessage = started.Message;
                await RefreshTrialStateAsync();
            }
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Task.Yield makes the rest of the method run asynchronously after the caller's current step.
    /// Navigation to the absolute "//main" route is then sent to the main thread, where Shell
    /// navigation must run.
    /// </summary>
    private static async Task NavigateToMainShellAsync()
    {
        await Task.Yield();
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            await ShellUi.GoToAsync("//main", false);
        });
    }

    /// <summary>
    /// Turns cloud sync on and saves that setting if it was off, then runs a remote pull, report
    /// seeding and a sync cycle in that order. All three share one 25-second token, so together
    /// they get at most 25 seconds. Any exception, including cancellation, is swallowed so that a
    /// successful login still proceeds.
    /// </summary>
    private async Task TriggerPostLoginWellPullAsync()
    {
        try
        {
            var settings = _settings.Load();
            if (!settings.EnableCloudSync)
            {
                settings.EnableCloudSync = true;
                _settings.Save(settings);
            }

            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(25));
            await _sync.PullRemoteWellsAsync(cts.Token);
            await _sync.SeedAllReportsAsync(cts.Token);
            await _sync.RunSyncCycleAsync(cts.Token);
        }
        catch
        {
            // Data pull is best-effort; login already succeeded.
        }
    }
}
