/*
 * Manages the local license: reading it, checking licensed status, activating with a key and
 * email, validating it, clearing it and reporting device information. Reading, activation and
 * validation return nullable results, so callers must handle null.
 */
using App.Shared.Licensing;

namespace App.Core.Licensing;

public interface ILicenseService
{
    Task<LocalLicense?> GetLocalLicenseAsync(CancellationToken cancellationToken = default);
    Task<bool> IsLicensedAsync(CancellationToken cancellationToken = default);
    Task<ActivateLicenseResponse?> ActivateAsync(string licenseKey, string email, CancellationToken cancellationToken = default);
    Task<ValidateLicenseResponse?> ValidateLocalAsync(CancellationToken cancellationToken = default);
    Task ClearLocalLicenseAsync(CancellationToken cancellationToken = default);
    DeviceFingerprintInfo GetDeviceInfo();
}
