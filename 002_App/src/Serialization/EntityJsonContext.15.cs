using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization;

/// <summary>
/// Source-generated serializer context for the Core entity types Well and
/// DailyReport and for the saved report view state.
/// </summary>
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext
{
}
