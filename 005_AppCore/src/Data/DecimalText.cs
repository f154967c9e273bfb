/*
 * Converts nullable decimals to and from text; null maps to empty text.
 */
namespace App.Core.Data;

public static class DecimalText
{
    public static string Format(
        decimal? value)
    {
        // Trailing zeros are dropped, so 12.500 becomes "12.5"; digits past 13 decimal places are
        // rounded.
        return value is null
            ? ""
            : value.Value.ToString(
                "0.#############");
    }

    public static decimal? Parse(
        string? text)
    {
        // Null, empty or unparsable text gives null, not an exception.
        return decimal.TryParse(
            text,
            out decimal result)
                ? result
                : null;
    }
}
