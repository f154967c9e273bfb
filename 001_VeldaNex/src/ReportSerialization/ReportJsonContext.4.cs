using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization;

/// <summary>
/// Source-generated JSON context covering every DTO that the app needs to serialize / deserialize
/// at runtime.
/// </summary>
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
[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
internal partial class ReportJsonContext : JsonSerializerContext
{
}
