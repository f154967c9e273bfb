using System.Reflection;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export
{
    [JsonSerializable(typeof(DailyReport))]
    [JsonSerializable(typeof(Well))]
    [JsonSerializable(typeof(VolumeReportData))]
    [JsonSourceGenerationOptions(
        GenerationMode = JsonSourceGenerationMode.Metadata)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal partial class ExportPresentationJsonContext : JsonSerializerContext
    {
    }
}
