using System.Text.RegularExpressions;
using System.Globalization;

namespace VeldaNex.Core;

/// <summary>
/// Report display and currency format presets (CurrencySymbol/CurrencyFormat/DecimalPlaces/
/// ShowToolTips/ShowCalculationWarnings). The presets are stored as an app-wide singleton
/// that values are formatted through.
/// </summary>
public sealed record ReportDisplaySettings(
    string CurrencySymbol = "$",
    string CurrencyFormat = "0.00",
    int DecimalPlaces = 10,
    bool ShowToolTips = true,
    bool ShowCalculationWarnings = true)
{
    /// <summary>
    /// The initial value repeats the record's parameter defaults, so Current starts equal to a
    /// default-constructed instance and passes Validate.
    /// </summary>
    private static ReportDisplaySettings _current = new("$", "0.00", 10, true, true);

    /// <summary>Fires when the app-wide settings change.</summary>
    public static event EventHandler? Changed;

    /// <summary>The six currency symbols offered in the settings page.</summary>
    public static IReadOnlyList<string> CurrencySymbols { get; } = ["$", "€", "¥", "£", "₹", "₩"];

    /// <summary>The four number formats offered in the settings page.</summary>
    public static IReadOnlyList<string> CurrencyFormats { get; } = ["0.00", "#,##0.00", "#,##0.0", "#,##0"];

    /// <summary>Validates the settings; throws ArgumentException when a value is not allowed.</summary>
    public void Validate() {
        // Symbols are checked by exact membership in the preset list, so a symbol with extra
        // spaces or a numeric string is rejected.
        if (!CurrencySymbols.Contains(CurrencySymbol))
            throw new ArgumentException("CurrencySymbol must be a short currency symbol, not a number value.");
        if (!CurrencyFormats.Contains(CurrencyFormat))
            throw new ArgumentException("CurrencyFormat must be a number format preset, for example 0.00, #,##0.00, #,##0.0, or #,##0.");
        // The range is 0 to 12 inclusive; 13 throws, and 0 means whole numbers in Number and
        // "General" in NumberFormat.
        if (DecimalPlaces is < 0 or > 12)
            throw new ArgumentException("DecimalPlaces must be blank or between 0 and 12.");
    }

    /// <summary>Validates and applies the settings app-wide (notifies <see cref="Changed"/>).</summary>
    public static void Configure(ReportDisplaySettings settings) {
        settings.Validate();
        // Records compare by value, so applying identical presets again leaves Current unchanged
        // and raises no Changed event.
        if (Current == settings) return;
        Current = settings;
        // The sender is null because the event is static; handlers should read Current rather than
        // the sender.
        Changed?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>The app-wide presets; <see cref="Configure"/> replaces them.</summary>
    public static ReportDisplaySettings Current {
        get => _current;
        private set => _current = value;
    }

    /// <summary>The numeric format applied for the decimal-place preset (or General).</summary>
    public string NumberFormat => DecimalPlaces == 0 ? "General" : "0." + new string('#', DecimalPlaces);

    /// <summary>The money format applied (currency symbol plus the chosen number format).</summary>
    public string MoneyNumberFormat => "\"" + CurrencySymbol + "\" " + CurrencyFormat;

    /// <summary>
    /// Formats a text value as a number using the decimal-place preset. Returns the original text
    /// when it is not a number.
    /// </summary>
    public string Number(string text, CultureInfo? culture = null) {
        // Parsing tries the given culture first and then falls back to invariant, so "1,5" in a
        // comma-decimal culture reads as 1.5.
        culture ??= CultureInfo.CurrentCulture;
        if (!TryParseNumber(text, culture, out var value))
            return text;
        // Rounding is away from zero, so with DecimalPlaces 2, 2.345 becomes 2.35 and -2.345
        // becomes -2.35, not banker's rounding.
        var rounded = decimal.Round(value, DecimalPlaces, MidpointRounding.AwayFromZero);
        // The '#' digits drop trailing zeros, so with 3 places 1.500 prints as "1.5" and 2.000
        // prints as "2".
        var format = DecimalPlaces == 0 ? "0" : "0." + new string('#', DecimalPlaces);
        return rounded.ToString(format, culture);
    }

    /// <summary>
    /// Formats a text value as money using the currency symbol and the chosen number format.
    /// Returns the original text when it is not a number.
    /// </summary>
    public string Money(string text, CultureInfo? sourceCulture = null) {
        // Without a source culture only invariant Number style is accepted: thousands commas pass
        // but exponents do not, so "1e3" is returned unchanged.
        var parsed = sourceCulture is null
            ? decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value)
            : TryParseNumber(text, sourceCulture, out value);
        if (!parsed) return text;
        // Output is always invariant, so with "#,##0.00" the value 1234.5 becomes "$ 1,234.50"
        // whatever the current culture.
        return CurrencySymbol + " " + value.ToString(CurrencyFormat, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Float style allows exponents and a leading sign but not thousands separators, so "1,234"
    /// only parses where the comma is the decimal mark.
    /// </summary>
    private static bool TryParseNumber(string text, CultureInfo culture, out decimal value) =>
        decimal.TryParse(text, NumberStyles.Float, culture, out value) ||
        decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Finds signed numeric tokens in a free-text note and formats each as money.
    /// </summary>
    public string MoneyText(string text) =>
        Regex.Replace(text, @"(?<![A-Za-z\w.])([+-]?[0-9][0-9,]*(?:\.[0-9]+)?)(?!\w)",
            m => Money(m.Groups[1].Value));
}
