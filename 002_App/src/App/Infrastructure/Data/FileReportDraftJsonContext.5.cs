using VeldaNex.Core.Entities;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(FenmeRixReportData))]
[JsonSerializable(typeof(FenmeRixCumulative))]
[JsonSerializable(typeof(decimal?))]
[JsonSerializable(typeof(string))]
[JsonSourceGenerationOptions(WriteIndented = true)]
internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
}
