using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization;

[JsonSerializable(typeof(MudProperties))]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(FenmeRixReportData))]
[JsonSerializable(typeof(WellReportData))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(InventoryReportData))]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(ConcentrationReportData))]
[JsonSerializable(typeof(CalvorixReportMeta))]
[JsonSerializable(typeof(WellPlanData))]
[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
internal partial class ReportJsonContext : JsonSerializerContext { }
