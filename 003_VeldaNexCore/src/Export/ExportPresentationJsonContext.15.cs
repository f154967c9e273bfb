namespace VeldaNex.Core.Export;

using global::System;
using global::System.Text.Json.Serialization;
using global::System.Text.Json.Serialization.Metadata;

/// <summary>
/// Source-generated JsonSerializerContext for Native AOT compatibility.
/// Restricts serializable types to export presentation entities only.
/// </summary>
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
#pragma warning disable CA2252
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
[global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
}
#pragma warning restore CA2252
