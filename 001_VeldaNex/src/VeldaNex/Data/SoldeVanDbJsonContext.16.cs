using VeldaNex.Core.Entities;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace VeldaNex.Data;

/// <summary>
/// Source-generated JSON metadata.
/// Covers .data JSON columns + Config MudProperties so nothing uses reflection.
/// </summary>
[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(WellPlanData))]
[JsonSerializable(typeof(MudProperties))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(InventoryReportData))]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(ConcentrationReportData))]
[JsonSerializable(typeof(CalvorixReportMeta))]
[JsonSerializable(typeof(WellReportData))]
[JsonSerializable(typeof(FenmeRixReportData))]
internal partial class SoldeVanDbJsonContext : JsonSerializerContext;
