using System.Text.Json.Serialization;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext;
