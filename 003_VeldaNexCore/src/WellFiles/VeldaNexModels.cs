/*
 * Holds a well file as a flat list of rows, each tagged with a table name and carrying string
 * fields keyed case-insensitively. Document lookups filter that list by table name, ignoring case.
 * The row getters turn raw field text into typed values and give null, or false, when a field is
 * missing or unparseable.
 */
namespace VeldaNex.Core.WellFiles;

public sealed class VeldaNexDocument
{
    public string ProductName { get; set; } = "VeldaNexTech";
    public string Version { get; set; } = "dock-import-1.0";
    public DateTime SaveDate { get; set; } = DateTime.Now;
    public string SourceExtension { get; set; } = ".h5";
    public List<VeldaNexTableRow> Rows { get; set; } = new();

    public IEnumerable<VeldaNexTableRow> Table(string name) =>
        Rows.Where(r => string.Equals(r.Table, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Returns the first match in list order, not the lowest RowOrder, and null when the table has
    /// no rows.
    /// </summary>
    public VeldaNexTableRow? First(string name) => Table(name).FirstOrDefault();

    /// <summary>
    /// The fields are copied into a new case-insensitive dictionary, so later changes by the caller
    /// do not reach the row. Keys that differ only in case make the copy throw.
    /// </summary>
    public void Add(string table, Dictionary<string, string> fields, int rowOrder = 0) =>
        Rows.Add(new VeldaNexTableRow { Table = table, RowOrder = rowOrder, Fields = new Dictionary<string, string>(fields, StringComparer.OrdinalIgnoreCase) });
}

public sealed class VeldaNexTableRow
{
    public string Table { get; set; } = string.Empty;
    public int RowOrder { get; set; }
    public Dictionary<string, string> Fields { get; set; } = new(StringComparer.OrdinalIgnoreCase);

    public string? Get(string field) => Fields.TryGetValue(field, out var value) ? value : null;
    public int? GetInt(string field) => int.TryParse(Get(field), out var value) ? value : null;

    public decimal? GetDecimal(string field)
    {
        var text = Get(field)?.Trim();
        if (string.IsNullOrEmpty(text)) return null;

        // The last dot or comma is taken as the decimal separator and any earlier ones are dropped
        // as grouping: "1.234,5" becomes 1234.5, while "1,234" becomes 1.234.
        var numericSeparator = Math.Max(text.LastIndexOf('.'), text.LastIndexOf(','));
        if (numericSeparator >= 0)
        {
            var integralPart = text[..numericSeparator].Replace(",", "", StringComparison.Ordinal).Replace(".", "", StringComparison.Ordinal);
            var normalizedWithDot = integralPart + "." + text[(numericSeparator + 1)..];
            if (decimal.TryParse(normalizedWithDot, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var result))
                return result;
        }

        // Text without a separator, or whose rebuilt form fails to parse, is tried as it stands in
        // the invariant culture and then in the current one.
        if (decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var invariant))
            return invariant;
        if (decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out var current))
            return current;

        return null;
    }

    public bool GetBool(string field)
    {
        var value = Get(field);
        // Only these exact spellings count as true; null, "yes" or "tRue" give false.
        return value is "1" or "true" or "True" or "TRUE";
    }

    public DateOnly? GetDateOnly(string field)
    {
        var value = Get(field);
        if (string.IsNullOrWhiteSpace(value)) return null;
        // The date is taken from the parsed clock time without converting it by its offset, and
        // plain DateOnly parsing is the fallback.
        if (DateTimeOffset.TryParse(value, out var dateTimeOffset))
            return DateOnly.FromDateTime(dateTimeOffset.DateTime);
        return DateOnly.TryParse(value, out var date) ? date : null;
    }
}
