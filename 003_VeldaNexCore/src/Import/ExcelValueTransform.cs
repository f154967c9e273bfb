using System.Text.Json.Serialization;

namespace VeldaNex.Core.Import;

/// <summary>
/// Pull transform applied when reading a cell value out of an Excel workbook
/// during a template scan or an import. Stored as a string on each mapping row.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExcelValueTransform
{
    /// <summary>Use the cell value as-is.</summary>
    None = 0,

    /// <summary>Sheet date text.</summary>
    SheetDate = 1,

    /// <summary>Opening-screens list.</summary>
    OpeningScreens = 2,

    /// <summary>Positive values only.</summary>
    Positive = 3,

    /// <summary>US date.</summary>
    UsDate = 4,

    /// <summary>Divide the cell value by a parameter.</summary>
    Divide = 5,

    /// <summary>Value that may be either a unit ratio (0.04) or a percent number (4).</summary>
    RatioPercent = 6,

    /// <summary>Prior-report usage.</summary>
    PriorUsage = 7
}
