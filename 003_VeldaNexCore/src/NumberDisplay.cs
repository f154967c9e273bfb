/*
 * Turns numbers into invariant-culture text with at most a given number of decimals and trailing
 * zeros trimmed, and parses text back into decimals. Null inputs format to an empty string. Double
 * and float values are converted to decimal, so every path ends in the same decimal formatter.
 * Parsing tries the invariant culture first and only then the current culture.
 */
using System;
using System.Globalization;

namespace VeldaNex.Core;

public static class NumberDisplay
{
    /// <summary>Text shown for a missing value in exports.</summary>
    public const string NullPlaceholder = "—";

    /// <summary>Excel number format matching <see cref="Format(decimal, int)"/>: up to ten decimals, trailing zeros trimmed.</summary>
    public static string ExportNumberFormatCode() => "0.##########";

    public static string Format(decimal? value, int maxDecimals = 10)
    {
        return value.HasValue ? Format(value.Value, maxDecimals) : string.Empty;
    }

    public static string Format(decimal value, int maxDecimals = 10)
    {
        // A negative maxDecimals is treated as 0, so the value is formatted as a whole number.
        if (maxDecimals < 0)
        {
            maxDecimals = 0;
        }

        // Midpoints round away from zero: 2.5 with 0 decimals gives "3". Because the '#' digits
        // drop trailing zeros, 1.50 with 2 decimals gives "1.5", and 1.23456 gives "1.23".
        var rounded = decimal.Round(value, maxDecimals, MidpointRounding.AwayFromZero);
        return maxDecimals == 0
            ? rounded.ToString("0", CultureInfo.InvariantCulture)
            : rounded.ToString("0." + new string('#', maxDecimals), CultureInfo.InvariantCulture);
    }

    public static string Format(double? value, int maxDecimals = 10)
    {
        return value.HasValue ? Format(value.Value, maxDecimals) : string.Empty;
    }

    public static string Format(double value, int maxDecimals = 10)
    {
        // The explicit cast to decimal throws OverflowException for NaN, infinities and magnitudes
        // outside the decimal range.
        return Format((decimal)value, maxDecimals);
    }

    public static decimal? Parse(object? value)
    {
        var text = value?.ToString();
        if (string.IsNullOrWhiteSpace(text))
        {
            return null;
        }

        // Invariant parsing wins whenever it succeeds. Current-culture parsing is only reached for
        // text the invariant culture rejects.
        if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var parsed))
        {
            return parsed;
        }

        return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed)
            ? parsed
            : null;
    }

    /// <summary>Parse of an entry's text: blank or unreadable text gives null.</summary>
    public static decimal? ParseText(string? text) => Parse(text);

    public static object? FormatCellValue(object? value, int maxDecimals = 10)
    {
        // Only the floating types become strings; a float is widened to double first. Any other
        // value, including integers and null, is returned unchanged.
        return value switch
        {
            decimal decimalValue => Format(decimalValue, maxDecimals),
            double doubleValue => Format(doubleValue, maxDecimals),
            float floatValue => Format((double)floatValue, maxDecimals),
            _ => value
        };
    }

    public static bool IsNumeric(object? value)
    {
        // Seven types count as numeric here. These are the three floating types plus int, long,
        // short and byte. Other integral types such as uint or sbyte are not matched.
        return value is decimal or double or float or int or long or short or byte;
    }
}
