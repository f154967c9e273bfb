/*
 * Builds absolute API addresses by joining a relative path onto a base URL that is trimmed,
 * defaulted to localhost when blank, prefixed with http when it has no scheme, and
 * slash-terminated.
 */
using System;
using System.Net.Http;

namespace App.Infrastructure.Networking;

internal static class ApiEndpointResolver
{
    public static string NormalizeBaseUrl(string? baseUrl)
    {
        var normalized = string.IsNullOrWhiteSpace(baseUrl) ? "http://localhost:5055/" : baseUrl.Trim();
        if (!normalized.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
            && !normalized.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            normalized = $"http://{normalized}";
        }

        return normalized.EndsWith('/') ? normalized : $"{normalized}/";
    }

    public static Uri Resolve(HttpClient http, string relativePath)
    {
        var baseUrl = http.BaseAddress?.ToString() ?? NormalizeBaseUrl(null);
        if (!relativePath.StartsWith('/'))
        {
            relativePath = $"/{relativePath}";
        }

        return new Uri($"{NormalizeBaseUrl(baseUrl).TrimEnd('/')}{relativePath}", UriKind.Absolute);
    }
}
