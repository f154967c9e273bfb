/*
 * Maps true to a column span of 1 and anything else, null included, to 3; binding back is not
 * supported.
 */
using System.Globalization;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Converters;

public sealed class BoolToColumnSpanConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is true ? 1 : 3;

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
