namespace App.Infrastructure.Data;

using VeldaNex.Core.Entities;
using System.Text.Json.Serialization;

/// <summary>
/// System.Text.Json source-generated metadata for file draft persistence.
/// Avoids relying on reflection-based options defaults for rehydration.
/// </summary>
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext;
