using Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Serialization;

/// <summary>
/// Source-generated System.Text.Json metadata for the saved report view state,
/// wells and daily reports. The metadata is generated at compile time instead of
/// being built through runtime reflection.
/// </summary>
[global::System.Text.Json.Serialization.JsonSerializable(typeof(ReportViewState))]
[global::System.Text.Json.Serialization.JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[global::System.Text.Json.Serialization.JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
}
