/*
 * Rewrites number formats so numeric cells follow ReportDisplaySettings, which falls back to
 * Current when none is passed. Apply skips date-like cells and gives currency-like formats the
 * money format and plain formats the number format. Other custom formats stay as they are.
 */
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Applies <see cref="ReportDisplaySettings"/> to generated and imported workbooks.
/// </summary>
public static class WorkbookDisplaySettings
{
    public static void Apply(XLWorkbook workbook, ReportDisplaySettings? settings = null)
    {
        settings ??= ReportDisplaySettings.Current;
        foreach (var cell in workbook.Worksheets.SelectMany(s => s.CellsUsed()))
        {
            if (cell.DataType != XLDataType.Number) continue;
            var numId = cell.Style.NumberFormat.NumberFormatId;
            // Built-in ids 9–22 and 45–49 are treated as date-like, as is any format the scanner
            // below flags. Such cells keep their format.
            bool isDateFormat = (numId >= 9 && numId <= 22) || (numId >= 45 && numId <= 49) ||
                LooksLikeDateFormat(cell.Style.NumberFormat.Format);
            if (isDateFormat) continue;

            var format = cell.Style.NumberFormat.Format;
            // The currency test runs first: a '$' anywhere or built-in ids 5–8. The continue keeps
            // the plain-number rule from overwriting the money format.
            if (format.Contains('$') || numId is 5 or 6 or 7 or 8)
            {
                cell.Style.NumberFormat.Format = settings.MoneyNumberFormat;
                continue;
            }

            // A format built only from '#', '0', ',' and '.', such as "0.000", also counts as
            // plain. Anything with '%' or other characters is kept.
            if (string.IsNullOrEmpty(format) ||
                format == "#,##0.00" ||
                format == "_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)" ||
                format == "General" ||
                format.All(c => c is '#' or '0' or ',' or '.'))
            {
                cell.Style.NumberFormat.Format = settings.NumberFormat;
            }
        }
    }

    /// <summary>Applies the display formats to the workbook the sheet belongs to (a second pass leaves formats unchanged).</summary>
    public static void FormatSheet(IXLWorksheet sheet) => Apply(sheet.Workbook);

    /// <summary>
    /// Returns true at the first y, d, m, h or s in either case. It skips quoted and bracketed text
    /// and jumps past the character after '\', '_' or '*'. So "[Red]0.00" gives false and "dd/mm"
    /// gives true.
    /// </summary>
    private static bool LooksLikeDateFormat(string? format)
    {
        if (string.IsNullOrEmpty(format)) return false;
        var inBracket = false;
        var inQuote = false;
        for (var i = 0; i < format.Length; i++)
        {
            var c = format[i];
            if (inQuote) { if (c == '"') inQuote = false; continue; }
            if (inBracket) { if (c == ']') inBracket = false; continue; }
            if (c == '"') inQuote = true;
            else if (c == '[') inBracket = true;
            else if (c == '\\' || c == '_' || c == '*') i++;
            else if ("yYdDmMhHsS".IndexOf(c) >= 0) return true;
        }
        return false;
    }

    public static void Money(IXLCell cell, ReportDisplaySettings? settings = null)
    {
        cell.Style.NumberFormat.Format = (settings ?? ReportDisplaySettings.Current).MoneyNumberFormat;
    }

    public static void MoneyColumn(IXLWorksheet sheet, int headerRow, int column, int? lastRow = null)
    {
        var settings = ReportDisplaySettings.Current;
        var header = sheet.Cell(headerRow, column);
        header.Value = header.GetString().Replace("$", settings.CurrencySymbol, StringComparison.Ordinal);
        // The loop ends at lastRow, else the last used row, else the header row. In that last case
        // no data rows are visited. Non-numeric cells keep their format.
        for (var row = headerRow + 1; row <= (lastRow ?? sheet.LastRowUsed()?.RowNumber() ?? headerRow); row++)
        {
            if (sheet.Cell(row, column).DataType == XLDataType.Number)
                Money(sheet.Cell(row, column), settings);
        }
    }

    public static void FormatCalvorixMoneyCells(IXLWorksheet sheet)
    {
        // These fixed positions get the money format whatever the cells currently hold.
        for (var row = 30; row <= 49; row++) Money(sheet.Cell(row, 57));
        foreach (var column in new[] { 31, 36, 41, 46, 51, 56 }) Money(sheet.Cell(73, column));
    }
}
