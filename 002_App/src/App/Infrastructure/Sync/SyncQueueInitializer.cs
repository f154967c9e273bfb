/*
 * Creates the sync queue database if it is missing, then applies extra index statements one at a
 * time. A statement that fails is ignored, so initialization does not stop on it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace App.Infrastructure.Sync;

public sealed class SyncQueueInitializer
{
    private readonly IDbContextFactory<SyncQueueDbContext> _dbFactory;
    public SyncQueueInitializer(IDbContextFactory<SyncQueueDbContext> dbFactory) => _dbFactory = dbFactory;

    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        await using var db = _dbFactory.CreateDbContext();
        // This does nothing when the database already exists, so the index is created separately
        // with IF NOT EXISTS and can run on every start.
        await db.Database.EnsureCreatedAsync(cancellationToken);
        var statements = new[]
        {
            "CREATE INDEX IF NOT EXISTS IX_Sync_EntityType ON Sync (EntityType);"
        };
        foreach (var sql in statements)
        {
            // Any exception is discarded, so later statements still run and the method does not
            // throw here.
            try { await db.Database.ExecuteSqlRawAsync(sql, cancellationToken); } catch { }
        }
    }
}
