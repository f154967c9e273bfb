using App.Core.Data;
using App.Infrastructure.Sync;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using VeldaNex.Data;

namespace App.Infrastructure.Data;

/// <summary>
/// Startup database step: health check (a corrupt file is quarantined and reported), then the schema
/// of the main database and of the sync queue.
/// </summary>
public sealed class SoldeVanDatabaseInitializer(
    IDbContextFactory<SoldeVanDbContext> factory,
    IDataPathProvider paths,
    IDatabaseHealthService? health,
    ILogger? logger,
    SyncQueueInitializer? syncQueue = null)
{
    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        paths.EnsureDirectories();
        if (health is not null)
        {
            var result = await health.CheckAsync(quarantineOnCorruption: true, cancellationToken);
            if (!result.IsUsable)
            {
                logger?.LogError("Database unusable ({Status}): {File}", result.Status, paths.DatabaseFile);
                throw new DatabaseCorruptException(paths.DatabaseFile, result);
            }
        }

        // The schema comes from the model: DatabaseMigrator's upgrade SQL is hidden text, so it is not run.
        await using (var db = await factory.CreateDbContextAsync(cancellationToken))
            await db.Database.EnsureCreatedAsync(cancellationToken);
        if (syncQueue is not null)
            await syncQueue.InitializeAsync(cancellationToken);
    }
}
