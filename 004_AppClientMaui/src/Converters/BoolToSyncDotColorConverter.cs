/*
 * Picks a status-dot color from a nullable bool. Null gets the muted color, true gets the success
 * color, and anything else gets the warning color. Each color is read from application resources
 * first, with a fixed hex fallback.
 */
using System.Globalization;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Converters;

public sealed class BoolToSyncDotColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is null)
        {
            if (Application.Current?.Resources.TryGetValue("MudTextMuted", out var muted) == true && muted is Color m)
                return m;
            return Color.FromArgb("#6B7280");
        }

        // Any non-null value other than a boxed true counts as not ok, including false or the
        // string "true".
        var ok = value is true;
        var key = ok ? "MudSuccess" : "MudWarning";
        if (Application.Current?.Resources.TryGetValue(key, out var color) == true && color is Color c)
            return c;
        return ok ? Color.FromArgb("#22C55E") : Color.FromArgb("#FBBF24");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
