/*
 * Declares storage for a well's daily reports: summary and full listings, lookup by id, lookup of
 * an earlier report, creation, saving, merging a report from the server and deletion.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public interface IReportRepository
{
    Task<IReadOnlyList<ReportListItem>> ListByWellAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<DailyReport>> ListFullByWellAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task<DailyReport?> GetAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Both earlier-report lookups take a well id and a report number rather than a report, and may
    /// return null.
    /// </summary>
    Task<DailyReport?> GetPreviousAsync(Guid wellId, int reportNumber, CancellationToken cancellationToken = default);
    Task<DailyReport?> GetPreviousWithWellboreGeometryAsync(Guid wellId, int reportNumber, CancellationToken cancellationToken = default);
    /// <summary>
    /// Creation takes only a well id, so the repository builds the new report it returns.
    /// </summary>
    Task<DailyReport> CreateAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task SaveAsync(DailyReport report, CancellationToken cancellationToken = default);
    /// <summary>
    /// Server merges and deletes return a bool for the caller to test.
    /// </summary>
    Task<bool> UpsertFromServerAsync(DailyReport report, CancellationToken cancellationToken = default);
    Task<bool> DeleteAsync(Guid id, CancellationToken cancellationToken = default);
}
