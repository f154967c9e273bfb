using System.Text.Json;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
using Microsoft.EntityFrameworkCore;

namespace VeldaNex.Data;

[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(ConcentrationReportData))]
[JsonSerializable(typeof(InventoryReportData))]
[JsonSerializable(typeof(WellReportData))]
[JsonSerializable(typeof(WellPlanData))]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(FenmeRixReportData))]
[JsonSerializable(typeof(MudProperties))]
[JsonSerializable(typeof(CalvorixReportMeta))]
internal partial class SoldeVanDbJsonContext : JsonSerializerContext;
