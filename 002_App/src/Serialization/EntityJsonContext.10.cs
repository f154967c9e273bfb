using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization;

// Source-gen context so serialization does not rely on reflection.
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext { }
