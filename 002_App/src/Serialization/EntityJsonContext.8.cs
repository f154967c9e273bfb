#pragma warning disable CS8985
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace Serialization
{
    [JsonSerializable(typeof(ReportViewState))]
    [JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
    [JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
    internal partial class EntityJsonContext : JsonSerializerContext
    {
    }
}
