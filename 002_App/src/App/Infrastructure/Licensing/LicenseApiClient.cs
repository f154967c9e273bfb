/*
 * Sends licence activation, validation and deactivation requests to the licence server over the
 * injected HttpClient. Activate and validate go through the shared PostAsync helper and return its
 * parsed body. Deactivate reports only whether the server answered with a success status.
 */
using System.Net.Http.Json;
using App.Core.Licensing;
using App.Infrastructure.Networking;
using App.Shared.Licensing;

namespace App.Infrastructure.Licensing;

public sealed class LicenseApiClient(HttpClient http) : ILicenseApiClient
{
    public Task<ActivateLicenseResponse?> ActivateAsync(ActivateLicenseRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<ActivateLicenseResponse>("api/licenses/activate", request, cancellationToken);

    public Task<ValidateLicenseResponse?> ValidateAsync(ValidateLicenseRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<ValidateLicenseResponse>("api/licenses/validate", request, cancellationToken);

    public async Task<bool> DeactivateAsync(DeactivateLicenseRequest request, CancellationToken cancellationToken = default)
    {
        // Posts directly instead of through the helper because only the status code matters here;
        // the response is disposed once its status has been read.
        using var response = await http.PostAsJsonAsync(ApiEndpointResolver.Resolve(http, "api/licenses/deactivate"), request, cancellationToken);
        return response.IsSuccessStatusCode;
    }
}
