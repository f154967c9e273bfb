/*
 * Input for creating a subscriber; the license tier defaults to "company".
 */
namespace App.Shared.Subscriptions;

public sealed record CreateSubscriberRequest(
    string Email,
    string Password,
    string LicenseTier = "company",
    string? ParentCompanyEmail = null);
