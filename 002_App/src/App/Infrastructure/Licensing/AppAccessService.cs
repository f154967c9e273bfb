/*
 * Decides whether the app may be used, and describes why, by checking three sources in a fixed
 * order: a stored subscription session, then a license, then a trial. When a session is stored,
 * the subscription alone decides the result and the license and trial are never consulted, so an
 * inactive subscription blocks use even on a licensed machine. Without a session, a license grants
 * access before the trial is queried. Both public methods follow this same order.
 */
using App.Core.Auth;
using App.Core.Licensing;
using App.Shared.Subscriptions;

namespace App.Infrastructure.Licensing;

public sealed class AppAccessService : IAppAccessService
{
    private readonly ILicenseService _license;
    private readonly ITrialService _trial;
    private readonly ISubscriptionAuthService _subscription;

    public AppAccessService(
        ILicenseService license,
        ITrialService trial,
        ISubscriptionAuthService subscription)
    {
        _license = license;
        _trial = trial;
        _subscription = subscription;
    }

    public async Task<bool> CanUseAppAsync(CancellationToken cancellationToken = default)
    {
        if (_subscription.GetStoredSession() is not null)
            return await _subscription.HasActiveSubscriptionAsync(cancellationToken);

        // Reached only when no session is stored; the trial is checked only if this license check
        // fails.
        if (await _license.IsLicensedAsync(cancellationToken))
            return true;

        return await _trial.IsTrialActiveAsync(cancellationToken);
    }

    public async Task<AppAccessStatus> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        if (_subscription.GetStoredSession() is not null)
        {
            var subStatus = await _subscription.GetStatusAsync(cancellationToken);
            // A null status fails this test, so a missing status is treated like an inactive one
            // and falls through to the denial below.
            if (subStatus?.IsActive == true)
            {
                return new AppAccessStatus(
                    CanUse: true,
                    IsLicensed: false,
                    IsTrialActive: false,
                    TrialDaysRemaining: null,
                    Summary: $"Abonelik aktif — {subStatus.DaysRemaining} gün kaldı.",
                    IsSubscriptionActive: true,
                    SubscriptionDaysRemaining: subStatus.DaysRemaining);
            }

            // The denial text depends on the reported status: "trial" in any letter case gives a
            // message that the cloud panel trial has ended, and anything else, null included, says
            // no active subscription was found.
            return new AppAccessStatus(
                CanUse: false,
                IsLicensed: false,
                IsTrialActive: false,
                TrialDaysRemaining: null,
                Summary: string.Equals(subStatus?.Status, "trial", StringComparison.OrdinalIgnoreCase)
                    ? "Cloud panel trial süresi doldu. Aboneliğinizi yönetin."
                    : "Aktif abonelik bulunamadı.",
                IsSubscriptionActive: false,
                SubscriptionDaysRemaining: null);
        }

        if (await _license.IsLicensedAsync(cancellationToken))
        {
            return new AppAccessStatus(
                CanUse: true,
                IsLicensed: true,
                IsTrialActive: false,
                TrialDaysRemaining: null,
                Summary: "Lisanslı kullanım aktif.",
                IsSubscriptionActive: false,
                SubscriptionDaysRemaining: null);
        }

        // The trial's own message becomes the summary whether or not it is active, but its days
        // remaining are passed on only while it is active.
        var trial = await _trial.GetStatusAsync(cancellationToken);
        return new AppAccessStatus(
            CanUse: trial.IsActive,
            IsLicensed: false,
            IsTrialActive: trial.IsActive,
            TrialDaysRemaining: trial.IsActive ? trial.DaysRemaining : null,
            Summary: trial.Message,
            IsSubscriptionActive: false,
            SubscriptionDaysRemaining: null);
    }
}
