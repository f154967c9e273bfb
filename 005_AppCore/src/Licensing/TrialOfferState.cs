/*
 * Trial offer snapshot with presentation and expiry times, optional token, discount rate, and
 * discounted and full licence prices.
 */
namespace App.Core.Licensing;

public sealed record TrialOfferState(
    bool ShouldPresent,
    bool IsActive,
    DateTime? PresentedAtUtc,
    DateTime? ExpiresAtUtc,
    string? Token,
    decimal DiscountRate,
    long DiscountedCompanyLicenseKobo,
    long FullCompanyLicenseKobo)
{
    public static TrialOfferState None(decimal discountRate, long discountedKobo, long fullKobo) =>
        new(false, false, null, null, null, discountRate, discountedKobo, fullKobo);

    /// <summary>
    /// Returns zero when there is no expiry or it is not after now; for example, expiry 10:00 and
    /// now 09:30 gives 30 minutes.
    /// </summary>
    public TimeSpan TimeRemaining(DateTime nowUtc)
    {
        var exp = ExpiresAtUtc;
        return exp.HasValue && exp.Value > nowUtc
            ? exp.Value - nowUtc
            : TimeSpan.Zero;
    }
}
