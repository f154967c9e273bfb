/*
 * Looks up a color by key in the current application's resources, and returns the fallback when
 * there is no app, no entry, or the entry is not a Color.
 */
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Output;

/// <summary>Reads theme color tokens from app resources.</summary>
internal static class ThemeColors
{
    public static Color Get(string key, Color fallback)
    {
        if (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out var value) == true
            && value is Color color)
        {
            return color;
        }

        return fallback;
    }
}
