/*
 * Converters for a report list. One is a case-insensitive tab inequality; the other three compare
 * a bound Guid with a Guid converter parameter and return a bool or a theme color from
 * ColorResolver with a hex fallback. An empty Guid never counts as a match.
 */
using System.Globalization;
using App.Bootstrap;

namespace App.Client.Maui.Converters;

public sealed class TabNotEqualsConverter : IValueConverter
{
    /// <summary>
    /// Both sides are compared as text ignoring case, so "Mud" and "mud" are equal and give false.
    /// Two nulls also compare equal and give false.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => !string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class GuidEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (parameter is not Guid param)
            return false;
        // Guid.Empty is rejected, so a row without an id is never treated as matching, even when
        // the parameter is also empty.
        if (value is not Guid v || v == Guid.Empty)
            return false;
        return v == param;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class ReportItemBackgroundConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Uses the same selection rule as GuidEqualsConverter. Selected rows get the
        // selected-surface token and others the list-item surface.
        var selected = value is Guid g && g != Guid.Empty && parameter is Guid sel && g == sel;
        return selected
            ? ColorResolver.ResolveColor(TokenKeys.ThemeSelectedSurface, HexColorKeys.ReportItemSelected)
            : ColorResolver.ResolveColor(TokenKeys.ThemeListItemSurface, HexColorKeys.TabBackground);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}

public sealed class ReportItemDateColorConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Selected rows take the on-primary color for the date text, and others the secondary text
        // color.
        var selected = value is Guid g && g != Guid.Empty && parameter is Guid sel && g == sel;
        return selected
            ? ColorResolver.ResolveColor(TokenKeys.ThemeOnPrimary, HexColorKeys.TabOnPrimary)
            : ColorResolver.ResolveColor(TokenKeys.ThemeSecondaryText, HexColorKeys.TabMuted);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
