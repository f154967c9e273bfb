using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization;

/// <summary>
/// Source-generated JSON context for the report data types. Enables AOT-safe serialization
/// without reflection. All types used with JSON (de)serialization must be registered here.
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
internal partial class ReportJsonContext : JsonSerializerContext
{
}
