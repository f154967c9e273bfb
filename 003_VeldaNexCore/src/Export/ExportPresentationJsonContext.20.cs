using VeldaNex.Core.Entities;
using System.Reflection;
using System.Text.Json.Serialization;

namespace VeldaNex.Core.Export;

/// <summary>
/// 导出内部 JSON 契约的 AOT 安全上下文。
/// </summary>
[JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(VolumeReportData))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext
{
}
