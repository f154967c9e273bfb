/*
 * Value and multi-value converters that style tab strips, option lists, theme buttons and report
 * list items by comparing a bound value with the converter parameter. The tab-style converters
 * compare the ToString text of both sides case-insensitively, so a bound enum or string can match
 * a parameter string. The report-item converters instead require both sides to be equal, non-empty
 * Guids. Colors come from Application.Current resources by key and fall back to a fixed hex value
 * when there is no app, no such key, or the entry is not a Color. Every converter here is one-way
 * and throws on ConvertBack.
 */
using System.Globalization;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Converters;

public sealed class TabSelectedBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // string.Equals(null, null) is true, so a null bound value with no parameter counts as
        // selected.
        var selected = string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);
        // The entry must be a Color. A resource of another type under the same key falls through
        // to the hex fallback.
        if (Application.Current?.Resources.TryGetValue(selected ? "MudGoldSoft" : "MudTabBar", out var color) == true
            && color is Color c)
            return c;
        return selected ? Color.FromArgb("#3A3220") : Color.FromArgb("#0A0C12");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class TabSelectedForegroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var selected = string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);
        if (Application.Current?.Resources.TryGetValue(selected ? "MudGoldText" : "MudTextMuted", out var color) == true
            && color is Color c)
            return c;
        return selected ? Color.FromArgb("#FAE09E") : Color.FromArgb("#8B949E");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class TabSelectedFontAttributesConverter : IValueConverter
{
    /// <summary>
    /// Uses the same comparison as the background and foreground converters, so bold text,
    /// highlight and text color always agree.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase)
            ? FontAttributes.Bold
            : FontAttributes.None;

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

/// <summary>Returns true when bound value equals the parameter (tab id).</summary>
public sealed class TabEqualsConverter : IValueConverter
{
    /// <summary>
    /// Example: a bound "Mud" with parameter "mud" returns true; null against a "mud" parameter
    /// returns false.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class TabStripAppearanceConverter : IMultiValueConverter
{
    public object Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        // A null array or fewer than two values means not selected rather than an index error.
        // Otherwise values[0] and values[1] are compared as text, ignoring case.
        var selected = values is { Length: >= 2 }
            && string.Equals(values[0]?.ToString(), values[1]?.ToString(), StringComparison.OrdinalIgnoreCase);
        // The parameter names the property being styled. A missing parameter becomes the empty
        // string and reaches the default arm.
        var slot = parameter?.ToString() ?? "";

        // The font and underline slots return constants regardless of selection. Any unknown slot
        // returns the selection bool itself, so the same converter can feed bool-typed bindings.
        return slot switch
        {
            "background" => ResolveColor(selected ? "MudBgHighlight" : "MudTabBar",
                selected ? "#202836" : "#0A0C12"),
            "foreground" => ResolveColor(selected ? "MudTextPrimary" : "MudTextMuted",
                selected ? "#E6EDF3" : "#6B7280"),
            "font" => FontAttributes.None,
            "underline" => false,
            _ => selected,
        };
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();

    /// <summary>
    /// Returns the resource under key when it is a Color; otherwise parses the fallback hex with
    /// Color.FromArgb.
    /// </summary>
    private static Color ResolveColor(string key, string fallback)
    {
        if (Application.Current?.Resources.TryGetValue(key, out var color) == true && color is Color c)
            return c;
        return Color.FromArgb(fallback);
    }
}

public sealed class OptionsNavAppearanceConverter : IMultiValueConverter
{
    public object Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        var selected = values is { Length: >= 2 }
            && string.Equals(values[0]?.ToString(), values[1]?.ToString(), StringComparison.OrdinalIgnoreCase);
        var slot = parameter?.ToString() ?? "";

        // Uses the same selection test and slot parameter as TabStripAppearanceConverter, but maps
        // only background and foreground. Every other slot, including font, returns the selection
        // bool.
        return slot switch
        {
            "background" => ResolveColor(selected ? "MudListSelected" : "MudBgElevated",
                selected ? "#2048A0" : "#10141C"),
            "foreground" => ResolveColor(selected ? "MudListSelectedText" : "MudTextPrimary",
                selected ? "#FFFFFF" : "#E6EDF3"),
            _ => selected,
        };
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();

    private static Color ResolveColor(string key, string fallback)
    {
        if (Application.Current?.Resources.TryGetValue(key, out var color) == true && color is Color c)
            return c;
        return Color.FromArgb(fallback);
    }
}

public sealed class BoolToThemeButtonBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Only a boxed true is on; null and false both take the elevated-background key.
        var on = value is true;
        var key = on ? "MudGold" : "MudBgElevated";
        var fallback = on ? "#D4A853" : "#0A0D13";
        if (Application.Current?.Resources.TryGetValue(key, out var color) == true && color is Color c)
            return c;
        return Color.FromArgb(fallback);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class BoolToThemeButtonTextConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // The on text color is a fixed hex value with no resource lookup, unlike the off branch.
        if (value is true)
            return Color.FromArgb("#1A1A2E");

        if (Application.Current?.Resources.TryGetValue("MudTextPrimary", out var color) == true && color is Color c)
            return c;
        return Color.FromArgb("#F1F5F9");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

/// <summary>Returns true when bound value does NOT equal the parameter (tab id).</summary>
public sealed class TabNotEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        !string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class GuidEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // The parameter must be an actual Guid object, not a Guid string, or the result is false.
        if (parameter is not Guid target)
            return false;
        // An empty bound id never matches, even when the parameter is also Guid.Empty.
        if (value is not Guid id || id == Guid.Empty)
            return false;
        return id == target;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class ReportItemBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // The unselected color covers a non-Guid or empty value, a non-Guid parameter, and a
        // mismatch. Only equal, non-empty Guids get the selected color, and the date and title
        // converters below apply the same test.
        if (value is not Guid id || id == Guid.Empty || parameter is not Guid selected || id != selected)
            return ThemeColors.Get("MudSidebar", "#B8C2D0");
        return ThemeColors.Get("MudListSelected", "#1A365D");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class ReportItemDateColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not Guid id || id == Guid.Empty || parameter is not Guid selected || id != selected)
            return ThemeColors.Get("MudTextSecondary", "#3A4658");
        return ThemeColors.Get("MudGoldText", "#E8D5A3");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class ReportItemTitleColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not Guid id || id == Guid.Empty || parameter is not Guid selected || id != selected)
            return ThemeColors.Get("MudTextPrimary", "#141C28");
        return ThemeColors.Get("MudListSelectedText", "#FFFFFF");
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

/// <summary>
/// Shared resource lookup for the report-item converters. It returns the app resource under key
/// when that resource is a Color, and otherwise parses the fallback hex.
/// </summary>
internal static class ThemeColors
{
    public static Color Get(string key, string fallback)
    {
        if (Application.Current?.Resources.TryGetValue(key, out var color) == true && color is Color c)
            return c;
        return Color.FromArgb(fallback);
    }
}
