/*
 * Thin transport for report and well sync that maps push and pull calls onto the shared PostAsync
 * and GetAsync helpers. Pulls pass an optional cursor time as a query parameter.
 */
using App.Core.Sync;
using App.Infrastructure.Networking;
using App.Shared.Sync;

namespace App.Infrastructure.Sync;

/// <summary>Report and well sync (api/sync/reports, api/sync/wells); "since" is sent as ISO 8601 UTC.</summary>
public sealed class SyncApiClient(HttpClient http) : ISyncApiClient
{
    public Task<ReportSyncPushResponse?> PushAsync(ReportSyncPushRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<ReportSyncPushResponse>("api/sync/reports", request, cancellationToken);

    /// <summary>
    /// wellId already opens the query string, so since is joined with '&amp;'; the well pull has no
    /// other parameter, so it starts with '?'.
    /// </summary>
    public Task<ReportSyncPullResponse?> PullAsync(Guid wellId, DateTime? sinceUtc, CancellationToken cancellationToken = default) =>
        http.GetAsync<ReportSyncPullResponse>($"api/sync/reports?wellId={wellId}{Since(sinceUtc, '&')}", cancellationToken);

    public Task<WellSyncPushResponse?> PushWellAsync(WellSyncPushRequest request, CancellationToken cancellationToken = default) =>
        http.PostAsync<WellSyncPushResponse>("api/sync/wells", request, cancellationToken);

    public Task<WellSyncPullResponse?> PullWellsAsync(DateTime? sinceUtc, CancellationToken cancellationToken = default) =>
        http.GetAsync<WellSyncPullResponse>($"api/sync/wells{Since(sinceUtc, '?')}", cancellationToken);

    /// <summary>
    /// A null time omits the parameter. Otherwise the time is converted to UTC, written in
    /// round-trip format and escaped so its colons survive in the URL.
    /// </summary>
    private static string Since(DateTime? sinceUtc, char separator) =>
        sinceUtc is { } at ? $"{separator}since={Uri.EscapeDataString(at.ToUniversalTime().ToString("O"))}" : "";
}
