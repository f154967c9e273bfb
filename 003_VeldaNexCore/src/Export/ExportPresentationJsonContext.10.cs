using System.Reflection;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export;

// Source-generated JSON metadata context for export presentation types.
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext
{
}
