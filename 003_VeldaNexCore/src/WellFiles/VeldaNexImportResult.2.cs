/*
 * Carries one imported well, its daily reports, the source format and version, and two optional
 * logos as base64 text.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.WellFiles;

public sealed class VeldaNexImportResult
{
    public required Well Well { get; init; }
    public required IReadOnlyList<DailyReport> Reports { get; init; }
    /// <summary>
    /// Falls back to the serializer's own format name when no format is given at creation.
    /// </summary>
    public string SourceFormat { get; init; } = VeldaNexWellSerializer.Format;
    public string? SourceVersion { get; init; }

    public string? MudCompanyLogoBase64 { get; init; }
    public string? OperatorLogoBase64 { get; init; }
}
