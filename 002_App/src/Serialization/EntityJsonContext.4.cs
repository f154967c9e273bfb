using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization;

/// <summary>
/// Source-generated JSON serializer context for AOT and trim safety.
/// </summary>
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext
{
}
