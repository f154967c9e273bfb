/*
 * Outcome of binding a subscription to a device, with an error message and an optional record.
 */
namespace App.Shared.Subscriptions;

public sealed record SubscriptionDeviceBindResult(
    bool Success,
    string? ErrorMessage,
    SubscriberRecord? Record);
