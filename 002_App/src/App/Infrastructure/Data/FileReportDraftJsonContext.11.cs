using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(ReportDraftEnvelope))]
internal partial class FileReportDraftJsonContext : System.Text.Json.Serialization.JsonSerializerContext;
