#nullable enable

using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Geology;
using VeldaNex.Core.Import;

namespace VeldaNex.Data;

/// <summary>
/// Source-generated STJ contexts for the shared workbook/well models (ships in VeldaNex.Data).
/// </summary>
[JsonSourceGenerationOptions(
	GenerationMode = JsonSourceGenerationMode.Metadata,
	PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(MudProperties))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(InventoryReportData))]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(ConcentrationReportData))]
[JsonSerializable(typeof(CalvorixReportMeta))]
[JsonSerializable(typeof(WellReportData))]
[JsonSerializable(typeof(FenmeRixReportData))]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(WellPlanData))]
internal partial class SoldeVanDbJsonContext : JsonSerializerContext
{
}
