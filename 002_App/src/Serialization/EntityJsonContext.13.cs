using VeldaNex.Core.Entities;
using System.Text.Json.Serialization;

namespace Serialization;

/// <summary>
/// Source-generated JSON serialization context.
/// </summary>
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext;
