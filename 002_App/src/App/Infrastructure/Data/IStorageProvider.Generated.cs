using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

/// <summary>
/// AOT-safe <see cref="System.Text.Json.Serialization.JsonSerializerContext"/> for report drafts, including the
/// <see cref="Well"/> and <see cref="DailyReport"/> platform entity types (avoids reflection JSON for them).
/// </summary>
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
