using System.Globalization;

namespace App.Client.Maui.Converters;

/// <summary>Binds true when a string is not null or whitespace.</summary>
public sealed class StringNotEmptyConverter : IValueConverter
{
    /// <summary>
    /// Non-string values give false, even when their ToString would have text.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is string text && !string.IsNullOrWhiteSpace(text);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
