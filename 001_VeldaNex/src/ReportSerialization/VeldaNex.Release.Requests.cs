using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace ReportSerialization
{
    // Source-generated JSON context (no reflection-based serialization).
    // Add [JsonSerializable] attributes for every type serialized or deserialized anywhere in the app.
    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        GenerationMode       = JsonSourceGenerationMode.Metadata)]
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
    internal partial class ReportJsonContext : JsonSerializerContext { }
}
