using System.Text.Json.Serialization;
using VeldaNex.Core.Entities; 

namespace App.Infrastructure.Data;

// 把所有想要被序列化的类型都列出来
[JsonSerializable(typeof(ReportDraftEnvelope))]
[JsonSerializable(typeof(VeldaNex.Core.Entities.Well))]
[JsonSerializable(typeof(DailyReport))] 
internal partial class FileReportDraftJsonContext : JsonSerializerContext { }
