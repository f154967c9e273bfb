/*
 * Negates a bool in both directions. Convert returns false only for a boxed true, so null and
 * non-bool values give true; ConvertBack returns true only for a boxed false.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class InvertedBoolConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is not true;

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is bool b && !b;
}
