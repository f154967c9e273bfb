/*
 * Converters that style tabs by comparing the bound current tab with a tab key, ignoring case. The
 * single-value converters take the tab key as the converter parameter. The two multi-value
 * converters take both values from the binding and use the parameter to choose which property to
 * produce. Colors come from the current application resources by token key, with a fixed hex color
 * when the resource is absent or not a Color.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class TabSelectedBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Selected when both texts match ignoring case. A null value with a null parameter also
        // counts as selected, since both become null.
        var selected = string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);
        if (Application.Current?.Resources.TryGetValue(selected ? TokenKeys.ThemeTabSelectedBackground : TokenKeys.ThemeSurface, out var color) == true &&
            color is Color c)
            return c;
        // Reached when there is no current application, the key is missing, or the entry is not a
        // Color.
        return Color.FromArgb(selected ? HexColorKeys.TabPrimary : HexColorKeys.TabSurface);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class TabSelectedForegroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var selected = string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);
        if (Application.Current?.Resources.TryGetValue(selected ? TokenKeys.ThemeOnPrimary : TokenKeys.ThemePrimary, out var color) == true &&
            color is Color c)
            return c;
        return Color.FromArgb(selected ? HexColorKeys.TabOnPrimaryLight : HexColorKeys.TabPrimaryDeep);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class TabSelectedFontAttributesConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var selected = string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);
        // Bold marks the selected tab and every other tab has no font attributes.
        return selected ? FontAttributes.Bold : FontAttributes.None;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class TabEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

/// <summary>
/// Produces a background, foreground, font or visibility value for one tab from a pair of bound
/// values. The parameter string chooses which of these is returned.
/// </summary>
public sealed class TabStripAppearanceConverter : IMultiValueConverter
{
    public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
    {
        // A null array or fewer than two values means not selected. Otherwise values[0] and
        // values[1] are compared as text ignoring case, so "Pump" and "pump" match.
        var selected = values is { Length: >= 2 }
                       && string.Equals(values[0]?.ToString(), values[1]?.ToString(), StringComparison.OrdinalIgnoreCase);
        // With no parameter the mode is TabStripConverterModeKeys.Default, which then goes through
        // the same switch.
        var mode = parameter?.ToString() ?? TabStripConverterModeKeys.Default;
        object result = mode switch
        {
            TabStripConverterModeKeys.TabBackground => Resolve(
                selected ? TokenKeys.ThemeTabStripSelected : TokenKeys.ThemeSurface,
                selected ? HexColorKeys.TabStripPrimary : HexColorKeys.TabSurface),
            TabStripConverterModeKeys.TabForeground => Resolve(
                selected ? TokenKeys.ThemePrimaryText : TokenKeys.ThemePrimary,
                selected ? HexColorKeys.TabStripText : HexColorKeys.TabStripPrimaryDeep),
            TabStripConverterModeKeys.TabFont => FontAttributes.None,
            TabStripConverterModeKeys.StripBorderVisible => false,
            _ => selected,
        };
        return result;
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();

    /// <summary>
    /// Returns the resource when it exists and is a Color, and otherwise parses the fallback hex
    /// string. The same helper is repeated in OptionsNavAppearanceConverter.
    /// </summary>
    private static Color Resolve(string key, string fallbackHex)
    {
        if (Application.Current?.Resources.TryGetValue(key, out var r) == true && r is Color c)
            return c;
        return Color.FromArgb(fallbackHex);
    }
}

/// <summary>
/// Uses the same selection and mode rules as TabStripAppearanceConverter, but with
/// options-navigation colors. It has no font or border arms, so those mode keys fall through to the
/// selection flag.
/// </summary>
public sealed class OptionsNavAppearanceConverter : IMultiValueConverter
{
    public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
    {
        var selected = values is { Length: >= 2 }
                       && string.Equals(values[0]?.ToString(), values[1]?.ToString(), StringComparison.OrdinalIgnoreCase);
        var mode = parameter?.ToString() ?? TabStripConverterModeKeys.Default;
        object result = mode switch
        {
            TabStripConverterModeKeys.TabBackground => Resolve(
                selected ? TokenKeys.ThemeSelectedSurface : TokenKeys.ThemeFormBackground,
                selected ? HexColorKeys.OptionsSelectedSurface : HexColorKeys.OptionsBackground),
            TabStripConverterModeKeys.TabForeground => Resolve(
                selected ? TokenKeys.ThemeNavSelectedText : TokenKeys.ThemePrimaryText,
                selected ? HexColorKeys.OptionsSelectedText : HexColorKeys.TabStripText),
            _ => selected,
        };
        return result;
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();

    private static Color Resolve(string key, string fallbackHex)
    {
        if (Application.Current?.Resources.TryGetValue(key, out var r) == true && r is Color c)
            return c;
        return Color.FromArgb(fallbackHex);
    }
}
