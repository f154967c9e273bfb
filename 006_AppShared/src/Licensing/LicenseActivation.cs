/*
 * Immutable records for the license activation, validation and deactivation messages. Every
 * request carries a device hash. Activation's reply holds nullable token, expiry, key and email
 * fields, and validation reuses the token and expiry names.
 */
using System;

namespace App.Shared.Licensing;

/// <summary>Activate a license for this device.</summary>
public sealed record ActivateLicenseRequest(string LicenseKey, string Email, string DeviceHash, string? Platform, string? DeviceName);

public sealed record ActivateLicenseResponse(
    bool Success,
    string Message,
    string? LicenseToken,
    DateTime? ExpiresAtUtc,
    string? LicenseKey,
    string? Email);

public sealed record ValidateLicenseRequest(string LicenseToken, string DeviceHash);

public sealed record ValidateLicenseResponse(bool Valid, string Message, string Status, DateTime? ExpiresAtUtc);

public sealed record DeactivateLicenseRequest(string LicenseKey, string Email, string DeviceHash);
