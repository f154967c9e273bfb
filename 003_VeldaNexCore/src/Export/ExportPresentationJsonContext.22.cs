using System.Reflection;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export;

/// <summary>
/// Reflection-free System.Text.Json metadata for the export presentation types (daily report, well and volume report),
/// so they serialize where the default reflection-based contract resolver is unavailable.
/// </summary>
// Obfuscation(ApplyToMembers) also blocks property renaming in Release.
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(VolumeReportData))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext
{
}
