using System.Resources;

namespace App.Client.Maui.Resources.Strings;

/// <summary>
/// Strongly typed resource accessor for freeform UI strings.
/// </summary>
public static class AppResources
{
    private static ResourceManager? _rm;

    /// <summary>
    /// Created on first access from the AppStrings type's name and assembly, then reused.
    /// </summary>
    public static ResourceManager ResourceManager
        => _rm ??= new ResourceManager(typeof(AppStrings).FullName!, typeof(AppStrings).Assembly);
}
