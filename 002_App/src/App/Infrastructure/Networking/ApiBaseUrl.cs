using System.Net.Http.Json;
using System.Text.Json;

namespace App.Infrastructure.Networking;

/// <summary>The API base address every client shares, and the name of the release-check client.</summary>
public static class ApiBaseUrl
{
    public const string ReleaseClientName = "VeldaNex.Releases";

    /// <summary>
    /// A blank value or the settings default (the hidden-string stand-in, not an address) falls back to
    /// ApiEndpointResolver's default; anything else is normalised there.
    /// </summary>
    public static string Resolve(string? configured) =>
        ApiEndpointResolver.NormalizeBaseUrl(configured == App.Shared.L.au() ? null : configured);
}

/// <summary>JSON calls on the typed clients; a refusal is thrown with the server's own message.</summary>
internal static class ApiCalls
{
    public static async Task<T?> PostAsync<T>(this HttpClient http, string path, object? body, CancellationToken ct) =>
        await ReadAsync<T>(body is null
            ? await http.PostAsync(ApiEndpointResolver.Resolve(http, path), null, ct)
            : await http.PostAsJsonAsync(ApiEndpointResolver.Resolve(http, path), body, ct), ct);

    public static async Task<T?> GetAsync<T>(this HttpClient http, string path, CancellationToken ct) =>
        await ReadAsync<T>(await http.GetAsync(ApiEndpointResolver.Resolve(http, path), ct), ct);

    public static async Task<T?> ReadAsync<T>(HttpResponseMessage response, CancellationToken ct)
    {
        using (response)
        {
            await EnsureSuccessAsync(response, ct);
            return await response.Content.ReadFromJsonAsync<T>(ct);
        }
    }

    public static async Task EnsureSuccessAsync(HttpResponseMessage response, CancellationToken ct)
    {
        if (response.IsSuccessStatusCode) return;
        var message = $"The server answered {(int)response.StatusCode} {response.ReasonPhrase}.";
        try
        {
            // Refusals come as ProblemDetails; its "detail" is the text to show.
            var problem = await response.Content.ReadFromJsonAsync<JsonElement>(ct);
            if (problem.TryGetProperty("detail", out var detail) && detail.GetString() is { Length: > 0 } text)
                message = text;
        }
        catch (JsonException) { }
        throw new HttpRequestException(message, null, response.StatusCode);
    }
}
