/*
 * Immutable result saying whether the app may be used, and the licence, trial and subscription
 * state behind that.
 */
namespace App.Core.Licensing;

public sealed record AppAccessStatus(
    bool CanUse,
    bool IsLicensed,
    bool IsTrialActive,
    int? TrialDaysRemaining,
    string Summary,
    bool IsSubscriptionActive = false,
    int? SubscriptionDaysRemaining = null);
