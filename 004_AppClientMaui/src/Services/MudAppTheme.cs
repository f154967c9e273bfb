/*
 * Switches the app between light and dark themes. Apply stores the normalized theme name, sets the
 * platform theme and writes a matching set of named colors into the application resources. It then
 * raises Changed so listeners can refresh. The theme name is kept even when no application is
 * running, but colors are applied only when one exists.
 */
using Microsoft.Maui.Graphics;
using Application = Microsoft.Maui.Controls.Application;
using UiApp = Microsoft.Maui.Controls.Application;

namespace App.Client.Maui.Services;

/// <summary>Applies the user's Dark / Light theme by swapping MUD palette colors at runtime.</summary>
public static class MudAppTheme
{
    public const string Dark = "Dark";
    public const string Light = "Light";

    /// <summary>
    /// Any value other than Dark, compared case-insensitively, counts as Light, including null,
    /// empty or unknown values; for example, "dark" gives false and "Blue" gives true.
    /// </summary>
    public static bool IsLight(string theme) =>
        !string.Equals(theme, Dark, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Maps any input to one of the two constants, so Current never holds a raw setting string.
    /// </summary>
    public static string Normalize(string theme) => IsLight(theme) ? Light : Dark;

    public static string Current { get; private set; } = Light;

    public static event EventHandler? Changed;

    public static void Apply(string theme)
    {
        var light = IsLight(theme);
        // Current is updated before the application check, so it reflects the request even when
        // there is no application yet and no colors are applied.
        Current = Normalize(theme);

        if (UiApp.Current is not { } app)
            return;

        // Sets the platform light or dark mode so native controls follow the same choice as the
        // palette.
        app.UserAppTheme = light ? AppTheme.Light : AppTheme.Dark;

        var palette = light ? LightPalette : DarkPalette;
        // Each key is written into the application resources, replacing the earlier value, so
        // elements that look these keys up dynamically pick up the new colors.
        foreach (var (key, color) in palette)
            app.Resources[key] = color;

        // Raised only after the colors are in place; the sender is null because the class is
        // static.
        Changed?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>
    /// Both palettes define the same 27 keys in the same order, so switching either way overwrites
    /// every key the other palette set.
    /// </summary>
    private static readonly (string Key, Color Color)[] DarkPalette =
    [
        ("MudBgBase", Color.FromArgb("#04060A")),
        ("MudBgCard", Color.FromArgb("#0E121A")),
        ("MudBgInset", Color.FromArgb("#080A0F")),
        ("MudBgElevated", Color.FromArgb("#0A0D13")),
        ("MudBgHighlight", Color.FromArgb("#202836")),
        ("MudBorder", Color.FromArgb("#263044")),
        ("MudBorderSubtle", Color.FromArgb("#1C2230")),
        ("MudTextPrimary", Color.FromArgb("#F1F5F9")),
        ("MudTextMuted", Color.FromArgb("#8B949E")),
        ("MudTextSecondary", Color.FromArgb("#9CA3AF")),
        ("MudWarning", Color.FromArgb("#FBBF24")),
        ("MudGold", Color.FromArgb("#D4A853")),
        ("MudGoldText", Color.FromArgb("#FAE09E")),
        ("MudCalcBg", Color.FromArgb("#342C1A")),
        ("MudCalcText", Color.FromArgb("#FDE082")),
        ("MudMetaBg", Color.FromArgb("#2A2416")),
        ("MudMetaFieldBg", Color.FromArgb("#362E1C")),
        ("MudMetaBorder", Color.FromArgb("#584A2C")),
        ("MudListSelected", Color.FromArgb("#2048A0")),
        ("MudListHover", Color.FromArgb("#141A26")),
        ("MudTabBar", Color.FromArgb("#0A0C12")),
        ("MudSidebar", Color.FromArgb("#080A0F")),
        ("MudAccent", Color.FromArgb("#3884FF")),
        ("MudSuccess", Color.FromArgb("#22C55E")),
        ("MudBgPress", Color.FromArgb("#203848")),
        ("MudGoldSoft", Color.FromArgb("#3A3220")),
        ("MudListSelectedText", Color.FromArgb("#FFFFFF")),
    ];

    private static readonly (string Key, Color Color)[] LightPalette =
    [
        ("MudBgBase", Color.FromArgb("#C9D1DC")),
        ("MudBgCard", Color.FromArgb("#FFFFFF")),
        ("MudBgInset", Color.FromArgb("#F3F5F8")),
        ("MudBgElevated", Color.FromArgb("#E8ECF1")),
        ("MudBgHighlight", Color.FromArgb("#DDE3EB")),
        ("MudBorder", Color.FromArgb("#8A96A8")),
        ("MudBorderSubtle", Color.FromArgb("#B4BCC8")),
        ("MudTextPrimary", Color.FromArgb("#141C28")),
        ("MudTextMuted", Color.FromArgb("#5A6573")),
        ("MudTextSecondary", Color.FromArgb("#3A4658")),
        ("MudWarning", Color.FromArgb("#9A4A0A")),
        ("MudGold", Color.FromArgb("#8E6A24")),
        ("MudGoldText", Color.FromArgb("#5C4718")),
        ("MudCalcBg", Color.FromArgb("#EFE6CF")),
        ("MudCalcText", Color.FromArgb("#4E3F16")),
        ("MudMetaBg", Color.FromArgb("#E4DCC8")),
        ("MudMetaFieldBg", Color.FromArgb("#F7F3E8")),
        ("MudMetaBorder", Color.FromArgb("#B39B5C")),
        ("MudListSelected", Color.FromArgb("#1A365D")),
        ("MudListHover", Color.FromArgb("#D5DCE6")),
        ("MudTabBar", Color.FromArgb("#E8ECF1")),
        ("MudSidebar", Color.FromArgb("#B8C2D0")),
        ("MudAccent", Color.FromArgb("#1D4E89")),
        ("MudSuccess", Color.FromArgb("#146C36")),
        ("MudBgPress", Color.FromArgb("#C5D0DE")),
        ("MudGoldSoft", Color.FromArgb("#E6DDBF")),
        ("MudListSelectedText", Color.FromArgb("#FFFFFF")),
    ];
}
