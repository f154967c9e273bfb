using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization;

[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(VeldaNex.Core.Entities.WellInventoryData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.WellPlanData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.MudProperties))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.VolumeReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.InventoryReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.PumpReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.ConcentrationReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.CalvorixReportMeta))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.WellReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.FenmeRixReportData))]
internal partial class ReportJsonContext : JsonSerializerContext
{
}
