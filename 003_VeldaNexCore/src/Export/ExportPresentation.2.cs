/*
 * Converts values stored in base units into the selected display units and formats them for
 * exported reports, both as text and inside ClosedXML worksheets. The constructor captures the
 * display units and report settings once, and every later call uses those captured values. Column
 * writes a header that carries the unit and then converts the numeric cells below it in place. It
 * must therefore run after the data rows are filled, and only once per column. Metric maps known
 * hydraulics and volume labels to unit categories before converting them.
 */
using System.Text.Json; using System.Text.Json.Serialization; using ClosedXML.Excel;
using System.Globalization;
using VeldaNex.Core.Engineering; using VeldaNex.Core.Services;
namespace VeldaNex.Core.Export;
internal sealed class ExportPresentation
{
    public ExportPresentation(DisplayUnits? selected = null) { Units = selected ?? DisplayUnits.Current; Display = ReportDisplaySettings.Current; }
    public DisplayUnits Units { get; }
    public ReportDisplaySettings Display { get; }
    public string Money(decimal? value) => value.HasValue ? Display.Money(value.Value.ToString(CultureInfo.InvariantCulture)) : "—";
    /// <summary>
    /// The decimal count is the smaller of the caller's cap and the configured places, so with the
    /// default of 10 and a setting of 2, two decimals are shown.
    /// </summary>
    public string Number(decimal? value, int maxDecimals = 10, string missing = "") => value.HasValue ? NumberDisplay.Format(value.Value, Math.Min(maxDecimals, Display.DecimalPlaces)) : missing;
    private static readonly JsonSerializerOptions CopyOptions = new() { ReferenceHandler = ReferenceHandler.IgnoreCycles };

    /// <summary>
    /// Deep-clones by a JSON round trip; IgnoreCycles drops back-references instead of throwing,
    /// and only what the serializer writes survives the copy.
    /// </summary>
    public static T Copy<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value, CopyOptions), CopyOptions)!;
    public decimal? Value(decimal? value, string category, string? source = null) =>
        value is null ? null : (decimal)Units.FromBase((double)value.Value, category, source);
    /// <summary>
    /// "$" in the unit text is swapped for the configured currency symbol, so a cost unit follows
    /// the report's currency.
    /// </summary>
    public string Caption(string label, string category, string? source = null) =>
        $"{label} ({Units.Unit(category, source).Replace("$", Display.CurrencySymbol, StringComparison.Ordinal)})";
    public void Column(IXLWorksheet ws, int headerRow, int column, string label, string category, string? source = null)
    {
        ws.Cell(headerRow, column).Value = Caption(label, category, source);
        // An empty sheet has no used row, so last falls back to the header row and the loop
        // converts nothing.
        int last = ws.LastRowUsed()?.RowNumber() ?? headerRow;
        for (int r = headerRow + 1; r <= last; r++) Cell(ws, r, column, category, source);
    }
    public void Cell(IXLWorksheet ws, int row, int column, string category, string? source = null)
    {
        // Only number cells are converted; text, blanks and other types below the header stay as
        // they are.
        IXLCell cell = ws.Cell(row, column); if (cell.DataType != XLDataType.Number) return;
        cell.Value = Units.FromBase(cell.GetDouble(), category, source);
        cell.Style.NumberFormat.Format = "#,##0.###";
    }
    public static string? MetricCategory(string? label) => label switch
    {
        "TFA (in²)" => "Surface area", "Nozzle vel. (ft/s)" => "Nozzle velocity", "Impact force (lbf)" => "Force",
        "P. drop (psi)" => "Pressure", "HHP bit (HP)" or "Sys HHP (HP)" => "Power", "HSI" => "Power density", "BH ECD (ppg)" => "Mud weight",
        "Below bit" or "Displacement" or "String" or "Annulus" or "Storage" or "Hole" or "Pits" or "Total circ." or "Total on location" => "Fluid volume",
        _ => null
    };
    public string Metric(OutputMetricRow row)
    {
        // Rows carrying text skip unit conversion and show the translated label with the text as
        // given.
        if (!string.IsNullOrWhiteSpace(row.Text)) return Units.Text(row.Label ?? "") + ": " + row.Text;
        string? category = MetricCategory(row.Label); decimal? value = category is null ? row.Value : Value(row.Value, category);
        // Fluid volume and power density labels are recaptioned with the display unit; other
        // labels keep their own unit text, with "(HP)" lowercased before translation.
        bool volume = category is "Fluid volume" or "Power density";
        return (volume ? Caption(row.Label ?? "", category!) : Units.Text((row.Label ?? "").Replace("(HP)", "(hp)"))) + ": " +
               (value.HasValue ? NumberDisplay.Format(value, row.Decimals) : "—");
    }
}
