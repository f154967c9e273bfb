using System.Reflection;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export;

[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(PumpColumn))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(ScreenInventoryRow))]
[JsonSerializable(typeof(SolidsEquipmentRow))]
[JsonSerializable(typeof(TimeDistributionRow))]
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext { }
