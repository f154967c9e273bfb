using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
namespace Serialization;
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class EntityJsonContext : JsonSerializerContext { }
