using global::VeldaNex.Core.Entities;
using global::System.Text.Json.Serialization;

namespace App.Infrastructure.Data
{
    [JsonSerializable(typeof(ReportDraftEnvelope))]
    [JsonSerializable(typeof(Well))]
    [JsonSerializable(typeof(DailyReport))]
    internal partial class FileReportDraftJsonContext : JsonSerializerContext
    {
    }
}
