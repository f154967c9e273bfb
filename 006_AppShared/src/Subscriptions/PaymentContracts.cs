using System.Collections.Generic;

namespace App.Shared.Subscriptions;

/// <summary>
/// Starts a checkout. ProductType is "company" (one seat, admin password, optional trial offer token)
/// or "child" (workstation seats for ParentCompanyEmail, one invited email per seat).
/// </summary>
public sealed record InitializePaymentRequest(
    string Email,
    string ProductType,
    string? ParentCompanyEmail,
    int SeatCount,
    IReadOnlyList<string>? InvitedEmails,
    string? CompanyPassword,
    string DeviceHash,
    string? TrialOfferToken);

/// <summary>The payment reference and the checkout URL to open; AmountKobo is the total after DiscountRate.</summary>
public sealed record InitializePaymentResponse(
    string Reference,
    string? ResolvedCheckoutUrl,
    long AmountKobo,
    decimal DiscountRate);

/// <summary>Subscription state from the account server; Status is e.g. "active" or "trial".</summary>
public sealed record SubscriptionStatusDto(
    bool IsActive,
    string Status,
    int DaysRemaining);
