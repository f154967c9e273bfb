/*
 * Reads and writes wells through short-lived EF Core contexts and returns untracked entities. It
 * borrows ReportRepository.Track, so saving a well writes only the well and its owned parts, never
 * its reports. Wells are ordered by name, and GetFirstAsync follows that same order. Deleting a
 * well removes its reports first, and server copies replace local ones only when newer.
 */
using App.Core.Data;
using Microsoft.EntityFrameworkCore;
using VeldaNex.Core.Entities;
using VeldaNex.Data;

namespace App.Infrastructure.Data;

/// <summary>
/// Wells in the local database. Each call uses its own context; wells come back without their reports.
/// </summary>
public sealed class WellRepository(IDbContextFactory<SoldeVanDbContext> factory) : IWellRepository
{
    public async Task<IReadOnlyList<Well>> ListAsync(CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        return await db.Wells.AsNoTracking().OrderBy(w => w.Name).ToListAsync(cancellationToken);
    }

    public async Task<Well?> GetAsync(Guid id, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        return await db.Wells.AsNoTracking().FirstOrDefaultAsync(w => w.Id == id, cancellationToken);
    }

    public async Task<Well?> GetFirstAsync(CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Returns the first well in the same name order as ListAsync, or null when there are no
        // wells.
        return await db.Wells.AsNoTracking().OrderBy(w => w.Name).FirstOrDefaultAsync(cancellationToken);
    }

    public async Task SaveAsync(Well well, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        var exists = await db.Wells.AnyAsync(w => w.Id == well.Id, cancellationToken);
        // The timestamp is refreshed on every local save, so a server copy with an older UpdatedAt
        // will not overwrite this one.
        well.UpdatedAt = DateTime.UtcNow;
        ReportRepository.Track(db, well, exists);
        await db.SaveChangesAsync(cancellationToken);
    }

    public async Task<int> ReportCountAsync(Guid wellId, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Counts in the database without loading any reports.
        return await db.DailyReports.CountAsync(r => r.WellId == wellId, cancellationToken);
    }

    public async Task DeleteWithReportsAsync(Guid wellId, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Reports are deleted first so that no report row is left pointing at a removed well.
        await db.DailyReports.Where(r => r.WellId == wellId).ExecuteDeleteAsync(cancellationToken);
        await db.Wells.Where(w => w.Id == wellId).ExecuteDeleteAsync(cancellationToken);
    }

    public async Task<Well> AddAsync(Well well, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Unlike SaveAsync, this keeps UpdatedAt exactly as given.
        ReportRepository.Track(db, well, exists: false);
        await db.SaveChangesAsync(cancellationToken);
        return well;
    }

    public async Task<bool> UpsertFromServerAsync(Well well, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // The nullable projection lets a missing well read as null.
        var stored = await db.Wells.AsNoTracking().Where(w => w.Id == well.Id).Select(w => (DateTime?)w.UpdatedAt).FirstOrDefaultAsync(cancellationToken);
        // The newer copy wins; an equal or older server copy leaves the local well as it is.
        if (stored is { } local && local >= well.UpdatedAt)
            return false;
        // The server's UpdatedAt is stored unchanged, so the next comparison is made against the
        // server's value.
        ReportRepository.Track(db, well, stored is not null);
        await db.SaveChangesAsync(cancellationToken);
        return true;
    }
}
