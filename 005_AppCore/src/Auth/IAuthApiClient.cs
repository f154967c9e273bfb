/*
 * Declares the server calls for login, payment start and completion, seat quotes, invite
 * acceptance, company license eligibility and subscription refresh. Every method is asynchronous,
 * takes an optional cancellation token and returns a nullable result, so callers must handle null.
 */
using App.Shared.Auth;
using App.Shared.Subscriptions;

namespace App.Core.Auth;

public interface IAuthApiClient
{
    Task<LoginResponse?> LoginAsync(LoginRequest request, CancellationToken cancellationToken = default);

    Task<InitializePaymentResponse?> InitializePaymentAsync(
        InitializePaymentRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The quote depends only on the requested seat count.
    /// </summary>
    Task<WorkstationQuoteDto?> GetWorkstationQuoteAsync(
        int seatCount,
        CancellationToken cancellationToken = default);

    Task<AcceptInviteResponse?> AcceptInviteAsync(
        AcceptInviteRequest request,
        CancellationToken cancellationToken = default);

    Task<CompanyLicenseEligibilityDto?> GetCompanyLicenseEligibilityAsync(
        string parentCompanyEmail,
        CancellationToken cancellationToken = default);

    Task<SubscriptionStatusDto?> RefreshSubscriptionAsync(
        RefreshSubscriptionRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Completion takes a plain reference string rather than a request object.
    /// </summary>
    Task<CompletePaymentResult?> CompletePaymentAsync(
        string reference,
        CancellationToken cancellationToken = default);
}
