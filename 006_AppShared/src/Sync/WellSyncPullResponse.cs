/*
 * Wells returned by a sync pull, as a read-only list.
 */
using System.Collections.Generic;

namespace App.Shared.Sync;

public sealed record WellSyncPullResponse(IReadOnlyList<WellSyncItem> Wells);
