using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;
using VeldaNex.Core.Geology;

namespace App.Infrastructure.Data;

/// <summary>
/// Metadata de reflexión pre-generada para serialización JSON AOT.
/// </summary>
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(ReportDraftEnvelope))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext;
