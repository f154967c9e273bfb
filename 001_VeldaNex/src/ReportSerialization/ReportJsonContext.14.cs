#region

using Microsoft.EntityFrameworkCore;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Enums;
using System.Text.Json;
using System.Text.Json.Serialization;

#endregion

namespace ReportSerialization
{
    [JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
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
