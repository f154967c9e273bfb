using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;

namespace ReportSerialization
{
    // Source-generated JSON metadata for every persisted SoldeVan Suite
    // payload type. Using this context with JsonSerializer.Serialize/Deserialize
    // avoids the reflection-based resolver. The generated context binds to the
    // exact types we serialise.
    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        GenerationMode = JsonSourceGenerationMode.Metadata)]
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
}
