/*
 * Typed wrappers send login, invite, subscription and billing requests to fixed server paths on
 * the injected HttpClient and return the deserialized reply. Each method maps to one endpoint and
 * keeps no state, so callers own any caching or persistence. Strings placed in a query or path are
 * escaped with Uri.EscapeDataString.
 */
using App.Core.Auth;
using App.Infrastructure.Networking;
using App.Shared.Auth;
using App.Shared.Subscriptions;

namespace App.Infrastructure.Auth;

/// <summary>Account, subscription and billing calls; a refusal throws with the server's message.</summary>
public sealed class AuthApiClient(HttpClient http) : IAuthApiClient
{
    public Task<LoginResponse?> LoginAsync(LoginRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<LoginResponse>("api/auth/login", request, cancellationToken);

    public Task<InitializePaymentResponse?> InitializePaymentAsync(InitializePaymentRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<InitializePaymentResponse>("api/billing/initialize", request, cancellationToken);

    /// <summary>
    /// The seat count is an int, so it goes into the query unescaped.
    /// </summary>
    public Task<WorkstationQuoteDto?> GetWorkstationQuoteAsync(int seatCount, CancellationToken cancellationToken = default) =>
        http.GetAsync<WorkstationQuoteDto>($"api/billing/workstation-quote?seats={seatCount}", cancellationToken);

    public Task<AcceptInviteResponse?> AcceptInviteAsync(AcceptInviteRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<AcceptInviteResponse>("api/auth/accept-invite", request, cancellationToken);

    /// <summary>
    /// The email is escaped so characters such as + and @ survive in the query string.
    /// </summary>
    public Task<CompanyLicenseEligibilityDto?> GetCompanyLicenseEligibilityAsync(string parentCompanyEmail, CancellationToken cancellationToken = default) =>
        http.GetAsync<CompanyLicenseEligibilityDto>(
            $"api/subscriptions/company-eligibility?email={Uri.EscapeDataString(parentCompanyEmail)}", cancellationToken);

    public Task<SubscriptionStatusDto?> RefreshSubscriptionAsync(RefreshSubscriptionRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<SubscriptionStatusDto>("api/subscriptions/refresh", request, cancellationToken);

    /// <summary>
    /// The payment reference travels in the path, and the POST carries no body.
    /// </summary>
    public Task<CompletePaymentResult?> CompletePaymentAsync(string reference, CancellationToken cancellationToken = default) =>
        http.PostAsync<CompletePaymentResult>($"api/billing/complete/{Uri.EscapeDataString(reference)}", null, cancellationToken);
}
