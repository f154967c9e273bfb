using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Serialization;
using App.Infrastructure.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Data.Entities;

namespace App.Infrastructure.Data;

[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(DailyReport))]
internal partial class FileReportDraftJsonContext : JsonSerializerContext;
