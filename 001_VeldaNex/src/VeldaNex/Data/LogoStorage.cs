/*
 * Keeps logo images in a folder inside the data directory, which follows any override, and copies
 * files in, seeds a bundled default, and converts between base64 text and files; every write
 * creates the folder first.
 */
using Localization;

namespace VeldaNex.Data;

public static class LogoStorage
{
    public static string LogosDirectory => Path.Combine(DatabasePaths.DefaultDirectory, StringTable.GetString106());

    public static void EnsureLogosDirectory() => Directory.CreateDirectory(LogosDirectory);

    public static string SaveCopy(string sourcePath, string baseName)
    {
        EnsureLogosDirectory();
        var extension = Path.GetExtension(sourcePath);
        if (string.IsNullOrEmpty(extension))
            extension = StringTable.GetString107();

        // Splitting on invalid file name characters drops them and joins the remaining pieces with
        // a fixed separator, so a name made only of invalid characters leaves just the extension.
        var safeName = string.Join(StringTable.GetString108(), baseName.Split(Path.GetInvalidFileNameChars(), StringSplitOptions.RemoveEmptyEntries));
        var destPath = Path.Combine(LogosDirectory, safeName + extension);
        // Saving a second logo under the same base name replaces the first.
        File.Copy(sourcePath, destPath, overwrite: true);
        return destPath;
    }

    public static void SeedBundledLogo(string bundledFileName, string destFileName)
    {
        var source = Path.Combine(AppContext.BaseDirectory, StringTable.GetString109(), StringTable.GetString110(), bundledFileName);
        if (!File.Exists(source))
            return;

        EnsureLogosDirectory();
        var dest = Path.Combine(LogosDirectory, destFileName);
        // An existing destination is never replaced, so a logo already saved under this name
        // survives reseeding; a missing bundled source is skipped silently above.
        if (!File.Exists(dest))
            File.Copy(source, dest, overwrite: false);
    }

    public static string? SaveBase64Png(string? base64, string baseName)
    {
        if (string.IsNullOrWhiteSpace(base64))
            return null;
        try
        {
            var bytes = Convert.FromBase64String(base64.Trim());
            EnsureLogosDirectory();
            var safeName = string.Join(StringTable.GetString108(), baseName.Split(Path.GetInvalidFileNameChars(), StringSplitOptions.RemoveEmptyEntries));
            var destPath = Path.Combine(LogosDirectory, safeName + StringTable.GetString107());
            File.WriteAllBytes(destPath, bytes);
            return destPath;
        }
        catch
        {
            return null;
        }
    }

    public static string? ReadBase64Png(string? path)
    {
        if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            return null;
        try
        {
            return Convert.ToBase64String(File.ReadAllBytes(path));
        }
        catch
        {
            return null;
        }
    }
}
