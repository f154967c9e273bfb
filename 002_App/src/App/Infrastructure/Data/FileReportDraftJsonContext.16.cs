namespace App.Infrastructure.Data;

using VeldaNex.Core.Entities;
using System.Text.Json.Serialization;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
