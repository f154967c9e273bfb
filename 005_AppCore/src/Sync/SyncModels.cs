namespace App.Core.Sync;

/// <summary>
/// One locally captured mutation awaiting the next sync cycle.
/// </summary>
public sealed class SyncOperation
{
    /// <summary>
    /// A new Id is assigned at creation unless one is supplied, for example when an operation is
    /// loaded back from storage.
    /// </summary>
    public Guid Id { get; init; } = Guid.NewGuid();

    public required string EntityType { get; init; }

    public required string EntityId { get; init; }

    public required SyncAction Action { get; init; }

    /// <summary>
    /// Additional capture data not carried by the wire envelope alone; null when there is none.
    /// </summary>
    public string? PayloadJson { get; init; }

    /// <summary>
    /// The timestamp is UTC, and operations can be ordered by it.
    /// </summary>
    public DateTime CreatedAtUtc { get; init; } = DateTime.UtcNow;
}

public sealed class SyncStateChangedEventArgs : EventArgs
{
    public SyncStateChangedEventArgs(bool isOnline, int pendingCount, SyncCycleResult? lastCycle = null)
    {
        IsOnline = isOnline;
        PendingCount = pendingCount;
        LastCycle = lastCycle;
    }

    public bool IsOnline { get; }

    /// <summary>
    /// The number of operations still queued when the event is raised.
    /// </summary>
    public int PendingCount { get; }

    /// <summary>
    /// This is null when the change did not come from a completed cycle, such as a connectivity
    /// change.
    /// </summary>
    public SyncCycleResult? LastCycle { get; }
}

/// <summary>
/// Raised after a completed cycle that changed local report data as a result of pulling the
/// remote side's current state.
/// </summary>
public sealed class RemoteReportsChangedEventArgs : EventArgs
{
    public RemoteReportsChangedEventArgs(Guid wellId, SyncCycleResult cycle)
    {
        WellId = wellId;
        Cycle = cycle;
    }

    public Guid WellId { get; }

    public SyncCycleResult Cycle { get; }
}

/// <summary>
/// Raised after a completed cycle that changed local well data as a result of pulling the
/// remote side's current well list.
/// </summary>
public sealed class RemoteWellsChangedEventArgs : EventArgs
{
    public RemoteWellsChangedEventArgs(int appliedCount)
    {
        AppliedCount = appliedCount;
    }

    /// <summary>
    /// The number of wells changed by the pull in this cycle.
    /// </summary>
    public int AppliedCount { get; }
}

/// <summary>What one cycle accomplished.</summary>
public sealed record SyncCycleResult(int Pushed, int Pulled, int Skipped, int Deleted);
