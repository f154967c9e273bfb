/*
 * Checks that SQLite persistence round-trips a well with its reports, including every section
 * stored as a JSON column, and that the release version parses and compares correctly. The
 * database test uses three separate contexts so each step reads from the file, not from a change
 * tracker that still holds the objects.
 */
using App.Core.Updates;
using Microsoft.EntityFrameworkCore;
using VeldaNex.Core.Entities;
using VeldaNex.Data;

namespace VeldaNex.Tests;

public class DataAndAppCoreTests
{
    [Fact]
    public void Context_round_trips_a_well_with_two_reports_and_every_json_column()
    {
        var file = Path.Combine(Path.GetTempPath(), $"soldevan-{Guid.NewGuid():N}.db");
        // Pooling=False closes the file when each context is disposed, so the File.Delete at the
        // end is not blocked by a pooled connection.
        var options = new DbContextOptionsBuilder<SoldeVanDbContext>().UseSqlite($"Data Source={file};Pooling=False").Options;
        var well = new Well { Name = "W-1", InventoryTemplate = new() { TaxRatePercent = 7.5m }, WellPlan = new() };
        well.Reports.Add(new DailyReport { ReportNumber = 1, ReportDate = new(2026, 1, 1), Mud = new() { MudWeightPpg = 10.2m }, Drilling = new() { Rpm = 120 } });
        // This report fills the sections the first one leaves null, so each report checks a saved
        // section and a null one.
        well.Reports.Add(new DailyReport
        {
            ReportNumber = 2, ReportDate = new(2026, 1, 2), Volume = new(), Inventory = new() { CountByUsed = false },
            Pump = new() { TotalRateGpm = 450 }, Concentration = new(), CalvorixMeta = new() { Rig = "R7" }, WellSheet = new(), FenmeRix = new(),
        });
        using (var db = new SoldeVanDbContext(options))
        {
            db.Database.EnsureCreated();
            db.Wells.Add(well);
            db.SaveChanges();
        }

        // An edit inside a JSON column must be seen as a change and saved.
        using (var db = new SoldeVanDbContext(options))
        {
            db.DailyReports.Single(r => r.ReportNumber == 1).Mud!.MudWeightPpg = 11m;
            db.SaveChanges();
        }

        using (var db = new SoldeVanDbContext(options))
        {
            var loaded = db.Wells.Include(w => w.Reports).Single();
            var first = loaded.Reports.Single(r => r.ReportNumber == 1);
            var second = loaded.Reports.Single(r => r.ReportNumber == 2);
            Assert.Equal(7.5m, loaded.InventoryTemplate!.TaxRatePercent);
            // Row counts are compared with the in-memory objects rather than a fixed number, so
            // the check holds however many rows a new section starts with.
            Assert.Equal(well.WellPlan.Rows.Count, loaded.WellPlan!.Rows.Count);
            Assert.Equal(11m, first.Mud!.MudWeightPpg);
            Assert.Equal(120m, first.Drilling!.Rpm);
            Assert.Null(first.Volume);
            Assert.Null(second.Drilling);
            Assert.Equal(well.Reports[1].Volume!.ActivePits.Count, second.Volume!.ActivePits.Count);
            Assert.False(second.Inventory!.CountByUsed);
            Assert.Equal(450m, second.Pump!.TotalRateGpm);
            Assert.NotNull(second.Concentration);
            Assert.Equal("R7", second.CalvorixMeta!.Rig);
            Assert.NotNull(second.WellSheet);
            Assert.NotNull(second.FenmeRix);
        }

        File.Delete(file);
    }

    [Fact]
    public void Current_version_parses_and_compares_with_release_tags()
    {
        var current = ReleaseVersion.Parse(AppReleaseInfo.CurrentVersion);

        Assert.NotNull(current);
        Assert.False(ReleaseVersion.IsNewer(AppReleaseInfo.CurrentVersion, AppReleaseInfo.CurrentVersion));
        // A tag with a v prefix and the major number raised by one must compare as newer, while
        // equal versions must not.
        Assert.True(ReleaseVersion.IsNewer($"v{current!.Major + 1}.0.0", AppReleaseInfo.CurrentVersion));
    }
}
