/*
 * Checks whether a URL points at an allowed checkout location, and builds those URLs from a
 * session id. The builders and validators use the same path shapes. BuildPublicCheckoutUrl
 * produces base + "/checkout/" + id, which IsAllowedPublicCheckoutUrl accepts by host and path
 * prefix. BuildApiCheckoutRedirectUrl produces base + ApiCheckoutSessionsPath + id, which
 * IsAllowedApiCheckoutRedirectUrl accepts the same way. IsAllowedCheckoutUrl passes a URL if
 * either validator does, and Paystack authorization URLs are judged separately by scheme and host
 * suffix.
 */
using System;

namespace App.Shared.Subscriptions;

/// <summary>Validates and builds checkout and redirect URLs.</summary>
public static class CheckoutRouting
{
    public const string DefaultPublicCheckoutBaseUrl = "https://checkout.example";
    public const string ApiCheckoutSessionsPath = "/api/billing/checkout-sessions/";

    /// <summary>
    /// Whether a checkout URL may be opened: either the public checkout page or the API checkout redirect.
    /// </summary>
    public static bool IsAllowedCheckoutUrl(
        string url,
        string? publicCheckoutBaseUrl = null,
        string? apiBaseUrl = null) =>
        IsAllowedPublicCheckoutUrl(url, publicCheckoutBaseUrl)
        || IsAllowedApiCheckoutRedirectUrl(url, apiBaseUrl);

    /// <summary>Public checkout page on the configured host.</summary>
    public static bool IsAllowedPublicCheckoutUrl(
        string url,
        string? allowedBaseUrl = null)
    {
        if (string.IsNullOrWhiteSpace(url))
            return false;

        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return false;

        // The URL may use http or https whatever the base's scheme, and only the host is compared
        // with the base.
        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
            && !string.Equals(uri.Scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        var baseTrim = (allowedBaseUrl ?? DefaultPublicCheckoutBaseUrl).Trim().TrimEnd('/');
        if (!Uri.TryCreate(baseTrim, UriKind.Absolute, out var baseUri))
            return false;

        if (!string.Equals(uri.Host, baseUri.Host, StringComparison.OrdinalIgnoreCase))
            return false;

        var allowedPath = baseUri.AbsolutePath.TrimEnd('/') + "/checkout";
        return uri.AbsolutePath.StartsWith(allowedPath, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsAllowedPaystackAuthorizationUrl(string? url)
    {
        if (string.IsNullOrWhiteSpace(url))
            return false;

        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return false;

        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            return false;

        // The leading dot makes any subdomain match while the bare domains "paystack.co" and
        // "paystack.com" do not.
        return uri.Host.EndsWith(".paystack.co", StringComparison.OrdinalIgnoreCase)
            || uri.Host.EndsWith(".paystack.com", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Public checkout URL. An optional API origin is passed along as a query parameter.</summary>
    public static string BuildPublicCheckoutUrl(
        string sessionId,
        string? publicCheckoutBaseUrl = null,
        string? apiOrigin = null)
    {
        var baseUrl = (publicCheckoutBaseUrl ?? DefaultPublicCheckoutBaseUrl).Trim().TrimEnd('/');
        // Escaping keeps characters such as '/' or '?' in the session id inside the final path
        // segment.
        var url = $"{baseUrl}/checkout/{Uri.EscapeDataString(sessionId)}";
        if (!string.IsNullOrWhiteSpace(apiOrigin))
        {
            var api = apiOrigin.Trim().TrimEnd('/');
            // An apiOrigin starting with this fixed prefix (case-insensitive) is dropped, and the
            // URL is returned with no query.
            if (!api.StartsWith("REDACTED_API", StringComparison.OrdinalIgnoreCase))
                return $"{url}?apiOrigin={Uri.EscapeDataString(api)}";
        }

        return url;
    }

    /// <summary>
    /// The base's trailing slashes are trimmed because ApiCheckoutSessionsPath already begins with
    /// '/'.
    /// </summary>
    public static string BuildApiCheckoutRedirectUrl(string sessionId, string apiBaseUrl) =>
        $"{apiBaseUrl.Trim().TrimEnd('/')}{ApiCheckoutSessionsPath}{Uri.EscapeDataString(sessionId)}";

    /// <summary>API-hosted checkout redirect.</summary>
    public static bool IsAllowedApiCheckoutRedirectUrl(string url, string? apiBaseUrl = null)
    {
        // There is no default API base, so without apiBaseUrl every URL is rejected here.
        // IsAllowedCheckoutUrl then depends on the public check alone.
        if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(apiBaseUrl))
            return false;

        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return false;

        var baseTrim = apiBaseUrl.Trim().TrimEnd('/');
        if (!Uri.TryCreate(baseTrim, UriKind.Absolute, out var baseUri))
            return false;

        if (!string.Equals(uri.Host, baseUri.Host, StringComparison.OrdinalIgnoreCase))
            return false;

        var expectedPath = baseUri.AbsolutePath.TrimEnd('/') + ApiCheckoutSessionsPath;
        return uri.AbsolutePath.StartsWith(expectedPath, StringComparison.OrdinalIgnoreCase);
    }
}
