using VeldaNex.Core.Entities;

namespace VeldaNex.Core.WellFiles;

/// <summary>Result of reading a workbook written by VeldaNexExchangeService.</summary>
public sealed class VeldaNexImportResult
{
    /// <summary>
    /// Required, so every initializer must set Well and Reports; the format, version and logo
    /// properties may be left out.
    /// </summary>
    public required Well Well { get; init; }
    /// <summary>
    /// Exposed read-only, so callers cannot add or remove reports through this property.
    /// </summary>
    public required IReadOnlyList<DailyReport> Reports { get; init; }

    /// <summary>Detected layout identifier.</summary>
    public string SourceFormat { get; init; } = ".h5";

    /// <summary>Version of the source file.</summary>
    public string SourceVersion { get; init; }

    /// <summary>Base64 data URI for the mud company logo stored in the workbook.</summary>
    public string MudCompanyLogoBase64 { get; init; }

    /// <summary>Base64 data URI for the operator logo stored in the workbook.</summary>
    public string OperatorLogoBase64 { get; init; }
}
