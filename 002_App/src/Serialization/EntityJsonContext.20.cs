using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization;

/// <summary>
/// Source-generated JSON metadata for saved report view state, wells and daily reports.
/// </summary>
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext
{
}
