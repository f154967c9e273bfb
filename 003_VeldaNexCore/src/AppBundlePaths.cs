/*
 * Finds a bundled file or directory by trying candidate paths in order and returning the first
 * that exists, or null if none does. EnumerateRoots yields the candidates lazily, so probing stops
 * at the first hit: first the app base directory, then on macOS or Mac Catalyst the sibling
 * Resources folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VeldaNex.Core;

public static class AppBundlePaths
{
    public static string? FindFile(string relativePath)
    {
        return EnumerateRoots(relativePath).FirstOrDefault(File.Exists);
    }

    public static string? FindDirectory(string relativePath)
    {
        return EnumerateRoots(relativePath).FirstOrDefault(Directory.Exists);
    }

    private static IEnumerable<string> EnumerateRoots(string relativePath)
    {
        // Leading slashes are trimmed so Path.Combine does not treat the input as rooted and drop
        // the base; "\wwwroot\app.css" becomes "wwwroot/app.css".
        var cleanPath = relativePath.Replace('\\', '/').TrimStart('/');
        var baseDirectory = AppContext.BaseDirectory;

        yield return CombineResource(baseDirectory, cleanPath);

        if (OperatingSystem.IsMacCatalyst() || OperatingSystem.IsMacOS())
        {
            var macRoot = Path.GetFullPath(Path.Combine(baseDirectory, "..", "Resources"));
            // For wwwroot paths only the stripped form is tried here and enumeration stops, so
            // "wwwroot/a.js" probes Resources/a.js but never Resources/wwwroot/a.js.
            if (cleanPath.StartsWith("wwwroot/", StringComparison.OrdinalIgnoreCase))
            {
                yield return CombineResource(macRoot, cleanPath["wwwroot/".Length..]);
                yield break;
            }

            yield return CombineResource(macRoot, cleanPath);
        }
    }

    private static string CombineResource(string root, string relativePath)
    {
        return Path.Combine(root, relativePath.Replace('/', Path.DirectorySeparatorChar));
    }
}
