using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
