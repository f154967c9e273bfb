/*
 * Three small XAML converters: boolean negation, a tooltip that shows its parameter text only when
 * the bound value is true, and a check that a bound string has visible characters.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class InvertedBoolConverter : IValueConverter
{
    /// <summary>
    /// Anything not exactly true, including null and non-bool values, converts to true.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is not true;

    /// <summary>
    /// Back-conversion returns true only for false, so null or non-bool input gives false here.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is false;
}

public sealed class TooltipTextConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not true)
            return null;
        if (parameter is null)
            return null;
        return parameter.ToString();
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class StringNotEmptyConverter : IValueConverter
{
    /// <summary>
    /// Whitespace-only text counts as empty, and any non-string value gives false.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is string s && !string.IsNullOrWhiteSpace(s);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
