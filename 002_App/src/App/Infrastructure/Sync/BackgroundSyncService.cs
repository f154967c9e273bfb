/*
 * Keeps local wells and daily reports in step with the server. QueueOperationAsync queues edits,
 * and each record keeps only its newest pending change. RunSyncCycleAsync pushes the queue, pulls
 * changed wells, then pulls reports for every local well known after that well pull. The queue and
 * the pull cursors share one EF Core context, so every access to it goes through WithQueueAsync.
 * Results are announced through StateChanged, and through RemoteWellsChanged and
 * RemoteReportsChanged when something changed.
 */
using System.Text.Json;
using App.Core.Data;
using App.Core.Settings;
using App.Core.Sync;
using App.Shared.Sync;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Sync;

/// <summary>
/// Local changes wait in the sync queue (sync_queue.db) until a cycle pushes them; a cycle then pulls
/// the wells and, for every local well, the reports the server received since the last pull (cursors in
/// the same file), and applies them through the repositories. As a hosted service it runs a cycle every minute.
/// A cycle does nothing while cloud sync is off in the settings; a server that can't be reached ends it and is
/// reported through <see cref="StateChanged"/> as offline.
/// </summary>
public sealed class BackgroundSyncService : ISyncService, IHostedService
{
    /// <summary>
    /// Entity type tags stored in queue rows. PushEntryAsync routes on WellEntity, and any other
    /// type is pushed as a report.
    /// </summary>
    private const string WellEntity = "Well";
    private const string ReportEntity = "DailyReport";

    private readonly SyncQueueDbContext _queue;
    private readonly ISyncApiClient _api;
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly ReportSyncMerger _merger;
    private readonly IConnectivityMonitor _connectivity;
    private readonly IAppSettingsStore _settings;
    /// <summary>
    /// Admits one caller at a time to the queue context. It is not re-entrant, so code running
    /// inside WithQueueAsync must never call WithQueueAsync again, or it waits on itself forever.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);
    /// <summary>
    /// Created by StartAsync and cancelled by StopAsync to end the background loop.
    /// </summary>
    private CancellationTokenSource? _loop;

    public BackgroundSyncService(SyncQueueDbContext queue, ISyncApiClient api, IWellRepository wells, IReportRepository reports,
        ReportSyncMerger merger, IConnectivityMonitor connectivity, IAppSettingsStore settings)
    {
        _queue = queue;
        _api = api;
        _wells = wells;
        _reports = reports;
        _merger = merger;
        _connectivity = connectivity;
        _settings = settings;
        // Forwards connectivity changes as state events with the current queue size. The handler
        // runs as an async void lambda, so errors are swallowed here instead of escaping
        // unobserved.
        _connectivity.ConnectivityChanged += async (_, online) =>
        {
            try
            {
                StateChanged?.Invoke(this, new SyncStateChangedEventArgs(online, await PendingCountAsync(CancellationToken.None)));
            }
            catch
            {
            }
        };
    }

    public bool IsOnline => _connectivity.IsOnline;

    public event EventHandler<SyncStateChangedEventArgs>? StateChanged;
    public event EventHandler<RemoteReportsChangedEventArgs>? RemoteReportsChanged;
    public event EventHandler<RemoteWellsChangedEventArgs>? RemoteWellsChanged;

    /// <summary>A newer change to the same record replaces the one still waiting.</summary>
    public async Task QueueOperationAsync(SyncOperation operation, CancellationToken cancellationToken = default) =>
        await WithQueueAsync(async () =>
        {
            // Removes every queued entry for the same type and id first, so an update followed by
            // a delete leaves only the delete.
            _queue.Queue.RemoveRange(await _queue.Queue
                .Where(e => e.EntityType == operation.EntityType && e.EntityId == operation.EntityId).ToListAsync(cancellationToken));
            _queue.Queue.Add(new SyncQueueEntry
            {
                Id = operation.Id, EntityType = operation.EntityType, EntityId = operation.EntityId,
                Action = operation.Action.ToString(), PayloadJson = operation.PayloadJson, CreatedAtUtc = operation.CreatedAtUtc,
            });
            await _queue.SaveChangesAsync(cancellationToken);
            // The value is unused; it only satisfies the generic result of WithQueueAsync.
            return 0;
        }, cancellationToken);

    public Task QueueWellUpsertSyncAsync(Well well, CancellationToken cancellationToken = default) =>
        QueueOperationAsync(new SyncOperation
        {
            EntityType = WellEntity, EntityId = well.Id.ToString(), Action = SyncAction.Update, PayloadJson = ReportJsonSerializer.Serialize(well),
        }, cancellationToken);

    /// <summary>
    /// Carries no payload, so PushEntryAsync uses the queue time as the edit time.
    /// </summary>
    public Task QueueWellDeleteSyncAsync(Guid wellId, CancellationToken cancellationToken = default) =>
        QueueOperationAsync(new SyncOperation { EntityType = WellEntity, EntityId = wellId.ToString(), Action = SyncAction.Delete }, cancellationToken);

    /// <summary>
    /// Queues every local report as an update, taking the gate once per report, and returns how
    /// many were queued; for example, two wells with 3 and 0 reports return 3.
    /// </summary>
    public async Task<int> SeedAllReportsAsync(CancellationToken cancellationToken = default)
    {
        var count = 0;
        foreach (var well in await _wells.ListAsync(cancellationToken))
        foreach (var report in await _reports.ListFullByWellAsync(well.Id, cancellationToken))
        {
            await QueueOperationAsync(new SyncOperation
            {
                EntityType = ReportEntity, EntityId = report.Id.ToString(), Action = SyncAction.Update,
                PayloadJson = ReportJsonSerializer.Serialize(report),
            }, cancellationToken);
            count++;
        }
        return count;
    }

    /// <summary>
    /// Pushes only, skipping the settings and connectivity checks of a full cycle, and returns just
    /// the pushed count; deletes and skips are not included.
    /// </summary>
    public async Task<int> SyncPendingAsync(CancellationToken cancellationToken = default) => (await PushAsync(cancellationToken)).Pushed;

    public async Task<SyncCycleResult> RunSyncCycleAsync(CancellationToken cancellationToken = default)
    {
        // With sync disabled, the cycle returns an all-zero result and raises no events.
        if (!_settings.Load().EnableCloudSync)
        {
            return new SyncCycleResult(0, 0, 0, 0);
        }

        if (!IsOnline)
        {
            // When offline, the cycle reports the waiting count and touches neither the queue nor
            // the server.
            StateChanged?.Invoke(this, new SyncStateChangedEventArgs(false, await PendingCountAsync(cancellationToken)));
            return new SyncCycleResult(0, 0, 0, 0);
        }

        // PushAsync handles its own network errors, so it runs outside the try; an unreachable
        // server there only leaves entries queued before the pull attempts too.
        var (pushed, skipped, deleted) = await PushAsync(cancellationToken);
        int wellsApplied, wellsDeleted;
        var pulledReports = new List<(Guid WellId, int Changed)>();
        // The well list is read after the well pull, so reports for wells pulled in this cycle are
        // fetched in the same cycle.
        try
        {
            (wellsApplied, wellsDeleted) = await PullWellsAsync(cancellationToken);
            foreach (var well in await _wells.ListAsync(cancellationToken))
            {
                var (applied, removed) = await PullReportsAsync(well.Id, cancellationToken);
                pulledReports.Add((well.Id, applied + removed));
            }
        }
        catch (Exception ex) when (ex is HttpRequestException
                                   || ex is TaskCanceledException && !cancellationToken.IsCancellationRequested)
        {
            // The server can't be reached: what was pushed stays pushed, the rest waits for the next cycle.
            var partial = new SyncCycleResult(pushed, 0, skipped, deleted);
            // Pulls applied before the failure, and their cursors, are kept, but this result
            // reports zero pulled.
            StateChanged?.Invoke(this, new SyncStateChangedEventArgs(false, await PendingCountAsync(cancellationToken), partial));
            return partial;
        }

        // Report changes, including report deletions, count as pulled, while well deletions are
        // added to the pushed deletes. For example, 2 pushed, 1 well applied and reports changed 3
        // and 0 give pulled 4.
        var cycle = new SyncCycleResult(pushed, wellsApplied + pulledReports.Sum(r => r.Changed), skipped, deleted + wellsDeleted);
        // RemoteWellsChanged fires once per cycle with applied plus deleted wells;
        // RemoteReportsChanged fires once for each well whose reports changed.
        if (wellsApplied + wellsDeleted > 0)
        {
            RemoteWellsChanged?.Invoke(this, new RemoteWellsChangedEventArgs(wellsApplied + wellsDeleted));
        }
        foreach (var (wellId, changed) in pulledReports.Where(r => r.Changed > 0))
            RemoteReportsChanged?.Invoke(this, new RemoteReportsChangedEventArgs(wellId, cycle));
        // Raised last, after the change events, with the number of entries still queued.
        StateChanged?.Invoke(this, new SyncStateChangedEventArgs(true, await PendingCountAsync(cancellationToken), cycle));
        return cycle;
    }

    /// <summary>
    /// Unlike a cycle, these pull regardless of settings and connectivity, network errors reach the
    /// caller, and only the applied count is returned.
    /// </summary>
    public async Task<int> PullRemoteAsync(Guid wellId, CancellationToken cancellationToken = default) =>
        (await PullReportsAsync(wellId, cancellationToken)).Applied;

    public async Task<int> PullRemoteWellsAsync(CancellationToken cancellationToken = default) =>
        (await PullWellsAsync(cancellationToken)).Applied;

    /// <summary>Sends the queue oldest first; the server refusing a change (it holds a newer one) drops it, an
    /// unreachable server stops the pass and leaves the rest for the next cycle.</summary>
    private Task<(int Pushed, int Skipped, int Deleted)> PushAsync(CancellationToken cancellationToken) =>
        WithQueueAsync(async () =>
        {
            int pushed = 0, skipped = 0, deleted = 0;
            // For example, if A is accepted, B has a malformed payload and C meets an unreachable
            // server, the result is pushed 1; B stays queued with its attempt count raised, and C
            // and every later entry wait for the next pass.
            foreach (var entry in await _queue.Queue.OrderBy(e => e.CreatedAtUtc).ToListAsync(cancellationToken))
            {
                bool accepted;
                try
                {
                    accepted = await PushEntryAsync(entry, cancellationToken);
                }
                catch (Exception ex) when (ex is HttpRequestException or JsonException or FormatException
                                           || ex is TaskCanceledException && !cancellationToken.IsCancellationRequested)
                {
                    entry.AttemptCount++;
                    entry.LastError = ex.Message;
                    await _queue.SaveChangesAsync(cancellationToken);
                    // A payload error skips only this entry, while a network error or timeout
                    // stops the whole pass, because later entries would meet the same server.
                    if (ex is JsonException or FormatException)
                    {
                        continue;
                    }
                    break;
                }
                // The entry leaves the queue once the server has answered at all; refusals and
                // null responses count as skipped.
                _queue.Queue.Remove(entry);
                await _queue.SaveChangesAsync(cancellationToken);
                if (!accepted)
                {
                    skipped++;
                }
                else if (entry.Action == nameof(SyncAction.Delete))
                {
                    deleted++;
                }
                else
                {
                    pushed++;
                }
            }
            return (pushed, skipped, deleted);
        }, cancellationToken);

    private async Task<bool> PushEntryAsync(SyncQueueEntry entry, CancellationToken cancellationToken)
    {
        // Report and well JSON (and a report delete's {wellId}) carry the owning well and the edit time.
        using var payload = JsonDocument.Parse(string.IsNullOrWhiteSpace(entry.PayloadJson) ? "{}" : entry.PayloadJson);
        var root = payload.RootElement;
        // Without an updatedAt property, the queue time serves as the edit time; a value that does
        // not parse as a date throws FormatException, which PushAsync handles.
        var updated = root.TryGetProperty("updatedAt", out var u) ? u.GetDateTime().ToUniversalTime() : entry.CreatedAtUtc;
        // A non-Guid id also throws FormatException, so the entry stays queued with its error
        // recorded.
        var id = Guid.Parse(entry.EntityId);
        // Deletes send an empty body, since only the id and action matter for them.
        var json = entry.Action == nameof(SyncAction.Delete) ? "" : entry.PayloadJson ?? "";
        if (entry.EntityType == WellEntity)
        {
            return (await _api.PushWellAsync(new WellSyncPushRequest(id, json, updated, entry.Action), cancellationToken))?.Accepted ?? false;
        }
        // Report pushes that carry no wellId send Guid.Empty as the owner.
        var wellId = root.TryGetProperty("wellId", out var w) ? w.GetGuid() : Guid.Empty;
        return (await _api.PushAsync(new ReportSyncPushRequest(id, wellId, json, updated, entry.Action), cancellationToken))?.Accepted ?? false;
    }

    private async Task<(int Applied, int Deleted)> PullWellsAsync(CancellationToken cancellationToken)
    {
        // The start time, not the end time, becomes the next cursor, so changes the server
        // receives while this pull runs are fetched again next time.
        var started = DateTime.UtcNow;
        var response = await _api.PullWellsAsync(await CursorAsync(Guid.Empty, null, cancellationToken), cancellationToken);
        int applied = 0, deleted = 0;
        // A null response applies nothing but still advances the cursor.
        foreach (var item in response?.Wells ?? [])
        {
            if (item.IsDeleted)
            {
                // Deletions of wells that do not exist locally are skipped and not counted.
                if (await _wells.GetAsync(item.WellId, cancellationToken) is null)
                {
                    continue;
                }
                await _wells.DeleteWithReportsAsync(item.WellId, cancellationToken);
                deleted++;
            }
            else if (ReportJsonSerializer.Deserialize<Well>(item.WellJson) is { } well && await _wells.UpsertFromServerAsync(well, cancellationToken))
            {
                // Counts only wells that deserialise and that UpsertFromServerAsync reports as
                // applied.
                applied++;
            }
        }
        // Reached only when every item was processed; an exception leaves the old cursor in place,
        // so the same window is pulled again.
        await CursorAsync(Guid.Empty, started, cancellationToken);
        return (applied, deleted);
    }

    private async Task<(int Applied, int Deleted)> PullReportsAsync(Guid wellId, CancellationToken cancellationToken)
    {
        var started = DateTime.UtcNow;
        var response = await _api.PullAsync(wellId, await CursorAsync(wellId, null, cancellationToken), cancellationToken);
        // The merger returns the counts of upserted and deleted reports, and RunSyncCycleAsync
        // adds them together.
        var result = await _merger.ApplyAsync(response?.Reports ?? [], cancellationToken);
        await CursorAsync(wellId, started, cancellationToken);
        return result;
    }

    /// <summary>Reads the time a pull (Guid.Empty: the well list) last started, or moves it to pulledAt.</summary>
    private Task<DateTime?> CursorAsync(Guid key, DateTime? pulledAt, CancellationToken cancellationToken) =>
        WithQueueAsync(async () =>
        {
            // There is one cursor row per key: Guid.Empty for the well list, otherwise the well's
            // id.
            var cursor = await _queue.Cursors.FindAsync([key], cancellationToken);
            if (pulledAt is null)
            {
                return cursor?.LastPullAtUtc;
            }
            if (cursor is null)
            {
                // The first completed pull for a key creates its row.
                _queue.Cursors.Add(new SyncCursorEntry { WellId = key, LastPullAtUtc = pulledAt.Value });
            }
            else
            {
                cursor.LastPullAtUtc = pulledAt.Value;
            }
            await _queue.SaveChangesAsync(cancellationToken);
            return pulledAt;
        }, cancellationToken);

    private Task<int> PendingCountAsync(CancellationToken cancellationToken) =>
        WithQueueAsync(() => _queue.Queue.CountAsync(cancellationToken), cancellationToken);

    // One shared queue context, so every use of it is serialised.
    private async Task<T> WithQueueAsync<T>(Func<Task<T>> work, CancellationToken cancellationToken)
    {
        // Cancellation while waiting throws before the work runs, so finally releases only a gate
        // that was actually taken.
        await _gate.WaitAsync(cancellationToken);
        try
        {
            return await work();
        }
        finally
        {
            _gate.Release();
        }
    }

    public Task StartAsync(CancellationToken cancellationToken)
    {
        // Each start creates a fresh source; its token cancels both the timer wait and any running
        // cycle.
        _loop = new CancellationTokenSource();
        var token = _loop.Token;
        _ = Task.Run(async () =>
        {
            // The do-while loop runs one cycle at once and then one per timer tick.
            using var timer = new PeriodicTimer(TimeSpan.FromMinutes(1));
            try
            {
                do
                {
                    try
                    {
                        // Errors from a cycle are swallowed so the loop keeps running; after
                        // cancellation they pass this filter, and the outer catch handles only
                        // cancellation exceptions.
                        await RunSyncCycleAsync(token);
                    }
                    catch (Exception) when (!token.IsCancellationRequested)
                    {
                    }
                }
                while (await timer.WaitForNextTickAsync(token));
            }
            catch (OperationCanceledException)
            {
            }
        }, token);
        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        // Only signals the loop; it does not wait for a running cycle to finish.
        _loop?.Cancel();
        return Task.CompletedTask;
    }
}
