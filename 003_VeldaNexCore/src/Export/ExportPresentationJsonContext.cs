using System.Reflection;
using System.Text.Json.Serialization;

namespace VeldaNex.Core.Export;

/// <summary>
/// Compile-time-generated <see cref="JsonSerializerContext"/> for the export
/// presentation models.
/// </summary>
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.VolumeReportData))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext { }
