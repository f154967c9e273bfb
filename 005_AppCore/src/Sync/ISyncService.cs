/*
 * Coordinates sync between local data and the server: queuing operations and well upserts or
 * deletes, seeding all reports, sending pending work, running a full cycle, and pulling remote
 * reports for one well or all remote wells. Events signal sync state changes and remote report or
 * well changes.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Sync;

public interface ISyncService
{
    bool IsOnline { get; }
    Task QueueOperationAsync(SyncOperation operation, CancellationToken cancellationToken = default);
    Task QueueWellUpsertSyncAsync(Well well, CancellationToken cancellationToken = default);
    Task QueueWellDeleteSyncAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task<int> SeedAllReportsAsync(CancellationToken cancellationToken = default);
    Task<int> SyncPendingAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// A cycle returns a SyncCycleResult rather than the int the single-step calls return.
    /// </summary>
    Task<SyncCycleResult> RunSyncCycleAsync(CancellationToken cancellationToken = default);

    Task<int> PullRemoteAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task<int> PullRemoteWellsAsync(CancellationToken cancellationToken = default);
    event EventHandler<SyncStateChangedEventArgs>? StateChanged;
    event EventHandler<RemoteReportsChangedEventArgs>? RemoteReportsChanged;
    event EventHandler<RemoteWellsChangedEventArgs>? RemoteWellsChanged;
}
