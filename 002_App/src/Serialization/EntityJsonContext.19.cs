using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
namespace Serialization;

[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(ReportViewState))]
[JsonSerializable(typeof(Well))]
internal partial class EntityJsonContext : JsonSerializerContext
{
}
