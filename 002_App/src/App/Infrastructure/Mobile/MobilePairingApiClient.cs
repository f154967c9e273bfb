/*
 * Creates phone pairings, lists paired devices and revokes them through the API. Every call builds
 * its own request, with the caller's access token as a bearer header and the path resolved through
 * ApiEndpointResolver. ApiCalls then reads and checks each reply.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using App.Core.Mobile;
using App.Infrastructure.Networking;

namespace App.Infrastructure.Mobile;

/// <summary>Pairs phones with the signed-in account (api/mobile/…), authorised by the session's access token.</summary>
public sealed class MobilePairingApiClient(HttpClient http) : IMobilePairingApiClient
{
    /// <summary>
    /// Posts the pairing request as JSON content and returns the body that ApiCalls.ReadAsync
    /// parses from the reply.
    /// </summary>
    public async Task<MobilePairCreateResponse> CreatePairAsync(MobilePairCreateRequest request, string accessToken,
        CancellationToken cancellationToken = default) =>
        (await ApiCalls.ReadAsync<MobilePairCreateResponse>(
            await http.SendAsync(Request(HttpMethod.Post, "api/mobile/pair", accessToken, JsonContent.Create(request)), cancellationToken),
            cancellationToken))!;

    /// <summary>
    /// A null read becomes an empty list, so callers can always enumerate the result.
    /// </summary>
    public async Task<IReadOnlyList<MobilePairedDevice>> ListDevicesAsync(string accessToken, CancellationToken cancellationToken = default) =>
        await ApiCalls.ReadAsync<List<MobilePairedDevice>>(
            await http.SendAsync(Request(HttpMethod.Get, "api/mobile/devices", accessToken), cancellationToken), cancellationToken) ?? [];

    public async Task RevokeDeviceAsync(string deviceId, string accessToken, CancellationToken cancellationToken = default)
    {
        // The device id is escaped so that characters such as slashes or spaces stay inside one
        // path segment.
        using var response = await http.SendAsync(
            Request(HttpMethod.Delete, $"api/mobile/devices/{Uri.EscapeDataString(deviceId)}", accessToken), cancellationToken);
        // No body is expected; EnsureSuccessAsync checks the reply, and the using statement
        // disposes it.
        await ApiCalls.EnsureSuccessAsync(response, cancellationToken);
    }

    /// <summary>
    /// The token is set on each request instead of the client's default headers, so the shared
    /// HttpClient keeps no session token between calls.
    /// </summary>
    private HttpRequestMessage Request(HttpMethod method, string path, string accessToken, HttpContent? content = null) =>
        new(method, ApiEndpointResolver.Resolve(http, path))
        {
            Content = content,
            Headers = { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) },
        };
}
