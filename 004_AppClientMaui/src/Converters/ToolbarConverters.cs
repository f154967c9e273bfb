/*
 * Toolbar bindings: a lock icon file name chosen from a bool, plus converters that compare the
 * bound value's text and the parameter's text, ignoring case.
 */
using System.Globalization;

namespace App.Client.Maui.Converters;

public sealed class LockIconConverter : IValueConverter
{
    /// <summary>
    /// Only a boxed true picks the unlock image; null or false show the lock.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is true ? "toolbar_unlock.png" : "toolbar_lock.png";

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

public sealed class StringEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// A true checked state writes the parameter back to the source. Anything else returns
    /// Binding.DoNothing, so an unchecked control leaves the source unchanged.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not true)
            return Binding.DoNothing;
        return parameter!;
    }
}

public sealed class InvertedStringEqualsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        !string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
