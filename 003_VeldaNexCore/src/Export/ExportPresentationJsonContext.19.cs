using System.Text.Json.Serialization;

namespace VeldaNex.Core.Export;

/// <summary>
/// Generatore di codice System.Text.Json per i tipi di presentazione esportazione.
/// </summary>
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(Entities.DailyReport))]
[JsonSerializable(typeof(Entities.Well))]
[JsonSerializable(typeof(Entities.VolumeReportData))]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext;
