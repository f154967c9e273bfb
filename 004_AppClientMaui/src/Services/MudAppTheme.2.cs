/*
 * Keeps the app's current theme name and pushes it into the running .NET MAUI application. Apply
 * reduces any input to Light or Dark and stores it, sets the application's UserAppTheme, writes
 * every key/color pair of the matching table into Application.Resources, then raises Changed. Both
 * tables are built once, when the class is first used, by parsing strings through Color.FromArgb.
 * Current and Changed let other code read the stored name and react after the resources are
 * updated.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;
using Resources;

namespace App.Client.Maui.Services;

/// <summary>
/// Applies the selected theme to the .NET MAUI application and its resource colors.
/// </summary>
public static class MudAppTheme
{
    /// <summary>
    /// IsLight recognizes only Dark, and every other input normalizes to Light.
    /// </summary>
    public const string Dark = "Dark";
    public const string Light = "Light";

    /// <summary>
    /// Dark palette, mapping resource key to Color. It lists the same 27 keys as LightColors, so
    /// applying either table overwrites every key the other one set.
    /// </summary>
    private static readonly (string Key, Color Color)[] DarkColors =
    [
        (StringTable.ThemeKey01(), Color.FromArgb(StringTable.DarkColor01())),
        (StringTable.ThemeKey02(), Color.FromArgb(StringTable.DarkColor02())),
        (StringTable.ThemeKey03(), Color.FromArgb(StringTable.DarkColor03())),
        (StringTable.ThemeKey04(), Color.FromArgb(StringTable.DarkColor04())),
        (StringTable.ThemeKey05(), Color.FromArgb(StringTable.DarkColor05())),
        (StringTable.ThemeKey06(), Color.FromArgb(StringTable.DarkColor06())),
        (StringTable.ThemeKey07(), Color.FromArgb(StringTable.DarkColor07())),
        (StringTable.ThemeKey08(), Color.FromArgb(StringTable.DarkColor08())),
        (StringTable.ThemeKey09(), Color.FromArgb(StringTable.DarkColor09())),
        (StringTable.ThemeKey10(), Color.FromArgb(StringTable.DarkColor10())),
        (StringTable.ThemeKey11(), Color.FromArgb(StringTable.DarkColor11())),
        (StringTable.ThemeKey12(), Color.FromArgb(StringTable.DarkColor12())),
        (StringTable.ThemeKey13(), Color.FromArgb(StringTable.DarkColor13())),
        (StringTable.ThemeKey14(), Color.FromArgb(StringTable.DarkColor14())),
        (StringTable.ThemeKey15(), Color.FromArgb(StringTable.DarkColor15())),
        (StringTable.ThemeKey16(), Color.FromArgb(StringTable.DarkColor16())),
        (StringTable.ThemeKey17(), Color.FromArgb(StringTable.DarkColor17())),
        (StringTable.ThemeKey18(), Color.FromArgb(StringTable.DarkColor18())),
        (StringTable.ThemeKey19(), Color.FromArgb(StringTable.DarkColor19())),
        (StringTable.ThemeKey20(), Color.FromArgb(StringTable.DarkColor20())),
        (StringTable.ThemeKey21(), Color.FromArgb(StringTable.DarkColor21())),
        (StringTable.ThemeKey22(), Color.FromArgb(StringTable.DarkColor03())),
        (StringTable.ThemeKey23(), Color.FromArgb(StringTable.DarkColor23())),
        (StringTable.ThemeKey24(), Color.FromArgb(StringTable.DarkColor24())),
        (StringTable.ThemeKey25(), Color.FromArgb(StringTable.DarkColor25())),
        (StringTable.ThemeKey26(), Color.FromArgb(StringTable.DarkColor26())),
        (StringTable.ThemeKey27(), Color.FromArgb(StringTable.SharedThemeColor())),
    ];

    /// <summary>
    /// Light palette in the same key order as DarkColors. ThemeKey27 uses the shared color in both
    /// tables, so that resource keeps its value when the theme switches.
    /// </summary>
    private static readonly (string Key, Color Color)[] LightColors =
    [
        (StringTable.ThemeKey01(), Color.FromArgb(StringTable.LightColor01())),
        (StringTable.ThemeKey02(), Color.FromArgb(StringTable.SharedThemeColor())),
        (StringTable.ThemeKey03(), Color.FromArgb(StringTable.LightColor03())),
        (StringTable.ThemeKey04(), Color.FromArgb(StringTable.LightColor04())),
        (StringTable.ThemeKey05(), Color.FromArgb(StringTable.LightColor05())),
        (StringTable.ThemeKey06(), Color.FromArgb(StringTable.LightColor06())),
        (StringTable.ThemeKey07(), Color.FromArgb(StringTable.LightColor07())),
        (StringTable.ThemeKey08(), Color.FromArgb(StringTable.LightColor08())),
        (StringTable.ThemeKey09(), Color.FromArgb(StringTable.LightColor09())),
        (StringTable.ThemeKey10(), Color.FromArgb(StringTable.LightColor10())),
        (StringTable.ThemeKey11(), Color.FromArgb(StringTable.LightColor11())),
        (StringTable.ThemeKey12(), Color.FromArgb(StringTable.LightColor12())),
        (StringTable.ThemeKey13(), Color.FromArgb(StringTable.LightColor13())),
        (StringTable.ThemeKey14(), Color.FromArgb(StringTable.LightColor14())),
        (StringTable.ThemeKey15(), Color.FromArgb(StringTable.LightColor15())),
        (StringTable.ThemeKey16(), Color.FromArgb(StringTable.LightColor16())),
        (StringTable.ThemeKey17(), Color.FromArgb(StringTable.LightColor17())),
        (StringTable.ThemeKey18(), Color.FromArgb(StringTable.LightColor18())),
        (StringTable.ThemeKey19(), Color.FromArgb(StringTable.LightColor19())),
        (StringTable.ThemeKey20(), Color.FromArgb(StringTable.LightColor20())),
        (StringTable.ThemeKey21(), Color.FromArgb(StringTable.LightColor04())),
        (StringTable.ThemeKey22(), Color.FromArgb(StringTable.LightColor22())),
        (StringTable.ThemeKey23(), Color.FromArgb(StringTable.LightColor23())),
        (StringTable.ThemeKey24(), Color.FromArgb(StringTable.LightColor24())),
        (StringTable.ThemeKey25(), Color.FromArgb(StringTable.LightColor25())),
        (StringTable.ThemeKey26(), Color.FromArgb(StringTable.LightColor26())),
        (StringTable.ThemeKey27(), Color.FromArgb(StringTable.SharedThemeColor())),
    ];

    /// <summary>
    /// Starts as Light, so Current reports Light until Apply is first called.
    /// </summary>
    private static string _current = Light;
    /// <summary>
    /// Backing delegate for Changed. Apply invokes it directly, because an event with explicit
    /// add/remove accessors cannot be raised by name.
    /// </summary>
    private static EventHandler? _changed;

    public static string Current => _current;

    public static event EventHandler? Changed
    {
        add => _changed += value;
        remove => _changed -= value;
    }

    /// <summary>
    /// Only a case-insensitive match for Dark counts as dark; null, empty and unknown names such as
    /// "Blue" are all treated as light.
    /// </summary>
    public static bool IsLight(string? theme) =>
        !string.Equals(theme, Dark, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// For example, "dark" gives Dark, while null or "sepia" gives Light, so Current always holds
    /// one of the two constants exactly.
    /// </summary>
    public static string Normalize(string? theme) => IsLight(theme) ? Light : Dark;

    public static void Apply(string? theme)
    {
        var isLight = IsLight(theme);
        // Stored before the application check, so Current reflects the request even when no
        // Application exists yet.
        _current = Normalize(theme);

        var app = Microsoft.Maui.Controls.Application.Current;
        // Without a running Application, no colors are applied and Changed is not raised. A later
        // Apply call is needed to push the colors once the app exists.
        if (app is null)
            return;

        app.UserAppTheme = isLight ? AppTheme.Light : AppTheme.Dark;
        foreach (var (key, color) in isLight ? LightColors : DarkColors)
            app.Resources[key] = color;

        // Raised last, after UserAppTheme and all resources are set, so handlers see the new
        // colors. The sender is null because the class is static.
        _changed?.Invoke(null, EventArgs.Empty);
    }
}
