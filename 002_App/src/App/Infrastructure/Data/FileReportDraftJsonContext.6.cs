using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

// AOT-safe source-generated context.
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext { }
