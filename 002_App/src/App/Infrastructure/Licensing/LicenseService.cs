using App.Core.Licensing;
using App.Shared.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// A licence exists only after the licence server activated it. Locally it must be sealed for this
/// device and unexpired; every week it is re-checked online, and offline it holds for 30 days.
/// </summary>
public sealed class LicenseService(
    ILicenseApiClient api,
    ILocalLicenseStore store,
    LicenseTokenService tokens,
    ILicenseValidationTracker tracker,
    IDeviceFingerprintProvider device) : ILicenseService
{
    private static readonly TimeSpan RevalidateAfter = TimeSpan.FromDays(7);
    private static readonly TimeSpan OfflineGrace = TimeSpan.FromDays(30);

    public Task<LocalLicense?> GetLocalLicenseAsync(CancellationToken cancellationToken = default) => store.LoadAsync(cancellationToken);

    public async Task<bool> IsLicensedAsync(CancellationToken cancellationToken = default)
    {
        var license = await store.LoadAsync(cancellationToken);
        if (license is null || license.Status != LicenseStatus.Active
            || !tokens.TryValidateToken(license.EncryptedPayload, device.GetHashedFingerprint(), out var payload)
            || payload.ExpiresAtUtc <= DateTime.UtcNow)
            return false;

        var last = await tracker.GetLastOnlineValidationUtcAsync(cancellationToken);
        if (last is { } at && DateTime.UtcNow - at < RevalidateAfter) return true;
        ValidateLicenseResponse? online = null;
        try { online = await ValidateLocalAsync(cancellationToken); }
        catch (HttpRequestException) { }
        catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested) { }
        return online?.Valid ?? (last is { } seen && DateTime.UtcNow - seen < OfflineGrace);
    }

    public async Task<ActivateLicenseResponse?> ActivateAsync(string licenseKey, string email, CancellationToken cancellationToken = default)
    {
        var info = GetDeviceInfo();
        var response = await api.ActivateAsync(
            new ActivateLicenseRequest(licenseKey.Trim(), email.Trim(), info.DeviceHash, info.Platform, info.MachineName), cancellationToken);
        if (response is not { Success: true, LicenseToken: { Length: > 0 } serverToken }) return response;

        await store.SaveAsync(tokens.PackLocalLicense(new LicensePayload
        {
            LicenseKey = response.LicenseKey ?? licenseKey.Trim(),
            Email = response.Email ?? email.Trim(),
            DeviceHash = info.DeviceHash,
            IssuedAtUtc = DateTime.UtcNow,
            ExpiresAtUtc = response.ExpiresAtUtc,
            Status = nameof(LicenseStatus.Active),
        }, serverToken), cancellationToken);
        await tracker.RecordOnlineValidationAsync(cancellationToken);
        return response;
    }

    /// <summary>A licence the server no longer accepts is removed from this device.</summary>
    public async Task<ValidateLicenseResponse?> ValidateLocalAsync(CancellationToken cancellationToken = default)
    {
        if (await store.LoadAsync(cancellationToken) is not { } license) return null;
        var response = await api.ValidateAsync(new ValidateLicenseRequest(license.Signature, device.GetHashedFingerprint()), cancellationToken);
        if (response is null) return null;
        if (response.Valid) await tracker.RecordOnlineValidationAsync(cancellationToken);
        else await store.ClearAsync(cancellationToken);
        return response;
    }

    public Task ClearLocalLicenseAsync(CancellationToken cancellationToken = default) => store.ClearAsync(cancellationToken);

    public DeviceFingerprintInfo GetDeviceInfo() => new()
    {
        DeviceHash = device.GetHashedFingerprint(),
        Platform = device.GetPlatform(),
        MachineName = device.GetMachineName(),
        OsVersion = device.GetOsVersion(),
    };
}
