/*
 * Applies one pull's report items through the report repository and returns how many reports it
 * upserted and how many it deleted.
 */
using App.Core.Data;
using App.Shared.Sync;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Sync;

/// <summary>Applies pulled reports to the local database: newer copies are upserted, deleted ones removed.</summary>
public sealed class ReportSyncMerger(IReportRepository reports)
{
    public async Task<(int Applied, int Deleted)> ApplyAsync(IEnumerable<ReportSyncItem> items, CancellationToken cancellationToken)
    {
        int applied = 0, deleted = 0;
        foreach (var item in items)
        {
            // A delete counts only when the repository reports a removal, and an upsert only when
            // UpsertFromServerAsync returns true; items whose JSON deserialises to null are
            // skipped and not counted.
            if (item.IsDeleted)
                deleted += await reports.DeleteAsync(item.ReportId, cancellationToken) ? 1 : 0;
            else if (ReportJsonSerializer.Deserialize<DailyReport>(item.ReportJson) is { } report
                     && await reports.UpsertFromServerAsync(report, cancellationToken))
                applied++;
        }
        return (applied, deleted);
    }
}
