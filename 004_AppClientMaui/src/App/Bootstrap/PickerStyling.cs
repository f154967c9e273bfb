/*
 * Styles the Windows ComboBox behind a MAUI Picker with a fixed border, corner radius, padding,
 * height and drop-down limit, and with colors taken from the picker or from application resources.
 * MapPicker checks a per-thread flag, sets it, calls ApplyStyle and clears it afterwards, so a
 * nested call on the same thread returns at once. Any exception during styling is logged as a
 * warning and not rethrown.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace App.Bootstrap;

internal static class PickerStyling
{
    /// <summary>
    /// Each thread has its own copy of this flag, and it is true only while ApplyStyle runs on that
    /// thread.
    /// </summary>
    [ThreadStatic]
    private static bool isApplying;

    public static void MapPicker(IPickerHandler handler, IPicker view)
    {
        if (isApplying)
            return;

        // Only a non-null platform view paired with a Controls Picker gets styled. Other IPicker
        // implementations are left as they are.
        if (handler.PlatformView is not { } comboBox || view is not Picker picker)
            return;

        try
        {
            isApplying = true;
            ApplyStyle(comboBox, picker);
        }
        catch (Exception ex)
        {
            App.Infrastructure.Diagnostics.AppDiagnostics.Warn(global::Resources.StringTable.go(), ex.Message, ex);
        }
        finally
        {
            // Clearing the flag in finally stops a failed styling pass from blocking every later
            // call on this thread.
            isApplying = false;
        }
    }

    private static void ApplyStyle(Microsoft.UI.Xaml.Controls.ComboBox comboBox, Picker picker)
    {
        var borderBrush = ToBrush(ResolveColor(global::Resources.StringTable.Fo(), Color.FromArgb(global::Resources.StringTable.gP())));
        // A null or fully transparent TitleColor falls back to the resource color, so a
        // transparent title never hides the placeholder.
        var placeholderBrush = ToBrush(picker.TitleColor is { Alpha: > 0 } titleColor ? titleColor : ResolveColor(global::Resources.StringTable.Fk(), Color.FromArgb(global::Resources.StringTable.gp())));
        var foregroundBrush = ToBrush(picker.TextColor ?? ResolveColor(global::Resources.StringTable.FJ(), Color.FromArgb(global::Resources.StringTable.gQ())));

        comboBox.Foreground = foregroundBrush;
        comboBox.BorderBrush = borderBrush;
        comboBox.BorderThickness = new Microsoft.UI.Xaml.Thickness(1);
        comboBox.CornerRadius = new Microsoft.UI.Xaml.CornerRadius(3);
        comboBox.Padding = new Microsoft.UI.Xaml.Thickness(8, 1, 4, 1);
        comboBox.MinHeight = 28;
        // An unset or non-positive FontSize becomes 12. For example, 0 gives 12 and 14 stays 14.
        comboBox.FontSize = picker.FontSize > 0 ? picker.FontSize : 12;
        comboBox.VerticalAlignment = VerticalAlignment.Stretch;
        comboBox.VerticalContentAlignment = VerticalAlignment.Center;
        comboBox.HorizontalContentAlignment = HorizontalAlignment.Left;
        comboBox.PlaceholderForeground = placeholderBrush;
        comboBox.MaxDropDownHeight = 360;
    }

    /// <summary>
    /// The resource is used only when an application exists, the key is found and the value is a
    /// Color. A value of any other type falls back.
    /// </summary>
    private static Color ResolveColor(string key, Color fallback)
    {
        if (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out var value) == true && value is Color color)
            return color;
        return fallback;
    }

    private static SolidColorBrush ToBrush(Color color)
    {
        // The MAUI color is converted to a Windows color first, and its ARGB parts then build the
        // brush.
        var windowsColor = color.ToWindowsColor();
        return new SolidColorBrush(Windows.UI.Color.FromArgb(windowsColor.A, windowsColor.R, windowsColor.G, windowsColor.B));
    }
}
