using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext;
