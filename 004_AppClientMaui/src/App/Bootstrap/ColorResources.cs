using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace App.Bootstrap;

/// <summary>
/// Looks up colours in the application's resources, with a fallback.
/// </summary>
internal static class ColorResources
{
    /// <summary>
    /// A null Application.Current, a missing key or a value that is not a Color all yield the
    /// fallback.
    /// </summary>
    public static Color ResolveColor(string key, Color fallback)
    {
        return Application.Current?.Resources.TryGetValue(key, out var value) == true && value is Color color
            ? color
            : fallback;
    }
}
