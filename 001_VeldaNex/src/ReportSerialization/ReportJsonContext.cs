using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization;

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
    GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(WellPlanData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.MudProperties))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.VolumeReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.InventoryReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.PumpReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.ConcentrationReportData))]
[JsonSerializable(typeof(CalvorixReportMeta))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.WellReportData))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.FenmeRixReportData))]
internal partial class ReportJsonContext : JsonSerializerContext { }
