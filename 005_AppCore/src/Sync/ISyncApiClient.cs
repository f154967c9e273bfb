/*
 * Pushes and pulls reports and wells to and from the server. Report pulls are per well and well
 * pulls cover all wells; both take an optional UTC since-time, and every response is nullable.
 */
using App.Shared.Sync;

namespace App.Core.Sync;

public interface ISyncApiClient
{
    Task<ReportSyncPushResponse?> PushAsync(ReportSyncPushRequest request, CancellationToken cancellationToken = default);
    Task<ReportSyncPullResponse?> PullAsync(
        Guid wellId,
        DateTime? sinceUtc,
        CancellationToken cancellationToken = default);
    Task<WellSyncPushResponse?> PushWellAsync(WellSyncPushRequest request, CancellationToken cancellationToken = default);
    Task<WellSyncPullResponse?> PullWellsAsync(DateTime? sinceUtc, CancellationToken cancellationToken = default);
}
