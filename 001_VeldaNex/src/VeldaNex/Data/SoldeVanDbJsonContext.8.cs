using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Data;

/// <summary>
/// Source-generated JSON context for the entity data types that are stored as JSON.
///
/// GenerationMode is set to Metadata, so only type metadata is generated and
/// serialization runs through the metadata-based path.
/// </summary>
[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase
)]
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
partial class SoldeVanDbJsonContext : JsonSerializerContext
{
}
