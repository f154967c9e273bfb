namespace VeldaNex.Core.Export
{
    [System.Text.Json.Serialization.JsonSourceGenerationOptions(
        GenerationMode = System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata)]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.DailyReport))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.Well))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
    }
}
