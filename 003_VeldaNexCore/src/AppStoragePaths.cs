/*
 * Gives the per-user "SoldeVan" data folder inside the user's Documents folder.
 */
using System;
using System.IO;

namespace VeldaNex.Core;

public static class AppStoragePaths
{
    public static string UserRoot
    {
        get
        {
            // On Apple platforms the path is built from the user profile; a blank profile path
            // falls back to the MyDocuments special folder.
            if (OperatingSystem.IsMacCatalyst() || OperatingSystem.IsMacOS() || OperatingSystem.IsIOS())
            {
                var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                if (!string.IsNullOrWhiteSpace(home))
                {
                    return Path.Combine(home, "Documents", "SoldeVan");
                }
            }

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SoldeVan");
        }
    }
}
