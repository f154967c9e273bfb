/*
 * Declares well storage: listing, lookup by id or the first well, saving, adding, counting a
 * well's reports, deleting a well together with its reports, and merging a well from the server.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public interface IWellRepository
{
    Task<IReadOnlyList<Well>> ListAsync(CancellationToken cancellationToken = default);
    Task<Well?> GetAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// The result may be null, for example when there is no well to return.
    /// </summary>
    Task<Well?> GetFirstAsync(CancellationToken cancellationToken = default);
    Task SaveAsync(Well well, CancellationToken cancellationToken = default);
    Task<int> ReportCountAsync(Guid wellId, CancellationToken cancellationToken = default);
    Task DeleteWithReportsAsync(Guid wellId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike SaveAsync, adding returns a Well.
    /// </summary>
    Task<Well> AddAsync(Well well, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a bool for the caller to test.
    /// </summary>
    Task<bool> UpsertFromServerAsync(Well well, CancellationToken cancellationToken = default);
}
