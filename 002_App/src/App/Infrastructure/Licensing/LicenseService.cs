/*
 * Decides whether this device holds a usable licence by combining a locally stored, device-sealed
 * token with periodic checks against the server. IsLicensedAsync first checks the stored record
 * offline. While the last successful online check is recent, it does not contact the server;
 * otherwise it asks the server through ValidateLocalAsync and falls back to the offline grace if
 * the server cannot be reached. ActivateAsync and every valid online check record the time in the
 * validation tracker, and that time drives both windows.
 */
using App.Core.Licensing;
using App.Shared.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// A licence exists only after the licence server activated it. Locally it must be sealed for this
/// device and unexpired; every week it is re-checked online, and offline it holds for 30 days.
/// </summary>
public sealed class LicenseService : ILicenseService
{
    private static readonly TimeSpan RevalidateAfter = TimeSpan.FromDays(7);
    private static readonly TimeSpan OfflineGrace = TimeSpan.FromDays(30);

    private readonly ILicenseApiClient _api;
    private readonly ILocalLicenseStore _store;
    private readonly LicenseTokenService _tokens;
    private readonly ILicenseValidationTracker _tracker;
    private readonly IDeviceFingerprintProvider _device;

    public LicenseService(
        ILicenseApiClient api,
        ILocalLicenseStore store,
        LicenseTokenService tokens,
        ILicenseValidationTracker tracker,
        IDeviceFingerprintProvider device)
    {
        _api = api;
        _store = store;
        _tokens = tokens;
        _tracker = tracker;
        _device = device;
    }

    public Task<LocalLicense?> GetLocalLicenseAsync(CancellationToken cancellationToken = default)
    {
        return _store.LoadAsync(cancellationToken);
    }

    public async Task<bool> IsLicensedAsync(CancellationToken cancellationToken = default)
    {
        var license = await _store.LoadAsync(cancellationToken);
        // Offline gate: a missing record, a non-active status, a token that does not open for this
        // device's fingerprint, or a payload already past its expiry each return false without
        // contacting the server.
        if (license is null || license.Status != LicenseStatus.Active
            || !_tokens.TryValidateToken(license.EncryptedPayload, _device.GetHashedFingerprint(), out var payload)
            || payload.ExpiresAtUtc <= DateTime.UtcNow)
            return false;

        var last = await _tracker.GetLastOnlineValidationUtcAsync(cancellationToken);
        // For example, a last online check 3 days ago is inside the 7-day window, so no request is
        // made; one 8 days ago falls through to the server.
        if (last is { } at && DateTime.UtcNow - at < RevalidateAfter)
            return true;

        // Stays null when the server is unreachable, when the request times out, when no stored
        // licence exists, or when the server returns no body.
        ValidateLicenseResponse? online = null;
        try
        {
            // Only HttpRequestException and timeouts are absorbed below; a cancellation requested
            // by the caller propagates.
            online = await ValidateLocalAsync(cancellationToken);
        }
        catch (HttpRequestException)
        {
            // The server is out of reach: the offline grace below decides.
        }
        catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
        {
            // A timed-out check counts as out of reach.
        }
        // Any server answer decides the result. With no answer, the licence holds while the last
        // online check is under 30 days old: 10 days gives true, 31 days gives false, and no check
        // ever recorded gives false.
        return online?.Valid ?? (last is { } seen && DateTime.UtcNow - seen < OfflineGrace);
    }

    public async Task<ActivateLicenseResponse?> ActivateAsync(string licenseKey, string email, CancellationToken cancellationToken = default)
    {
        var info = GetDeviceInfo();
        var response = await _api.ActivateAsync(
            new ActivateLicenseRequest(licenseKey.Trim(), email.Trim(), info.DeviceHash, info.Platform, info.MachineName), cancellationToken);
        // Anything short of a successful response with a non-empty token is handed back unchanged,
        // and nothing is stored.
        if (response is not { Success: true, LicenseToken: { Length: > 0 } serverToken })
            return response;

        // Values returned by the server take precedence; the trimmed inputs are used only where
        // the server sent none. The server token is packed together with the payload into the
        // stored record.
        await _store.SaveAsync(_tokens.PackLocalLicense(new LicensePayload
        {
            LicenseKey = response.LicenseKey ?? licenseKey.Trim(),
            Email = response.Email ?? email.Trim(),
            DeviceHash = info.DeviceHash,
            IssuedAtUtc = DateTime.UtcNow,
            ExpiresAtUtc = response.ExpiresAtUtc,
            Status = nameof(LicenseStatus.Active),
        }, serverToken), cancellationToken);
        // Counts the activation as an online check, so IsLicensedAsync stays offline for the
        // following week.
        await _tracker.RecordOnlineValidationAsync(cancellationToken);
        return response;
    }

    /// <summary>A licence the server no longer accepts is removed from this device.</summary>
    public async Task<ValidateLicenseResponse?> ValidateLocalAsync(CancellationToken cancellationToken = default)
    {
        if (await _store.LoadAsync(cancellationToken) is not { } license)
            return null;

        // Identifies the licence by its stored signature and sends the fingerprint of the current
        // device.
        var response = await _api.ValidateAsync(new ValidateLicenseRequest(license.Signature, _device.GetHashedFingerprint()), cancellationToken);
        // A missing response leaves both the store and the tracker untouched.
        if (response is null)
            return null;

        // A valid answer refreshes the online-check time. An invalid one deletes the local record,
        // so later IsLicensedAsync calls fail at the offline gate.
        if (response.Valid)
            await _tracker.RecordOnlineValidationAsync(cancellationToken);
        else
            await _store.ClearAsync(cancellationToken);
        return response;
    }

    public Task ClearLocalLicenseAsync(CancellationToken cancellationToken = default)
    {
        return _store.ClearAsync(cancellationToken);
    }

    public DeviceFingerprintInfo GetDeviceInfo()
    {
        return new DeviceFingerprintInfo
        {
            DeviceHash = _device.GetHashedFingerprint(),
            Platform = _device.GetPlatform(),
            MachineName = _device.GetMachineName(),
            OsVersion = _device.GetOsVersion(),
        };
    }
}
