using VeldaNex.Core.Entities;
using System.Text.Json.Serialization;

namespace VeldaNex.Core.Export;

[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext
{
}
