using VeldaNex.Core.Entities;
using System.Text.Json.Serialization;

namespace App.Infrastructure.Data
{
    /// <summary>
    /// Source-generated <see cref="JsonSerializerContext"/> contract metadata for data models
    /// serialized by the local-disk report draft store.
    /// </summary>
    [JsonSerializable(typeof(ReportDraftEnvelope))]
    [JsonSerializable(typeof(Well))]
    [JsonSerializable(typeof(DailyReport))]
    internal partial class FileReportDraftJsonContext : JsonSerializerContext
    {
    }
}
