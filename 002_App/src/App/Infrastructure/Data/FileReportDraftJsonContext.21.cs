using System.Text.Json.Serialization;
using App.Core.Data.Models;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

/// <summary>
/// Contexto AOT do <see cref="System.Text.Json"/> para
/// <see cref="ReportDraftEnvelope"/> e <see cref="Well"/>.
/// </summary>
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
