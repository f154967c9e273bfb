using System.Globalization;
using App.Core.Data;
using App.Core.Licensing;
using App.Shared.Subscriptions;
using App.Shared.Trials;

namespace App.Infrastructure.Licensing;

/// <summary>
/// The mid-trial offer: once an active trial is 22.5 days old it is presented once, and for the next
/// 24 hours company checkout carries a signed token that gets the discount. The presented time is
/// kept in trial-offer.txt in the data folder.
/// </summary>
public sealed class TrialOfferService(ITrialGuardStore guard, ITrialService trial, IDataPathProvider paths) : ITrialOfferService
{
    private readonly string _path = Path.Combine(paths.DataDirectory, "trial-offer.txt");

    public async Task<TrialOfferState> GetStateAsync(CancellationToken cancellationToken = default)
    {
        var none = TrialOfferState.None(SubscriptionPricing.TrialOfferDiscountRate, SubscriptionPricing.TrialOfferCompanyLicenseKobo,
            SubscriptionPricing.CompanyLicenseKobo);
        if (!await trial.IsTrialActiveAsync(cancellationToken) || !guard.TryRead(out var record) || record is null)
            return none;

        var now = DateTime.UtcNow;
        var presented = File.Exists(_path) && DateTime.TryParse(await File.ReadAllTextAsync(_path, cancellationToken),
            CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var at) ? at : (DateTime?)null;
        if (presented is null)
            return none with { ShouldPresent = now - record.StartedAtUtc >= SubscriptionPricing.TrialOfferUnlockAfter };

        var expires = presented.Value.AddHours(SubscriptionPricing.TrialOfferWindowHours);
        return now >= expires ? none with { PresentedAtUtc = presented, ExpiresAtUtc = expires } : none with
        {
            IsActive = true,
            PresentedAtUtc = presented,
            ExpiresAtUtc = expires,
            Token = TrialOfferToken.Create(new TrialOfferClaim(record.DeviceHash, record.StartedAtUtc, presented.Value)),
        };
    }

    public async Task<TrialOfferState> MarkPresentedAsync(CancellationToken cancellationToken = default)
    {
        if ((await GetStateAsync(cancellationToken)).ShouldPresent)
            await File.WriteAllTextAsync(_path, DateTime.UtcNow.ToString("O"), cancellationToken);
        return await GetStateAsync(cancellationToken);
    }
}
