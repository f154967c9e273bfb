using Microsoft.Maui.Controls;

namespace App.Client.Maui.Output;

/// <summary>
/// Resolves theme-aware colors from Application.Current.Resources at call time.
/// Used by builders that can't access page-level DynamicResource.
/// </summary>
internal static class ThemeColors
{
    /// <summary>
    /// Get a color from Application.Current.Resources, falling back to the provided default.
    /// </summary>
    public static Color Get(string key, Color fallback)
    {
        // A key that exists but holds a non-Color value, or a missing Application, also returns
        // the fallback.
        if (Application.Current?.Resources.TryGetValue(key, out var val) == true && val is Color c)
            return c;
        return fallback;
    }
}
