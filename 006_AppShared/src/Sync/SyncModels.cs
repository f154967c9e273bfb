/*
 * Immutable records for syncing reports and wells: push requests carry serialized JSON, a UTC
 * timestamp and an action string, while pulls return a list of report items.
 */
namespace App.Shared.Sync;

public sealed record ReportSyncPushRequest(
    Guid ReportId,
    Guid WellId,
    string ReportJson,
    DateTime UpdatedAtUtc,
    string Action
);

public sealed record ReportSyncPullResponse(
    IReadOnlyList<ReportSyncItem> Reports
);

/// <summary>
/// IsDeleted defaults to false, so items built without it are not marked deleted.
/// </summary>
public sealed record ReportSyncItem(
    Guid ReportId,
    Guid WellId,
    string ReportJson,
    DateTime UpdatedAtUtc,
    bool IsDeleted = false
);

public sealed record ReportSyncPushResponse(
    bool Accepted,
    string? Message = null
);

public sealed record WellSyncPushRequest(
    Guid WellId,
    string WellJson,
    DateTime UpdatedAtUtc,
    string Action
);
