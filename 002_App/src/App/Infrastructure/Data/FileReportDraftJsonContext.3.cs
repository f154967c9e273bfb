// Source generator context for the file-backed drafting store. DailyReport
// entity properties map directly (no naming policy, no converters); the
// context also covers ReportDraftEnvelope and Well.
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
