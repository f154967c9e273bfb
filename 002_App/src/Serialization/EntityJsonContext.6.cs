using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization;

/// <summary>
/// Source generator for SoldeVan JSON serialization - improves startup performance by avoiding reflection
/// </summary>
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext
{
}
