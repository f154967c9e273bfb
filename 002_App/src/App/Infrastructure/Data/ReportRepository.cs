/*
 * Reads and writes daily reports through short-lived EF Core contexts from the factory, returning
 * untracked entities that callers edit and pass back to SaveAsync. Inserts and updates go through
 * Track, which attaches only the report and its owned parts, so the report's Well is never written
 * with it. Listing and previous-report lookups order by ReportNumber, which CreateAsync sets one
 * past the well's highest. Server copies replace local ones only when their UpdatedAt is later.
 */
using App.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Data;

namespace App.Infrastructure.Data;

/// <summary>
/// Daily reports in the local database. Each call uses its own context; reports come back without
/// their well.
/// </summary>
public sealed class ReportRepository(IDbContextFactory<SoldeVanDbContext> factory) : IReportRepository
{
    public async Task<IReadOnlyList<ReportListItem>> ListByWellAsync(Guid wellId, CancellationToken cancellationToken = default)
    {
        // The list rows are built from fully loaded reports, so the whole report data is read even
        // for the summary list.
        return (await ListFullByWellAsync(wellId, cancellationToken)).Select(r =>
        {
            // The report's own measured depth comes first, then the well-sheet value, and none
            // leaves the text empty. For example, 1234.567 shows as "1234.57 ft" and 1200 as "1200
            // ft".
            var depth = r.MeasuredDepthFt ?? r.WellSheet?.General?.MdFt;
            // The report time falls back from the well sheet, to CalvorixMeta, to "00:00".
            return new ReportListItem
            {
                Id = r.Id,
                ReportNumber = r.ReportNumber,
                ReportDate = r.ReportDate,
                ReportTime = r.WellSheet?.General?.ReportTime ?? r.CalvorixMeta?.ReportTime ?? "00:00",
                DepthText = depth is { } d ? $"{d:0.##} ft" : "",
                MeasuredDepthFt = depth,
                IsLocked = r.IsLocked,
            };
        }).ToList();
    }

    public async Task<IReadOnlyList<DailyReport>> ListFullByWellAsync(Guid wellId, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Sorted by ascending report number, which GetPreviousWithWellboreGeometryAsync relies on
        // when it takes the last match.
        return await db.DailyReports.AsNoTracking().Where(r => r.WellId == wellId).OrderBy(r => r.ReportNumber).ToListAsync(cancellationToken);
    }

    public async Task<DailyReport?> GetAsync(Guid id, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        return await db.DailyReports.AsNoTracking().FirstOrDefaultAsync(r => r.Id == id, cancellationToken);
    }

    public async Task<DailyReport?> GetPreviousAsync(Guid wellId, int reportNumber, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Returns the nearest lower-numbered report of the same well, or null for the first
        // report.
        return await db.DailyReports.AsNoTracking().Where(r => r.WellId == wellId && r.ReportNumber < reportNumber)
            .OrderByDescending(r => r.ReportNumber).FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Loads every report of the well, then takes the highest-numbered one below reportNumber whose
    /// well sheet has bore geometry.
    /// </summary>
    public async Task<DailyReport?> GetPreviousWithWellboreGeometryAsync(Guid wellId, int reportNumber, CancellationToken cancellationToken = default)
    {
        // The geometry lives inside the well-sheet JSON column, so it is tested after loading.
        return (await ListFullByWellAsync(wellId, cancellationToken))
            .LastOrDefault(r => r.ReportNumber < reportNumber && r.WellSheet is not null && WellboreSimulator.HasBoreGeometry(r.WellSheet));
    }

    public async Task<DailyReport> CreateAsync(Guid wellId, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // The nullable cast makes Max return null for a well with no reports, so the first report
        // is numbered 1. Otherwise the new number is one past the current highest, for example 7
        // after 6.
        var last = await db.DailyReports.Where(r => r.WellId == wellId).MaxAsync(r => (int?)r.ReportNumber, cancellationToken) ?? 0;
        var report = BlankReportSheets.DailyReport(wellId, last + 1);
        // The report is tracked as new so SaveChanges inserts it. The returned object carries the
        // assigned id and number.
        Track(db, report, exists: false);
        await db.SaveChangesAsync(cancellationToken);
        return report;
    }

    public async Task SaveAsync(DailyReport report, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Existence is checked first so Track can choose between insert and update; new and
        // existing reports are saved through the same call.
        Track(db, report, await db.DailyReports.AnyAsync(r => r.Id == report.Id, cancellationToken));
        await db.SaveChangesAsync(cancellationToken);
    }

    public async Task<bool> UpsertFromServerAsync(DailyReport report, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Only the stored UpdatedAt is read, projected as nullable so a missing row gives null
        // rather than a default date.
        var stored = await db.DailyReports.AsNoTracking().Where(r => r.Id == report.Id).Select(r => (DateTime?)r.UpdatedAt).FirstOrDefaultAsync(cancellationToken);
        // The newer copy wins; an equal or older server copy leaves the local report as it is.
        if (stored is { } local && local >= report.UpdatedAt)
            return false;
        // A missing row is inserted, and an older row is overwritten with the server copy.
        Track(db, report, stored is not null);
        await db.SaveChangesAsync(cancellationToken);
        return true;
    }

    public async Task<bool> DeleteAsync(Guid id, CancellationToken cancellationToken = default)
    {
        await using var db = await factory.CreateDbContextAsync(cancellationToken);
        // Deletes in the database without loading the report, and reports true when at least one
        // row was removed.
        return await db.DailyReports.Where(r => r.Id == id).ExecuteDeleteAsync(cancellationToken) > 0;
    }

    /// <summary>
    /// Tracks only the entity itself and its owned parts (the drilling section), never the
    /// Well ↔ Reports navigations, so saving one entity does not write the graph around it.
    /// </summary>
    internal static void Track(SoldeVanDbContext db, object entity, bool exists) =>
        db.ChangeTracker.TrackGraph(entity, node =>
            node.Entry.State = node.Entry.Entity == entity || node.Entry.Metadata.IsOwned()
                ? (exists ? EntityState.Modified : EntityState.Added)
                : EntityState.Detached);
}
