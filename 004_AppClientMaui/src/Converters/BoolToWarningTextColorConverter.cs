/*
 * Value converters that turn a boolean into a text color for bindings. Each one treats only a
 * boxed true as true, so null or any other value picks the second color. None of them supports
 * ConvertBack.
 */
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Converters;

public sealed class BoolToWarningTextColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var key = value is true ? "MudWarning" : "MudTextMuted";
        // Gray is returned when there is no Application or the resource is not a Color.
        return Application.Current?.Resources[key] is Color c ? c : Colors.Gray;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

public sealed class ErrorColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var isError = value is true;
        // Error gives a red and success gives a green, both as fixed hex colors independent of the
        // theme resources.
        return isError ? Color.FromArgb("#CF222E") : Color.FromArgb("#1A7F37");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class BoolToErrorTextColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is true
            ? Color.FromArgb("#CF222E")
            : Application.Current?.Resources["MudTextPrimary"] as Color ?? Colors.White;

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
