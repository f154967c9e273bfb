/*
 * Tests the data side of AddSoldeVanInfrastructure: storing, numbering and deleting wells and
 * reports, accepting server copies by time, recovering drafts after an unclean exit, backups,
 * settings, quarantine of a corrupt database, and the sync queue. Each test instance builds its
 * own service provider over a fresh temp folder, and Dispose removes it. Every database test first
 * runs the initializer, which creates the schema.
 */
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure;
using App.Infrastructure.Data;
using App.Infrastructure.Sync;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.Entities;

namespace VeldaNex.Tests;

/// <summary>The data side of AddSoldeVanInfrastructure, resolved as the program resolves it.</summary>
public sealed class InfrastructureDataTests : IDisposable
{
    /// <summary>
    /// A new GUID-named folder per instance. xUnit creates one class instance per test, so tests
    /// never share a data folder.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), $"infra-data-{Guid.NewGuid():N}");
    private readonly ServiceProvider _services;

    /// <summary>
    /// The data folder is passed as given, and no registerHostedSync argument is supplied here.
    /// </summary>
    public InfrastructureDataTests() => _services = new ServiceCollection().AddSoldeVanInfrastructure(_dir).BuildServiceProvider();

    private T Get<T>() where T : notnull => _services.GetRequiredService<T>();

    /// <summary>
    /// The provider is disposed first to close its contexts. ClearAllPools then releases pooled
    /// SQLite connections that would otherwise keep the database file open. A failed folder delete
    /// (IOException) is ignored.
    /// </summary>
    public void Dispose()
    {
        _services.Dispose();
        SqliteConnection.ClearAllPools();
        try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    [Fact]
    public async Task Wells_and_reports_are_stored_listed_and_deleted()
    {
        // The schema has to exist before the repositories are used.
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        var wells = Get<IWellRepository>();
        var reports = Get<IReportRepository>();
        var well = await wells.AddAsync(new Well { Name = "W-1" });
        var first = await reports.CreateAsync(well.Id);
        var second = await reports.CreateAsync(well.Id);
        second.Remarks = "circulated";
        second.MeasuredDepthFt = 8500m;
        await reports.SaveAsync(second);

        // Report numbers are given in creation order: 1, then 2.
        Assert.Equal([1, 2], new[] { first.ReportNumber, second.ReportNumber });
        Assert.Equal("circulated", (await reports.GetAsync(second.Id))!.Remarks);
        // GetPreviousAsync with number 2 returns the report numbered 1.
        Assert.Equal(first.Id, (await reports.GetPreviousAsync(well.Id, 2))!.Id);
        var listed = await reports.ListByWellAsync(well.Id);
        // The listing is in number order and carries MeasuredDepthFt, the value saved on the
        // second report.
        Assert.Equal([first.Id, second.Id], listed.Select(i => i.Id));
        Assert.Equal(8500m, listed[1].MeasuredDepthFt);
        Assert.Equal(2, await wells.ReportCountAsync(well.Id));

        // The first delete returns true and a second delete of the same id returns false, so
        // deleting twice doesn't throw.
        Assert.True(await reports.DeleteAsync(first.Id));
        Assert.False(await reports.DeleteAsync(first.Id));
        // Deleting the well removes its reports too, so the full listing afterwards is empty.
        await wells.DeleteWithReportsAsync(well.Id);
        Assert.Null(await wells.GetAsync(well.Id));
        Assert.Empty(await reports.ListFullByWellAsync(well.Id));
    }

    [Fact]
    public async Task A_server_copy_replaces_a_report_only_when_newer()
    {
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        var reports = Get<IReportRepository>();
        var well = await Get<IWellRepository>().AddAsync(new Well { Name = "W-2" });
        var local = await reports.CreateAsync(well.Id);

        // A server copy stamped one minute older than the local report is refused (false) and
        // changes nothing.
        var older = new DailyReport { Id = local.Id, WellId = well.Id, ReportNumber = 1, Remarks = "old", UpdatedAt = local.UpdatedAt.AddMinutes(-1) };
        Assert.False(await reports.UpsertFromServerAsync(older));
        // One minute newer is accepted (true) and its remarks replace the local ones.
        var newer = new DailyReport { Id = local.Id, WellId = well.Id, ReportNumber = 1, Remarks = "new", UpdatedAt = local.UpdatedAt.AddMinutes(1) };
        Assert.True(await reports.UpsertFromServerAsync(newer));
        Assert.Equal("new", (await reports.GetAsync(local.Id))!.Remarks);
    }

    [Fact]
    public async Task A_draft_of_a_well_and_report_linked_both_ways_is_recovered_after_a_crash()
    {
        var drafts = Get<IReportDraftService>();
        // The session is marked as started and never marked ended, which is how the next instance
        // detects an unclean shutdown.
        drafts.MarkSessionStarted();
        var well = new Well { Name = "W-3" };
        // Well and report point at each other, so the draft must store a cycle and still restore
        // both ends.
        var report = new DailyReport { WellId = well.Id, ReportNumber = 4, Remarks = "draft", Well = well };
        well.Reports.Add(report);
        await drafts.SaveDraftAsync(new ReportDraftSnapshot { WellId = well.Id, ReportId = report.Id, Well = well, Report = report, SelectedTab = "Mud" });

        // A new service instance stands for the next start: the session was never marked ended.
        var next = new FileReportDraftService(Get<IDataPathProvider>());
        // A second FileReportDraftService over the same data path reads the draft that the first
        // one wrote.
        var recovered = next.TryLoadDraft();
        Assert.True(next.HasUncleanShutdown);
        Assert.Equal(("W-3", "draft", "Mud"), (recovered!.Well.Name, recovered.Report.Remarks, recovered.SelectedTab));

        // After the draft is cleared and the session marked ended, no draft loads, and a further
        // instance no longer reports an unclean shutdown.
        await next.ClearDraftAsync();
        next.MarkSessionEnded();
        Assert.Null(next.TryLoadDraft());
        Assert.False(new FileReportDraftService(Get<IDataPathProvider>()).HasUncleanShutdown);
    }

    [Fact]
    public async Task A_backup_is_made_into_the_backups_folder()
    {
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        var backups = Get<IDataBackupService>();
        // The backup runs after initialization, so a database file exists to copy.
        var result = await backups.CreateBackupAsync();
        Assert.True(result.Success, result.Error);
        // The backups folder must hold exactly one file, the one the result names.
        Assert.Equal([result.FilePath!], Directory.GetFiles(backups.BackupsDirectory));
    }

    [Fact]
    public void Settings_are_saved_to_settings_json_and_loaded()
    {
        var store = Get<IAppSettingsStore>();
        var settings = store.Load();
        // Two values are changed, saved, and then read back through two separate Load calls.
        settings.DecimalPlaces = 3;
        settings.LastWellId = Guid.NewGuid();
        store.Save(settings);
        Assert.True(File.Exists(Path.Combine(_dir, "settings.json")));
        Assert.Equal((3, settings.LastWellId), (store.Load().DecimalPlaces, store.Load().LastWellId));
    }

    [Fact]
    public async Task A_corrupt_database_is_reported_and_quarantined_and_the_next_start_gets_a_fresh_one()
    {
        var file = Get<IDataPathProvider>().DatabaseFile;
        // 4096 'x' characters replace the database file, so it no longer opens as SQLite.
        await File.WriteAllTextAsync(file, new string('x', 4096));

        // The initializer throws DatabaseCorruptException. Its health result says Corrupt and
        // gives a quarantine copy that exists, and the original file is gone.
        var error = await Assert.ThrowsAsync<DatabaseCorruptException>(() => Get<SoldeVanDatabaseInitializer>().InitializeAsync());
        Assert.Equal(DatabaseHealthStatus.Corrupt, error.Health.Status);
        Assert.True(File.Exists(error.Health.QuarantineBackupPath));
        Assert.False(File.Exists(file));

        // A second initialization creates a new database, and the health check then reports
        // Healthy.
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        Assert.Equal(DatabaseHealthStatus.Healthy, (await Get<IDatabaseHealthService>().CheckAsync()).Status);
    }

    [Fact]
    public async Task The_startup_initializer_creates_the_sync_queue_and_it_keeps_an_entry()
    {
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        var queue = Get<SyncQueueDbContext>();
        // The entry is added through the context resolved from the provider.
        queue.Queue.Add(new SyncQueueEntry { Id = Guid.NewGuid(), EntityType = "DailyReport", EntityId = "r1", Action = "Update", CreatedAtUtc = DateTime.UtcNow });
        await queue.SaveChangesAsync();

        // A separate context from the factory reads the entry back, which shows it reached the
        // database and not just the first context's tracker.
        await using var fresh = await Get<IDbContextFactory<SyncQueueDbContext>>().CreateDbContextAsync();
        Assert.Equal("r1", (await fresh.Queue.SingleAsync()).EntityId);
    }
}
