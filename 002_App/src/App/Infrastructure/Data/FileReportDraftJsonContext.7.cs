using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(ReportDraftEnvelope))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
