/*
 * Computes license prices in kobo and formats them as naira text. Workstation orders multiply the
 * per-seat price by the seat count and apply a volume rate chosen by that count. A separate 25%
 * trial offer reduces any positive amount. Quote building chains rate lookup, order total and
 * formatting, and a helper takes the domain from an email.
 */
using System;
using System.Linq;

namespace App.Shared.Subscriptions;

public sealed record CompanyLicenseEligibilityDto(
    bool IsEligible,
    string Message,
    string CompanyDomain);

/// <summary>Naira pricing; amounts are in kobo (minor units).</summary>
public static class SubscriptionPricing
{
    public const int TrialDays = 45;
    public const int TermDays = 365;
    /// <summary>Single device per company license (no transfer to another computer).</summary>
    public const int MaxDevicesPerLicense = 1;

    /// <summary>Company license (₦2,200,000).</summary>
    public const long CompanyLicenseKobo = 220_000_000L;

    /// <summary>One workstation (₦2,000,000) — per-computer seat; sold in quantity with volume discounts.</summary>
    public const long ChildLicenseKobo = 200_000_000L;

    /// <summary>Maximum workstations per workstation license order.</summary>
    public const int MaxWorkstationSeatsPerOrder = 15;

    public const string TierCompany = "company";
    public const string TierChild = "child";

    public const string BoundElsewhereMessage =
        "This license is already active on another computer. Each license works on one workstation only. Purchase an additional workstation license (₦2,000,000) or sign in from the licensed device.";

    /// <summary>25% trial offer discount.</summary>
    public const decimal TrialOfferDiscountRate = 0.25m;
    public const int TrialOfferWindowHours = 24;

    /// <summary>
    /// This is 22.5 days, half of TrialDays; it is a property because TimeSpan cannot be const.
    /// </summary>
    public static TimeSpan TrialOfferUnlockAfter => TimeSpan.FromDays(22.5);

    /// <summary>
    /// Non-positive amounts pass through unchanged; others are multiplied by 0.75 and rounded half
    /// away from zero, so 220,000,000 kobo becomes 165,000,000.
    /// </summary>
    public static long ApplyTrialOfferDiscount(long amountKobo)
        => amountKobo <= 0
            ? amountKobo
            : (long)Math.Round(amountKobo * (1m - TrialOfferDiscountRate), MidpointRounding.AwayFromZero);

    public static long TrialOfferCompanyLicenseKobo => ApplyTrialOfferDiscount(CompanyLicenseKobo);

    /// <summary>Volume discount: 5% at 5–10 workstations, 7% at more than 10 (max 15 per order).</summary>
    public const decimal WorkstationDiscountAtFiveSeats = 0.05m;
    public const decimal WorkstationDiscountAboveTenSeats = 0.07m;

    public static decimal WorkstationDiscountRate(int seatCount)
    {
        // The upper tier is tested first, so 11 to 15 seats get 7%, 5 to 10 get 5%, and anything
        // lower gets nothing.
        if (seatCount > 10)
            return WorkstationDiscountAboveTenSeats;
        if (seatCount >= 5)
            return WorkstationDiscountAtFiveSeats;
        return 0m;
    }

    public static long WorkstationOrderTotalKobo(int seatCount)
    {
        if (seatCount < 1 || seatCount > MaxWorkstationSeatsPerOrder)
            throw new ArgumentOutOfRangeException(nameof(seatCount));

        // The range check caps this at 3,000,000,000 kobo; checked would throw OverflowException
        // rather than wrap.
        var list = checked(ChildLicenseKobo * seatCount);
        var rate = WorkstationDiscountRate(seatCount);
        // For example, 5 seats list at 1,000,000,000 kobo, and the 5% cut gives 950,000,000.
        return (long)Math.Round(list * (1m - rate), MidpointRounding.AwayFromZero);
    }

    public static string FormatNairaFromKobo(long kobo)
        => $"₦{kobo / 100m:N0}";

    public static WorkstationQuoteDto BuildWorkstationQuote(int seatCount)
        => new(
            seatCount,
            ChildLicenseKobo,
            WorkstationDiscountRate(seatCount),
            WorkstationOrderTotalKobo(seatCount),
            FormatNairaFromKobo(WorkstationOrderTotalKobo(seatCount)));

    public static string ExtractDomain(string email)
    {
        var at = email.LastIndexOf('@');
        return at < 0 ? "" : email[(at + 1)..].Trim().ToLowerInvariant();
    }

    public static long AmountKoboForTier(string productType)
        => string.Equals(productType, TierChild, StringComparison.OrdinalIgnoreCase)
            ? ChildLicenseKobo
            : CompanyLicenseKobo;
}
