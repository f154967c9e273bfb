/*
 * Stored subscriber state: creation and expiry times, status, license tier, optional company
 * links, and an optional bound device hash and name.
 */
using System;

namespace App.Shared.Subscriptions;

public sealed record SubscriberRecord(
    string Email,
    DateTime CreatedAtUtc,
    DateTime ExpiresAtUtc,
    string Status,
    string LicenseTier = "company",
    string? CompanyDomain = null,
    string? ParentCompanyEmail = null,
    string? BoundDeviceHash = null,
    string? BoundDeviceName = null);
