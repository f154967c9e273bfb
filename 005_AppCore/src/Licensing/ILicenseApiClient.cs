/*
 * Sends license activation, validation and deactivation requests. Activation and validation return
 * a nullable response, while deactivation returns only a bool.
 */
using App.Shared.Licensing;

namespace App.Core.Licensing;

public interface ILicenseApiClient
{
    Task<ActivateLicenseResponse?> ActivateAsync(ActivateLicenseRequest request, CancellationToken cancellationToken = default);
    Task<ValidateLicenseResponse?> ValidateAsync(ValidateLicenseRequest request, CancellationToken cancellationToken = default);
    Task<bool> DeactivateAsync(DeactivateLicenseRequest request, CancellationToken cancellationToken = default);
}
