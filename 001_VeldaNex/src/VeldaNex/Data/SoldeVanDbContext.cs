using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using VeldaNex.Core.Entities;

namespace VeldaNex.Data;

/// <summary>
/// The local database: wells and their daily reports. The report sections and the well's
/// inventory and plan templates are stored as JSON columns written through SoldeVanDbJsonContext;
/// the drilling section is an owned type whose IsPresent column tells an empty section from none.
/// </summary>
public class SoldeVanDbContext(DbContextOptions<SoldeVanDbContext> options) : DbContext(options)
{
    public DbSet<Well> Wells => Set<Well>();
    public DbSet<DailyReport> DailyReports => Set<DailyReport>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var json = SoldeVanDbJsonContext.Default;
        var well = modelBuilder.Entity<Well>();
        well.HasMany(w => w.Reports).WithOne(r => r.Well).HasForeignKey(r => r.WellId).OnDelete(DeleteBehavior.Cascade);
        Json(well.Property(w => w.InventoryTemplate), json.WellInventoryData);
        Json(well.Property(w => w.WellPlan), json.WellPlanData);

        var report = modelBuilder.Entity<DailyReport>();
        report.OwnsOne(r => r.Drilling);
        Json(report.Property(r => r.Mud), json.MudProperties);
        Json(report.Property(r => r.Volume), json.VolumeReportData);
        Json(report.Property(r => r.Inventory), json.InventoryReportData);
        Json(report.Property(r => r.Pump), json.PumpReportData);
        Json(report.Property(r => r.Concentration), json.ConcentrationReportData);
        Json(report.Property(r => r.CalvorixMeta), json.CalvorixReportMeta);
        Json(report.Property(r => r.WellSheet), json.WellReportData);
        Json(report.Property(r => r.FenmeRix), json.FenmeRixReportData);

        // The entities leave most text fields unset (null) while declaring them as non-nullable
        // string, so no text column is required.
        foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(t => t.GetProperties()).Where(p => p.ClrType == typeof(string)))
            property.IsNullable = true;
    }

    // Stored as JSON text; the comparer compares and snapshots through the same JSON so edits
    // inside a section are seen as changes.
    private static void Json<T>(PropertyBuilder<T> property, JsonTypeInfo<T> info) =>
        property.HasConversion(
            v => JsonSerializer.Serialize(v, info),
            s => JsonSerializer.Deserialize(s, info)!,
            new ValueComparer<T>(
                (a, b) => JsonSerializer.Serialize(a, info) == JsonSerializer.Serialize(b, info),
                v => JsonSerializer.Serialize(v, info).GetHashCode(),
                v => JsonSerializer.Deserialize(JsonSerializer.Serialize(v, info), info)!));
}
