using System.Text.Json;
using System.Text.Json.Serialization;

namespace VeldaNex.Core.Export;

/// <summary>
/// Serializer path for report presentation payloads. Kept separate from the API record
/// types so Native AOT can generate export-only metadata for this trimmed DLL.
/// </summary>
internal static class ExportPresentationJson
{
    /// <summary>
    /// These options resolve only through the generated metadata for DailyReport, Well and
    /// VolumeReportData, so any other type must be added as a JsonSerializable attribute first.
    /// </summary>
    public static JsonSerializerOptions Options => ExportPresentationJsonContext.Default.Options;
}

[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.VolumeReportData))]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext;
