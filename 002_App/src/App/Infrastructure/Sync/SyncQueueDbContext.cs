using Microsoft.EntityFrameworkCore;

namespace App.Infrastructure.Sync;

/// <summary>
/// The offline sync queue (table Sync) and the per-well pull cursors, in their own database file.
/// </summary>
public sealed class SyncQueueDbContext(DbContextOptions<SyncQueueDbContext> options) : DbContext(options)
{
    public DbSet<SyncQueueEntry> Queue => Set<SyncQueueEntry>();
    public DbSet<SyncCursorEntry> Cursors => Set<SyncCursorEntry>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SyncQueueEntry>().ToTable("Sync");
        modelBuilder.Entity<SyncCursorEntry>().HasKey(c => c.WellId);
    }
}
