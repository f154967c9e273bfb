using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Serialization;

namespace VeldaNex.Core.Excel
{
    [JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
    [JsonSerializable(typeof(List<ReportExport.ManifestJson.ManifestEntry>))]
    [JsonSerializable(typeof(List<DisplayUnitManifest.Entry>))]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal partial class DisplayUnitManifestJsonContext : JsonSerializerContext
    {
    }
}
