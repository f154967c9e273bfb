/*
 * Loads and saves the tubular catalog as a whole, with a call that ensures the catalog is seeded.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public interface ITubularDatabaseService
{
    Task<TubularCatalog> LoadAsync(CancellationToken cancellationToken = default);
    Task SaveAsync(TubularCatalog catalog, CancellationToken cancellationToken = default);
    Task EnsureSeededAsync(CancellationToken cancellationToken = default);
}
