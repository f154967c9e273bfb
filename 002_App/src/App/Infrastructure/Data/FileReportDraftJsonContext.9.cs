using System.Text.Json;
using System.Text.Json.Serialization;

namespace App.Infrastructure.Data;

/// <summary>
/// Source-generated <see cref="JsonSerializerContext"/> for the report-draft
/// repository. Covers the <see cref="ReportDraftEnvelope"/> wrapper, daily
/// reports and wells.
/// </summary>
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext { }
