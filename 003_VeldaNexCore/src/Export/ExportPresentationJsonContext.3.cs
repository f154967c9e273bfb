using System.CodeDom.Compiler;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;

namespace VeldaNex.Core.Export;

[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(VolumeReportData))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext;
