using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export;

#if EXPORT_PRESENTATION_REPEATED_CONTEXT // repeat of the declaration in ExportPresentationJson.cs, which is built
[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata)]
[JsonSerializable(typeof(DailyReport))]
[JsonSerializable(typeof(Well))]
[JsonSerializable(typeof(VolumeReportData))]
[Obfuscation(Exclude = true, ApplyToMembers = true)]
internal partial class ExportPresentationJsonContext : JsonSerializerContext;
#endif

/// <summary>
/// Values follow declaration order from ExcelPdf = 0; inserting or reordering members renumbers the
/// ones after.
/// </summary>
public enum ExportMode
{
    ExcelPdf,
    ExcelOnly,
    PdfOnly,
    ChartsOnly,
    ExcelChart
}

/// <summary>Read-only type summary for the presentation grid (shared by Avalonia + Blazor).</summary>
public sealed class ExportPresentationRow
{
    /// <summary>
    /// Starts empty, not null; assigning null is still possible.
    /// </summary>
    public string Type { get; set; } = "";
    public string Status { get; set; } = "";
    public string FileName { get; set; } = "";
}
