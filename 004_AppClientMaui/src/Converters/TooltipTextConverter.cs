using System.Globalization;

namespace App.Client.Maui.Converters;

/// <summary>
/// Returns the parameter string when the source bool is true; null (no tooltip) when false.
/// </summary>
public sealed class TooltipTextConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Only a boxed true shows the tooltip. Null, false and non-bool values all hide it.
        if (value is not true)
            return null;
        // The parameter can be any object and is passed through ToString.
        return parameter?.ToString();
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
