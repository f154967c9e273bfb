/*
 * Bundles a well, a daily report and that report's section rows into one envelope object, and
 * declares a System.Text.Json source-generated context that serializes these types from
 * compile-time metadata.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using VeldaNex.Core.Data;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

public class ReportDraftEnvelope
{
    public Well? Well { get; set; }
    public DailyReportDto? Report { get; set; }
    /// <summary>
    /// Each list starts empty, not null, so a freshly built envelope can be enumerated or appended
    /// to without null checks, while Well, Report and Cumulative stay null until assigned.
    /// </summary>
    public List<SolidsControlUnit> SolidsUnits { get; set; } = new();
    public List<ShakerScreenRow> ShakerScreens { get; set; } = new();
    public List<ScreenInventoryRow> ScreenInventory { get; set; } = new();
    public List<LossClassification> LossClasses { get; set; } = new();
    public List<BenchmarkRow> Benchmarks { get; set; } = new();
    public List<CuttingsRetentionTest> RetentionTests { get; set; } = new();
    public List<WasteTransaction> Waste { get; set; } = new();
    public List<DisplacementReading> Displacement { get; set; } = new();
    public List<SpacerRow> Spacers { get; set; } = new();
    public List<FiltrationRow> Filtration { get; set; } = new();
    public List<MptTankRow> MptTanks { get; set; } = new();
    public List<ExtraTestRow> ExtraTests { get; set; } = new();
    public FenmeRixCumulative? Cumulative { get; set; }
}

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext { }
