/*
 * One well in a sync exchange, carrying its JSON, its update time and a deletion flag.
 */
using System;

namespace App.Shared.Sync;

public sealed record WellSyncItem(
    Guid WellId,
    string WellJson,
    DateTime UpdatedAtUtc,
    bool IsDeleted = false);
