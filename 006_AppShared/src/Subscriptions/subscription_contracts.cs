using System;
using System.Collections.Generic;

namespace App.Shared.Subscriptions
{
    /// <summary>
    /// Outcome of completing a payment, returned to the payment return page. The three trailing
    /// parameters have defaults, so a caller that passes only the first four gets a company product
    /// with no invite activation and zero invited seats. Succeeded and Status are set
    /// independently, and nothing here keeps them consistent. New parameters must go after the
    /// existing ones, because positional construction and deconstruction depend on this order.
    /// </summary>
    public sealed record CompletePaymentResult(
        bool Succeeded,
        string Status,
        string Email,
        string Message,
        bool RequiresInviteActivation = false,
        string ProductType = "company",
        int InvitedSeatCount = 0);

    /// <summary>
    /// Stored in browser sessionStorage after individual signup (password step).
    /// Used by payment return page to persist hashed password into the user DB after Paystack confirms payment.
    /// Never persisted to long-term storage as plain text — it is hashed and stored server-side at payment time.
    /// </summary>
    public sealed record CompanyRegistrationPending(
        string PaystackReference,
        string Email,
        string Password);

    /// <summary>
    /// Returned by the quote endpoint to display the total before payment.
    /// </summary>
    public sealed record WorkstationQuoteDto(
        int SeatCount,
        long UnitPriceKobo,
        decimal DiscountRate,
        long TotalKobo,
        string TotalLabel);

    /// <summary>
    /// Persisted in sessionStorage before redirecting to Paystack for workstation purchase.
    /// The purchaser's parent email and invited staff emails travel here so the return page
    /// can call /subscription/complete without needing auth token.
    /// </summary>
    public sealed record WorkstationOrderPending(
        string PaystackReference,
        string PurchaserEmail,
        string ParentCompanyEmail,
        IReadOnlyList<string> InvitedEmails,
        int SeatCount,
        long AmountKobo);

    /// <summary>
    /// Represents a workstation invite; mirrored in the API DB.
    /// </summary>
    public sealed record WorkstationInviteRecord(
        string Email,
        string Token,
        string ParentCompanyEmail,
        string PaystackReference,
        DateTime CreatedAtUtc,
        DateTime ExpiresAtUtc,
        bool IsAccepted);
}
