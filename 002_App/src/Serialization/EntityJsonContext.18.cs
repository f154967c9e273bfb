using System.Text.Json.Serialization;

namespace Serialization
{
    [JsonSerializable(typeof(ReportViewState))]
    [JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
    [JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
    internal partial class EntityJsonContext : JsonSerializerContext
    {
    }
}
