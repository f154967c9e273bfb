/*
 * Drives the activation screen. It loads device, trial, trial-offer, subscription and
 * workstation-eligibility state from the injected services into observable properties, and exposes
 * commands for sign-in, invite acceptance, trial start, company and workstation checkout, and
 * payment completion. The constructor and RefreshOnAppearAsync run the refresh methods; the
 * constructor starts two of them without awaiting, so their results arrive whenever the services
 * answer. The sign-in, checkout, payment and trial commands return early while IsBusy is set, set
 * it around their service calls, and report outcomes through HasError and StatusMessage. Checkout
 * has two steps: StartPaidCheckoutAsync launches an external checkout URL and opens the payment
 * modal with the returned reference, then ActivatePaymentAsync completes that reference.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Auth;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using App.Shared.Auth;
using App.Shared.Subscriptions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Resources;
using Microsoft.Maui.ApplicationModel;

namespace App.Client.Maui.ViewModels;

public partial class ActivationViewModel : ObservableObject
{
    /// <summary>
    /// Annual prices are in kobo and become labels through FormatNairaFromKobo, so 220,000,000 kobo
    /// is 2,200,000 naira at 100 kobo per naira. While a trial offer is active, the company label
    /// shows the offer's discounted amount instead.
    /// </summary>
    private const long CompanyLicenseAnnualKobo = 220_000_000L;
    private const long WorkstationLicenseAnnualKobo = 200_000_000L;
    /// <summary>
    /// Used only in the trial description and the default button text. Once a trial has started,
    /// the day count shown comes from the trial service's DaysRemaining.
    /// </summary>
    private const int TrialDays = 45;
    /// <summary>
    /// Upper bound for WorkstationSeatCount, enforced by IncrementWorkstationSeats and by the clamp
    /// in UpdateWorkstationSeatSlots; the lower bound is 1.
    /// </summary>
    private const int MaxWorkstationSeats = 15;

    private readonly ITrialService _trialService;
    private readonly ITrialOfferService _trialOffer;
    private readonly ISubscriptionAuthService _subscriptionAuth;
    private readonly IAuthApiClient _authApi;
    private readonly IDeviceFingerprintProvider _device;
    /// <summary>
    /// Shared navigation state whose OpenRegistrationPortal flag acts as a one-shot request, read
    /// and cleared by ConsumeRegistrationPortalRequest.
    /// </summary>
    private readonly ActivationNavigationState _activationNav;
    private readonly ISyncService _syncService;
    /// <summary>
    /// Used only by RefreshSyncInBackgroundAsync, which switches cloud sync on before syncing.
    /// </summary>
    private readonly IAppSettingsStore _settings;

    [ObservableProperty]
    private string email = StringTable.fk();

    [ObservableProperty]
    private string password = StringTable.fk();

    /// <summary>
    /// Sent with the company checkout, and ActivatePaymentAsync later signs in with it, so it must
    /// still hold the value when payment is completed.
    /// </summary>
    [ObservableProperty]
    private string companyPassword = StringTable.fk();

    [ObservableProperty]
    private string confirmCompanyPassword = StringTable.fk();
    /// <summary>
    /// Filled by OpenPaymentModal from the checkout response; ActivatePaymentAsync trims and
    /// completes whatever value it holds.
    /// </summary>
    [ObservableProperty]
    private string paymentReference = StringTable.fk();
    [ObservableProperty]
    private bool showPaymentActivation;
    /// <summary>
    /// Product type of the last started checkout. ActivatePaymentAsync compares it with the type
    /// SubscribeWorkstationAsync passes, only to choose its progress text.
    /// </summary>
    [ObservableProperty]
    private string pendingCheckoutProductType = StringTable.ql();

    [ObservableProperty]
    private string paymentActivationTitle = StringTable.qM();

    [ObservableProperty]
    private string paymentActivationDescription = StringTable.qm();

    [ObservableProperty]
    private string inviteToken = StringTable.fk();

    [ObservableProperty]
    private string statusMessage = StringTable.fk();

    [ObservableProperty]
    private bool showRegistrationPortal;

    /// <summary>
    /// Optional view callback. When it is set, SetRegistrationPortalAsync hands the switch to it
    /// and leaves ShowRegistrationPortal untouched itself.
    /// </summary>
    public ActivationPanelTransitionHandler? TransitionToPortalAsync { get; set; }

    [ObservableProperty]
    private string deviceInfo = StringTable.fk();

    /// <summary>
    /// Guard for the async commands; every change also re-raises CanUseTrial, which depends on it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUseTrial))]
    private bool isBusy;

    [ObservableProperty]
    private bool hasError;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUseTrial))]
    private bool canStartTrial = true;

    [ObservableProperty]
    private string parentCompanyEmail = StringTable.fk();

    [ObservableProperty]
    private int workstationSeatCount = 1;

    [ObservableProperty]
    private string companyLicensePriceLabel = StringTable.qN() + SubscriptionPricing.FormatNairaFromKobo(CompanyLicenseAnnualKobo);

    [ObservableProperty]
    private bool showTrialOffer;

    [ObservableProperty]
    private string trialOfferText = StringTable.fk();

    /// <summary>
    /// Token of the currently active trial offer, or null. RefreshTrialOfferAsync sets it, and the
    /// company checkout sends it as quotedTrialOfferToken.
    /// </summary>
    private string? _activeTrialOfferToken;

    [ObservableProperty]
    private string workstationCheckoutTitle = StringTable.qn();

    [ObservableProperty]
    private string workstationCheckoutPrice = SubscriptionPricing.FormatNairaFromKobo(WorkstationLicenseAnnualKobo);

    [ObservableProperty]
    private string workstationOrderSummary = StringTable.qO() + SubscriptionPricing.FormatNairaFromKobo(WorkstationLicenseAnnualKobo) + StringTable.qo();

    [ObservableProperty]
    private string trialDescription = $"{StringTable.qP()}{TrialDays}{StringTable.qp()}";

    [ObservableProperty]
    private string trialButtonText = $"{StringTable.qQ()}{TrialDays}{StringTable.qq()}";

    [ObservableProperty]
    private bool showSubscriptionCountdown;

    [ObservableProperty]
    private string subscriptionCountdownText = StringTable.fk();

    /// <summary>
    /// Switches the sign-in panel between password sign-in and invite acceptance. Each change
    /// re-raises the four dependent text properties, and SignInAsync routes to JoinWithInviteAsync
    /// while this is true.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SignInTitle))]
    [NotifyPropertyChangedFor(nameof(SignInDescription))]
    [NotifyPropertyChangedFor(nameof(SignInButtonText))]
    [NotifyPropertyChangedFor(nameof(InviteToggleText))]
    private bool showInviteActivation;

    [ObservableProperty]
    private bool canPurchaseWorkstationLicenses;

    [ObservableProperty]
    private string workstationLicenseGateMessage = StringTable.qR();

    /// <summary>
    /// One slot per seat, rebuilt by UpdateWorkstationSeatSlots whenever WorkstationSeatCount
    /// changes; SubscribeWorkstationAsync reads the slot emails.
    /// </summary>
    public ObservableCollection<WorkstationSeatSlot> WorkstationSeats { get; } = new();

    /// <summary>
    /// Holds a consumed portal request that has not yet been acted on; RefreshOnAppearAsync clears
    /// it and opens the portal.
    /// </summary>
    public bool PendingRegistrationPortal { get; private set; }

    /// <summary>
    /// Enables the trial button only when a trial may start (never started, or still active) and no
    /// command is running.
    /// </summary>
    public bool CanUseTrial => CanStartTrial && !IsBusy;

    public string SignInTitle => ShowInviteActivation ? StringTable.qJ() : StringTable.qi();

    public string SignInDescription => ShowInviteActivation ? StringTable.qK() : StringTable.qj();

    public string SignInButtonText => ShowInviteActivation ? StringTable.qJ() : StringTable.qi();

    public string InviteToggleText => ShowInviteActivation ? StringTable.qL() : StringTable.qk();

    /// <summary>
    /// Synchronous state is filled first. The trial and subscription refreshes are then started
    /// without awaiting; RefreshOnAppearAsync repeats them together with the offer and eligibility
    /// refreshes.
    /// </summary>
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
        _syncService = sync;

        InitializeDeviceInfo();
        ConsumeRegistrationPortalRequest();
        // Builds the slots for the starting count of 1, which also fills the workstation plan
        // texts.
        UpdateWorkstationSeatSlots();
        UpdatePlanCopy();
        _ = RefreshTrialAvailabilityAsync();
        _ = RefreshSubscriptionStatusAsync();
    }

    /// <summary>
    /// Moves the shared request into PendingRegistrationPortal and clears the shared flag. Both the
    /// constructor and RefreshOnAppearAsync call this, and the clearing means one request is taken
    /// only once.
    /// </summary>
    private void ConsumeRegistrationPortalRequest()
    {
        if (!_activationNav.OpenRegistrationPortal)
        {
            return;
        }

        PendingRegistrationPortal = true;
        _activationNav.OpenRegistrationPortal = false;
    }

    /// <summary>
    /// Runs when the page appears. The pending request is captured and cleared before any await,
    /// and the portal is opened only after all refreshes finish and only if it is not already
    /// showing.
    /// </summary>
    public async Task RefreshOnAppearAsync()
    {
        ConsumeRegistrationPortalRequest();
        var activateRegistrationPortal = PendingRegistrationPortal;
        PendingRegistrationPortal = false;
        InitializeDeviceInfo();
        await RefreshTrialAvailabilityAsync();
        await RefreshTrialOfferAsync();
        await RefreshSubscriptionStatusAsync();
        await RefreshWorkstationLicenseEligibilityAsync();
        if (activateRegistrationPortal && !ShowRegistrationPortal)
        {
            await SetRegistrationPortalAsync(true);
        }
    }

    /// <summary>
    /// Opening the portal also rechecks workstation eligibility, so the gate message is current
    /// when the workstation form is visible.
    /// </summary>
    public async Task SetRegistrationPortalAsync(bool showRegistrationPortal, bool animate = true)
    {
        if (TransitionToPortalAsync is not null)
        {
            await TransitionToPortalAsync(showRegistrationPortal, animate);
        }
        else
        {
            ShowRegistrationPortal = showRegistrationPortal;
        }

        if (showRegistrationPortal)
        {
            await RefreshWorkstationLicenseEligibilityAsync();
        }
    }

    /// <summary>
    /// A null status or an inactive subscription hides the countdown and resets its text. An active
    /// one shows DaysRemaining between two table strings.
    /// </summary>
    private async Task RefreshSubscriptionStatusAsync()
    {
        var status = await _subscriptionAuth.GetStatusAsync();
        if (status?.IsActive == true)
        {
            ShowSubscriptionCountdown = true;
            SubscriptionCountdownText = $"{StringTable.BJT()}{status.DaysRemaining}{StringTable.BJt()}";
            return;
        }

        ShowSubscriptionCountdown = false;
        SubscriptionCountdownText = StringTable.fk();
    }

    /// <summary>
    /// Reads the offer state and formats the banner against the device's UTC clock. An active offer
    /// needs a non-blank token: the token is then kept for checkout, and the company label shows
    /// the discounted kobo amount plus the rate, formatted with a table format string. Otherwise
    /// the token is dropped and the label returns to the full annual price.
    /// </summary>
    private async Task RefreshTrialOfferAsync()
    {
        var offer = await _trialOffer.GetStateAsync();
        var deviceNow = DateTime.UtcNow;

        if (offer.IsActive && !string.IsNullOrWhiteSpace(offer.Token))
        {
            _activeTrialOfferToken = offer.Token;
            ShowTrialOffer = true;
            TrialOfferText = TrialOfferPresenter.BuildBannerText(offer, deviceNow);
            CompanyLicensePriceLabel = StringTable.qN() + SubscriptionPricing.FormatNairaFromKobo(offer.DiscountedCompanyLicenseKobo) + StringTable.WU() + $"{offer.DiscountRate.ToString(StringTable.qV())}{StringTable.BJU()}";
            return;
        }

        _activeTrialOfferToken = null;
        ShowTrialOffer = false;
        TrialOfferText = StringTable.fk();
        CompanyLicensePriceLabel = StringTable.qN() + SubscriptionPricing.FormatNairaFromKobo(CompanyLicenseAnnualKobo);
    }

    /// <summary>
    /// Builds the device line from the platform, the machine name (with a table fallback when it is
    /// null) and at most the first 16 characters of the hashed fingerprint. A 10-character
    /// fingerprint is shown whole; a 64-character one is cut to 16.
    /// </summary>
    private void InitializeDeviceInfo()
    {
        var fingerprint = _device.GetHashedFingerprint();
        DeviceInfo =
            $"{StringTable.qS()}{_device.GetPlatform()}{StringTable.qs()}{(_device.GetMachineName() ?? StringTable.qT())}{StringTable.qt()}{fingerprint[..Math.Min(16, fingerprint.Length)]}{StringTable.qU()}";
    }

    /// <summary>
    /// Maps trial status to the button. Active shows days remaining; started but inactive shows a
    /// fixed text and disables the trial, with the service message reported as an error; never
    /// started shows the TrialDays offer. CanStartTrial stays true for an active trial, and
    /// StartTrialAsync then goes straight to the shell. The method ends with an offer refresh.
    /// </summary>
    private async Task RefreshTrialAvailabilityAsync()
    {
        var status = await _trialService.GetStatusAsync();
        CanStartTrial = !status.HasStarted || status.IsActive;
        TrialButtonText = status.IsActive
            ? $"{StringTable.BJV()}{status.DaysRemaining}{StringTable.BJv()}"
            : status.HasStarted ? StringTable.BJu() : $"{StringTable.qQ()}{TrialDays}{StringTable.qq()}";

        if (status.HasStarted && !status.IsActive)
        {
            HasError = true;
            StatusMessage = status.Message;
        }

        await RefreshTrialOfferAsync();
    }

    /// <summary>
    /// Clamps the count to 1..MaxWorkstationSeats and rebuilds the slots, keeping emails by
    /// position. Going from 3 seats to 2 keeps the first two emails; going from 2 to 4 adds two
    /// empty slots. Writing back a clamped value re-enters this method through
    /// OnWorkstationSeatCountChanged, and the nested call sees an in-range count.
    /// </summary>
    private void UpdateWorkstationSeatSlots()
    {
        var clamped = Math.Clamp(WorkstationSeatCount, 1, MaxWorkstationSeats);
        if (clamped != WorkstationSeatCount)
        {
            WorkstationSeatCount = clamped;
        }

        // Emails are copied before Clear because the slots are replaced rather than resized.
        var existingEmails = WorkstationSeats.Select(s => s.Email).ToList();
        WorkstationSeats.Clear();
        for (var i = 0; i < clamped; i++)
        {
            WorkstationSeats.Add(new WorkstationSeatSlot
            {
                Index = i + 1,
                Email = i < existingEmails.Count ? existingEmails[i] : StringTable.fk()
            });
        }

        UpdatePlanCopy();
    }

    /// <summary>
    /// Builds the workstation texts from the pricing quote for the current count. The discount note
    /// appears only when the quote's DiscountRate is above zero, and the plural suffix is used for
    /// any count other than 1.
    /// </summary>
    private void UpdatePlanCopy()
    {
        var q = SubscriptionPricing.BuildWorkstationQuote(WorkstationSeatCount);
        var discountNote = q.DiscountRate > 0
            ? $"{StringTable.qu()}{q.DiscountRate.ToString(StringTable.qV())}{StringTable.qv()}"
            : StringTable.fk();

        WorkstationOrderSummary =
            $"{q.SeatCount}{StringTable.qW()}{(q.SeatCount == 1 ? StringTable.fk() : StringTable.qw())}{StringTable.qu()}{q.TotalLabel}{discountNote}{StringTable.qX()}";
        WorkstationCheckoutTitle = $"{StringTable.qx()}{q.SeatCount}{StringTable.qY()}{(q.SeatCount == 1 ? StringTable.fk() : StringTable.qw())}";
        WorkstationCheckoutPrice = q.TotalLabel;
    }

    /// <summary>
    /// Stops at MaxWorkstationSeats. The property change then rebuilds the slots and texts through
    /// OnWorkstationSeatCountChanged.
    /// </summary>
    [RelayCommand]
    private void IncrementWorkstationSeats()
    {
        if (WorkstationSeatCount >= MaxWorkstationSeats)
        {
            return;
        }

        WorkstationSeatCount++;
    }

    /// <summary>
    /// Never goes below one seat.
    /// </summary>
    [RelayCommand]
    private void DecrementWorkstationSeats()
    {
        if (WorkstationSeatCount <= 1)
        {
            return;
        }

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

    /// <summary>
    /// Ignored while a command runs. Switching modes clears any error and status message.
    /// </summary>
    [RelayCommand]
    private void ToggleInviteActivation()
    {
        if (IsBusy)
        {
            return;
        }

        ShowInviteActivation = !ShowInviteActivation;
        HasError = false;
        StatusMessage = StringTable.fk();
    }

    /// <summary>
    /// In invite mode the whole flow goes to JoinWithInviteAsync, which does its own validation and
    /// busy handling. Otherwise a successful login refreshes the countdown, awaits the sync
    /// refresh, then navigates. A null response is reported as an error, and an exception shows its
    /// message. Once validation passes, IsBusy is reset in finally on every path.
    /// </summary>
    [RelayCommand]
    private async Task SignInAsync()
    {
        if (IsBusy)
        {
            return;
        }

        if (ShowInviteActivation)
        {
            await JoinWithInviteAsync();
            return;
        }

        if (string.IsNullOrWhiteSpace(Email) || string.IsNullOrWhiteSpace(Password))
        {
            HasError = true;
            StatusMessage = StringTable.BJx();
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = StringTable.BJY();

        try
        {
            var response = await _subscriptionAuth.LoginAsync(Email, Password);
            if (response is null)
            {
                HasError = true;
                StatusMessage = StringTable.BJy();
                return;
            }

            StatusMessage = $"{StringTable.BJZ()}{response.SubscriptionDaysRemaining}{StringTable.BJz()}";
            await RefreshSubscriptionStatusAsync();
            await RefreshSyncInBackgroundAsync();
            await NavigateToShellAsync();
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
    /// Requires a non-blank token and a password of at least 8 characters. After a successful
    /// accept, the returned email replaces Email and the token is cleared. An existing account
    /// clears the password and stops with the server message; a new account is signed in at once
    /// with the same password.
    /// </summary>
    private async Task JoinWithInviteAsync()
    {
        if (string.IsNullOrWhiteSpace(InviteToken) || string.IsNullOrWhiteSpace(Password) || Password.Length < 8)
        {
            HasError = true;
            StatusMessage = StringTable.BJL();
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = StringTable.BJl();

        // Set once the invite is accepted. A later exception then gets an extra table prefix,
        // which separates failures after acceptance from failures of the accept call itself.
        var preservePassword = false;
        try
        {
            var accepted = await _authApi.AcceptInviteAsync(
                new AcceptInviteRequest(InviteToken.Trim(), Password));

            if (string.IsNullOrWhiteSpace(accepted?.Email))
            {
                HasError = true;
                StatusMessage = StringTable.BJM();
                return;
            }

            Email = accepted.Email;
            preservePassword = true;
            InviteToken = StringTable.fk();
            ShowInviteActivation = false;

            if (accepted.AccountAlreadyExisted)
            {
                Password = StringTable.fk();
                StatusMessage = accepted.Message ?? StringTable.BJm();
                return;
            }

            StatusMessage = StringTable.BJN();

            var session = await _subscriptionAuth.LoginAsync(Email, Password);
            if (session is null)
            {
                HasError = true;
                StatusMessage = StringTable.BJn();
                return;
            }

            await RefreshSubscriptionStatusAsync();
            await RefreshSyncInBackgroundAsync();
            await NavigateToShellAsync();
        }
        catch (Exception ex)
        {
            HasError = true;
            StatusMessage = preservePassword
                ? $"{StringTable.BJO()}{ex.Message}"
                : ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Validates the email, a password of at least 8 characters and an ordinal, case-sensitive
    /// match with the confirmation. It then refreshes the trial offer, so the token sent reflects
    /// the current offer state, before starting checkout.
    /// </summary>
    [RelayCommand]
    private async Task SubscribeCompanyAsync()
    {
        if (IsBusy)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(Email))
        {
            HasError = true;
            StatusMessage = StringTable.Bje();
            return;
        }

        if (string.IsNullOrWhiteSpace(CompanyPassword) || CompanyPassword.Length < 8)
        {
            HasError = true;
            StatusMessage = StringTable.BjF();
            return;
        }

        if (!string.Equals(CompanyPassword, ConfirmCompanyPassword, StringComparison.Ordinal))
        {
            HasError = true;
            StatusMessage = StringTable.Bjf();
            return;
        }

        await RefreshTrialOfferAsync();

        await StartPaidCheckoutAsync(
            StringTable.ql(),
            new InitializePaymentRequest(
                Email.Trim(),
                StringTable.ql(),
                companyPassword: CompanyPassword,
                device: _device.GetHashedFingerprint(),
                quotedTrialOfferToken: _activeTrialOfferToken),
            StringTable.Bje(),
            StringTable.BjG());
    }

    /// <summary>
    /// Eligibility is fetched again before anything else, and purchase stops with the gate message
    /// if it is not allowed. Every seat then needs a non-blank email, the emails must be distinct
    /// ignoring case, and each email's domain from SubscriptionPricing.ExtractDomain must equal the
    /// parent email's domain, ignoring case.
    /// </summary>
    [RelayCommand]
    private async Task SubscribeWorkstationAsync()
    {
        if (IsBusy)
        {
            return;
        }

        await RefreshWorkstationLicenseEligibilityAsync();
        if (!CanPurchaseWorkstationLicenses)
        {
            HasError = true;
            StatusMessage = WorkstationLicenseGateMessage;
            return;
        }

        if (string.IsNullOrWhiteSpace(ParentCompanyEmail))
        {
            HasError = true;
            StatusMessage = StringTable.Bjg();
            return;
        }

        // Blank slots are dropped, so the count check below catches them: 3 seats with one blank
        // email gives 2, and the check fails.
        var assignedEmails = WorkstationSeats
            .Select(s => s.Email.Trim())
            .Where(email => !string.IsNullOrWhiteSpace(email))
            .ToList();

        if (assignedEmails.Count != WorkstationSeatCount)
        {
            HasError = true;
            StatusMessage = $"{StringTable.BjH()}{WorkstationSeatCount}{StringTable.Bjh()}";
            return;
        }

        if (assignedEmails.Distinct(StringComparer.OrdinalIgnoreCase).Count() != assignedEmails.Count)
        {
            HasError = true;
            StatusMessage = StringTable.BjI();
            return;
        }

        var parentDomain = SubscriptionPricing.ExtractDomain(ParentCompanyEmail.Trim());
        if (assignedEmails.Any(email =>
                !string.Equals(SubscriptionPricing.ExtractDomain(email), parentDomain, StringComparison.OrdinalIgnoreCase)))
        {
            HasError = true;
            StatusMessage = $"{StringTable.Bji()}{parentDomain}{StringTable.BjJ()}";
            return;
        }

        await StartPaidCheckoutAsync(
            StringTable.qy(),
            new InitializePaymentRequest(
                ParentCompanyEmail.Trim(),
                StringTable.qy(),
                ParentCompanyEmail.Trim(),
                WorkstationSeatCount,
                assignedEmails,
                device: _device.GetHashedFingerprint()),
            StringTable.Bje(),
            StringTable.Bjj());
    }

    /// <summary>
    /// Completes the stored payment reference. On failure the modal stays open and shows the server
    /// message or a default. A workstation product, or either of two status values, ends after
    /// hiding the modal without signing in. Otherwise the returned email, if any, replaces Email,
    /// and a sign-in with Email and CompanyPassword is tried; if it succeeds, the method syncs and
    /// navigates, and if not, only the status message is set.
    /// </summary>
    [RelayCommand]
    private async Task ActivatePaymentAsync()
    {
        if (IsBusy)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(PaymentReference))
        {
            HasError = true;
            StatusMessage = StringTable.BJo();
            return;
        }

        HasError = false;
        IsBusy = true;
        // Only chooses the progress text; the branch after completion uses the server's
        // ProductType instead.
        var isWorkstationCheckout = string.Equals(PendingCheckoutProductType, StringTable.qy(), StringComparison.OrdinalIgnoreCase);
        StatusMessage = isWorkstationCheckout ? StringTable.BJp() : StringTable.BJP();

        try
        {
            var result = await _authApi.CompletePaymentAsync(PaymentReference.Trim());
            if (result is null || !result.Succeeded)
            {
                HasError = true;
                StatusMessage = result?.Message ?? StringTable.BJQ();
                return;
            }

            ShowPaymentActivation = false;
            if (string.Equals(result.ProductType, StringTable.qy(), StringComparison.OrdinalIgnoreCase)
                || result.Status == StringTable.BJq() || result.Status == StringTable.BJR())
            {
                HasError = false;
                StatusMessage = result.Message ?? StringTable.BJr();
                return;
            }

            if (!string.IsNullOrWhiteSpace(result.Email))
            {
                Email = result.Email;
            }

            StatusMessage = result.Message ?? StringTable.BJS();

            if (!string.IsNullOrWhiteSpace(Email) &&
                !string.IsNullOrWhiteSpace(CompanyPassword))
            {
                var session = await _subscriptionAuth.LoginAsync(Email, CompanyPassword);
                if (session is not null)
                {
                    await RefreshSyncInBackgroundAsync();
                    await NavigateToShellAsync();
                    return;
                }
            }

            StatusMessage = result.Message ?? StringTable.BJs();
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
    private async Task SubscribeAsync()
    {
        await SubscribeCompanyAsync();
    }

    /// <summary>
    /// Gate for workstation purchases. A blank parent email or a null eligibility response disables
    /// purchase with a table message. Otherwise IsEligible decides: the company domain goes into
    /// the message when eligible, and the service message or a default when not. Each parent-email
    /// change starts this without awaiting, so calls can overlap and the last to finish sets the
    /// result.
    /// </summary>
    private async Task RefreshWorkstationLicenseEligibilityAsync()
    {
        if (string.IsNullOrWhiteSpace(ParentCompanyEmail))
        {
            CanPurchaseWorkstationLicenses = false;
            WorkstationLicenseGateMessage = StringTable.qR();
            return;
        }

        var eligibility = await _authApi.GetCompanyLicenseEligibilityAsync(ParentCompanyEmail.Trim());
        if (eligibility is null)
        {
            CanPurchaseWorkstationLicenses = false;
            WorkstationLicenseGateMessage = StringTable.BJW();
            return;
        }

        CanPurchaseWorkstationLicenses = eligibility.IsEligible;
        WorkstationLicenseGateMessage = eligibility.IsEligible
            ? $"{StringTable.BJw()}{eligibility.CompanyDomain}{StringTable.BJX()}"
            : eligibility.Message ?? CheckCompanyLicenseBeforeWorkstationPurchase();
    }

    private static string CheckCompanyLicenseBeforeWorkstationPurchase() => StringTable.qr();

    /// <summary>
    /// Records the checkout for ActivatePaymentAsync and picks the modal texts by product type. The
    /// type SubscribeWorkstationAsync passes gets the workstation texts; any other type gets the
    /// company texts.
    /// </summary>
    private void OpenPaymentModal(string productType, string reference)
    {
        PendingCheckoutProductType = productType;
        PaymentReference = reference;
        ShowPaymentActivation = true;

        if (string.Equals(productType, StringTable.qy(), StringComparison.OrdinalIgnoreCase))
        {
            PaymentActivationTitle = StringTable.qZ();
            PaymentActivationDescription = StringTable.qz();
            return;
        }

        PaymentActivationTitle = StringTable.qM();
        PaymentActivationDescription = StringTable.RA();
    }

    /// <summary>
    /// Checkout step shared by both subscribe commands. The server's checkout URL must be non-blank
    /// and pass one of the two CheckoutRouting allow-list checks before the launcher opens it. The
    /// payment modal opens with the returned reference only after the launch. When the response has
    /// both a positive discount rate and a positive amount, the discounted total is appended to the
    /// status.
    /// </summary>
    private async Task StartPaidCheckoutAsync(
        string productType,
        InitializePaymentRequest request,
        string validationMessage,
        string? successMessage = null)
    {
        if (IsBusy)
        {
            return;
        }

        // Either the view's Email or the request's email is enough; the workstation checkout puts
        // the parent email in the request.
        if (string.IsNullOrWhiteSpace(Email) && string.IsNullOrWhiteSpace(request.Email))
        {
            HasError = true;
            StatusMessage = validationMessage;
            return;
        }

        HasError = false;
        IsBusy = true;
        StatusMessage = StringTable.BjA();

        try
        {
            var response = await _authApi.InitializePaymentAsync(request);
            var checkoutUrl = response?.ResolvedCheckoutUrl;
            if (response is null || string.IsNullOrWhiteSpace(checkoutUrl))
            {
                HasError = true;
                StatusMessage = StringTable.Bja();
                return;
            }

            if (!CheckoutRouting.IsAllowedPublicCheckoutUrl(checkoutUrl) &&
                !CheckoutRouting.IsAllowedPaystackAuthorizationUrl(checkoutUrl))
            {
                HasError = true;
                StatusMessage = StringTable.BjB();
                return;
            }

            await Launcher.Default.OpenAsync(new Uri(checkoutUrl));
            OpenPaymentModal(productType, response.Reference);
            StatusMessage = successMessage ?? StringTable.Bjb();

            if (response.DiscountRate > 0 && response.AmountKobo > 0)
            {
                StatusMessage +=
                    $"{StringTable.BjC()}{response.DiscountRate.ToString(StringTable.qV())}{StringTable.Bjc()}{SubscriptionPricing.FormatNairaFromKobo(response.AmountKobo)}{StringTable.WG()}";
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
    /// An already active trial goes straight to the shell without starting another. Otherwise a
    /// trial is started; if it does not become active, the service message is shown and the trial
    /// button state is refreshed.
    /// </summary>
    [RelayCommand]
    private async Task StartTrialAsync()
    {
        if (IsBusy)
        {
            return;
        }

        HasError = false;
        IsBusy = true;

        try
        {
            var currentStatus = await _trialService.GetStatusAsync();
            if (currentStatus.IsActive)
            {
                StatusMessage = $"{StringTable.BjD()}{currentStatus.DaysRemaining}{StringTable.Bjd()}";
                await NavigateToShellAsync();
                return;
            }

            StatusMessage = StringTable.BjE();
            var status = await _trialService.StartTrialAsync();
            if (status.IsActive)
            {
                StatusMessage = status.Message;
                await NavigateToShellAsync();
            }
            else
            {
                HasError = true;
                StatusMessage = status.Message;
                await RefreshTrialAvailabilityAsync();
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
    /// Yields so the navigation runs as a continuation rather than synchronously inside the caller,
    /// then runs the navigation call on the main thread.
    /// </summary>
    private static async Task NavigateToShellAsync()
    {
        await Task.Yield();
        await MainThread.InvokeOnMainThreadAsync(() => ShellDialogs.NavigateTo(StringTable.gf(), false));
    }

    /// <summary>
    /// Every edit of the parent email starts an eligibility check without awaiting it.
    /// </summary>
    partial void OnParentCompanyEmailChanged(string value)
    {
        _ = RefreshWorkstationLicenseEligibilityAsync();
    }

    /// <summary>
    /// Keeps the seat slots and plan texts in step with the count; this also fires for the
    /// write-back from the clamp.
    /// </summary>
    partial void OnWorkstationSeatCountChanged(int value)
    {
        UpdateWorkstationSeatSlots();
    }
}
