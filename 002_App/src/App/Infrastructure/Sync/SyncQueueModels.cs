/*
 * Plain data shapes for sync. One is a queued change to an entity, with its action, optional JSON
 * payload, attempt count and last error. The other holds each well's last pull time.
 */
using System;

namespace App.Infrastructure.Sync;

public sealed class SyncQueueEntry
{
    public Guid Id { get; set; }
    public string EntityType { get; set; } = default!;
    public string EntityId { get; set; } = default!;
    public string Action { get; set; } = default!;
    public string? PayloadJson { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public int AttemptCount { get; set; }
    public string? LastError { get; set; }
}

public sealed class SyncCursorEntry
{
    public Guid WellId { get; set; }
    public DateTime LastPullAtUtc { get; set; }
}
