using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Data;

/// <summary>Source-generated JSON metadata for persisted snapshot and Excel import records (trim-safe serialization).</summary>
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata)]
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
internal partial class SoldeVanDbJsonContext : JsonSerializerContext {
}
