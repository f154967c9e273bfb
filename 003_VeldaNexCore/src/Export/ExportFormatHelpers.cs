/*
 * Converts exported values from base units into one display-unit context and formats them under
 * the report display settings, both read once at construction. Header text, value conversion and
 * number formatting all use the same Units instance, so a column's header and its cells agree on
 * the unit. For Excel, the caller first writes raw base-unit numbers. WriteUnitColumn then
 * replaces the header and converts each numeric cell below it in place through ConvertCell. A
 * column must be converted only once, because ConvertCell cannot tell a converted cell from a
 * base-unit one.
 */
namespace VeldaNex.Core.Export;

/// <summary>
/// Formatting and unit-conversion helpers for exporters, bound to a display-unit context
/// (defaults to the current one) and the current report display settings.
/// </summary>
internal sealed class ExportFormatHelpers(VeldaNex.Core.Engineering.DisplayUnits units = null)
{
    /// <summary>
    /// IgnoreCycles lets object graphs with back-references serialize; a reference that would close
    /// a cycle is written as null, so it comes back null in the clone.
    /// </summary>
    private static readonly System.Text.Json.JsonSerializerOptions _cloneOpts = new()
    {
        ReferenceHandler = System.Text.Json.Serialization.ReferenceHandler.IgnoreCycles
    };

    /// <summary>
    /// The DisplayUnits object read here is kept, so a different object returned by Current later
    /// is not picked up by this instance.
    /// </summary>
    private readonly VeldaNex.Core.Engineering.DisplayUnits _units = units ?? VeldaNex.Core.Engineering.DisplayUnits.Current;
    private readonly VeldaNex.Core.ReportDisplaySettings _display = VeldaNex.Core.ReportDisplaySettings.Current;

    public VeldaNex.Core.Engineering.DisplayUnits Units => _units;

    public VeldaNex.Core.ReportDisplaySettings Display => _display;

    /// <summary>
    /// The amount is turned into an invariant-culture string, so the separator is always '.' before
    /// Display.Money sees it (1234.5m gives "1234.5"); null yields NumberDisplay.NullPlaceholder.
    /// </summary>
    public string FormatMoney(System.Nullable<decimal> cost)
        => cost.HasValue ? Display.Money(cost.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)) : VeldaNex.Core.NumberDisplay.NullPlaceholder;

    /// <summary>
    /// The decimal count is the smaller of d and Display.DecimalPlaces (d=2 with 4 configured gives
    /// 2 places); the default of 10 lets the setting govern, and null returns emptyLabel, not the
    /// null placeholder.
    /// </summary>
    public string FormatNumber(System.Nullable<decimal> v, int d = 10, string emptyLabel = "")
        => v.HasValue ? VeldaNex.Core.NumberDisplay.Format(v, System.Math.Min(d, Display.DecimalPlaces)) : emptyLabel;

    /// <summary>
    /// Deep copy by JSON round-trip: only what System.Text.Json serializes with these options
    /// (public properties by default) is carried into the copy.
    /// </summary>
    public static T Clone<T>(T source)
        => System.Text.Json.JsonSerializer.Deserialize<T>(System.Text.Json.JsonSerializer.Serialize(source, _cloneOpts), _cloneOpts);

    /// <summary>Base-unit value -> display-unit value under this context.</summary>
    public System.Nullable<decimal> ToDisplay(System.Nullable<decimal> baseValue, string symbol, string source = null)
        => baseValue.HasValue ? (decimal)Units.FromBase((double)baseValue.Value, symbol, source) : null;

    /// <summary>"{label} ({unit})" — Excel header under this context's units.</summary>
    public string UnitHeader(string label, string symbol, string source = null)
        => label + " (" + Units.Unit(symbol, source).Replace("$", Display.CurrencySymbol, System.StringComparison.Ordinal) + ")";

    /// <summary>Writes the unit-labelled header cell and converts every value cell below it down to the last used row.</summary>
    public void WriteUnitColumn(ClosedXML.Excel.IXLWorksheet sheet, int headerRow, int columnIndex, string label, string symbol, string source = null)
    {
        // The header is written before the last used row is found.
        sheet.Cell(headerRow, columnIndex).Value = UnitHeader(label, symbol, source);

        // The bound is the sheet's last used row, not this column's, so blanks and text below the
        // data are reached too and left alone by ConvertCell.
        var lastRow = sheet.LastRowUsed()?.RowNumber() ?? headerRow;
        for (var r = headerRow + 1; r <= lastRow; r++)
            ConvertCell(sheet, r, columnIndex, symbol, source);
    }

    /// <summary>Converts a single already-written, still-base-unit value cell to this context's display unit.</summary>
    public void ConvertCell(ClosedXML.Excel.IXLWorksheet sheet, int row, int columnIndex, string symbol, string source = null)
    {
        var cell = sheet.Cell(row, columnIndex);
        // Only numeric cells are converted; text such as placeholders and empty cells stay as
        // written.
        if (cell.DataType != ClosedXML.Excel.XLDataType.Number) return;
        cell.Value = Units.FromBase(cell.GetDouble(), symbol, source);
        // The number format is reset so the converted value shows with the export precision rather
        // than the cell's previous format.
        cell.Style.NumberFormat.Format = VeldaNex.Core.NumberDisplay.ExportNumberFormatCode();
    }

    /// <summary>Base symbol for an Excel header label, or null when the label has none.</summary>
    public static string SymbolForLabel(string label)
        => label switch
        {
            "Nav Cost" or "Total Cost" => VeldaNex.Core.Formulas.UnitSymbols.Dollar,
            var _ when label.Contains("(PPG)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Ppg,
            var _ when label.Contains("(bbl)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Barrel,
            var _ when label.Contains("(gal)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Gallon,
            var _ when label.Contains("(lbs)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Pound,
            var _ when label.Contains("(62.4 lb/ft3)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Pound,
            var _ when label.Contains("(°F)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.FahrenheitDegree,
            var _ when label.Contains("ES (V)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Volt,
            var _ when label.Contains("(g)", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Gram,
            var _ when label.Contains("(ft)", System.StringComparison.OrdinalIgnoreCase) || label.Contains("Depth", System.StringComparison.OrdinalIgnoreCase) || label.Contains("Size", System.StringComparison.OrdinalIgnoreCase) => VeldaNex.Core.Formulas.UnitSymbols.Foot,
            _ => null
        };

    /// <summary>Export-sheet "label: value" text for a metric, converted to this context's units.</summary>
    public string FormatMetric(VeldaNex.Core.Services.OutputMetricRow metric)
    {
        // Free-text metrics skip conversion: only the label passes through Units.Text and the text
        // is appended unchanged.
        if (!string.IsNullOrWhiteSpace(metric.Text))
            return Units.Text(metric.Label ?? "") + ": " + metric.Text;

        // A label with no recognised unit gives a null symbol, so its value is printed as stored.
        var symbol = SymbolForLabel(metric.Label);
        var displayValue = symbol == null ? metric.Value : ToDisplay(metric.Value, symbol);
        // Dollar and Fahrenheit labels get a "(unit)" suffix from UnitHeader, where "$" becomes
        // the configured currency symbol; other labels only pass through Units.Text after "°F" is
        // swapped for the Fahrenheit symbol.
        var header = symbol is VeldaNex.Core.Formulas.UnitSymbols.Dollar or VeldaNex.Core.Formulas.UnitSymbols.FahrenheitDegree
            ? UnitHeader(metric.Label ?? "", symbol)
            : Units.Text((metric.Label ?? "").Replace("°F", VeldaNex.Core.Formulas.UnitSymbols.FahrenheitDegree));

        // Decimals come from the metric itself and, unlike FormatNumber, are not capped by the
        // display setting.
        return header + ": " + (displayValue.HasValue ? VeldaNex.Core.NumberDisplay.Format(displayValue, metric.Decimals) : VeldaNex.Core.NumberDisplay.NullPlaceholder);
    }
}
