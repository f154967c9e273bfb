/*
 * Two converters pick a theme button's background and text colors from a bound bool. They read
 * colors from application resources and fall back to fixed hex values.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class BoolToThemeButtonBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Only a boxed true selects the primary look. Null and non-bool values use the form
        // background.
        var primary = value is true;
        if (Application.Current?.Resources.TryGetValue(
                primary ? TokenKeys.ThemeButtonSelected : TokenKeys.ThemeFormBackground,
                out var color) == true &&
            color is Color c)
            return c;
        return Color.FromArgb(primary ? HexColorKeys.MudGray200 : HexColorKeys.MudGray50);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class BoolToThemeButtonTextConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Selected text always uses the fixed hex color without reading resources. Only unselected
        // text looks up the primary-text token.
        if (value is true)
            return Color.FromArgb(HexColorKeys.ThemeButtonSelectedText);
        if (Application.Current?.Resources.TryGetValue(TokenKeys.ThemePrimaryText, out var primary) == true &&
            primary is Color c)
            return c;
        return Color.FromArgb(HexColorKeys.ThemeButtonText);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
