/*
 * Turns a bound boolean into the color of a status dot. True gives the app's success color and
 * anything else the secondary text color, with fixed hex colors used when the resources lack them.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class BoolToSyncDotColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // A true value whose success resource is missing also lands here, so it shows the gray
        // fallback. Only a present but non-Color entry reaches the green hex below.
        if (value is not true ||
            Application.Current?.Resources.TryGetValue(TokenKeys.ThemeSuccess, out var green) != true)
        {
            return Application.Current?.Resources.TryGetValue(TokenKeys.ThemeSecondaryText, out var fallback) == true && fallback is Color fallbackColor
                ? fallbackColor
                : Color.FromArgb(HexColorKeys.MudGray600);
        }

        return green is Color greenColor
            ? greenColor
            : Color.FromArgb(HexColorKeys.MudGreen);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
