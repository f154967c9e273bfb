namespace VeldaNex.Core.WellFiles;

/// <summary>
/// The reference files that ship with the program (UnitSetting.xml, engineering/drilling-constants.json) under
/// <see cref="BundledRoot"/>, and the user's copy of them that <see cref="EnsureSynced"/> keeps.
/// </summary>
public static class VeldaNexResourceLibrary
{
    /// <summary>The shipped folder: resources/VeldaNex beside the program (or in the Mac bundle's Resources).</summary>
    public static string BundledRoot { get; } =
        AppBundlePaths.FindDirectory("resources/VeldaNex") ?? Path.Combine(AppContext.BaseDirectory, "resources", "VeldaNex");

    /// <summary>The user's copy: LocalApplicationData/VeldaNex/resources.</summary>
    public static string UserRoot => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "VeldaNex", "resources");

    /// <summary>Copies every shipped file into <see cref="UserRoot"/>; an existing copy is replaced only when
    /// <paramref name="overwrite"/> is set.</summary>
    public static void EnsureSynced(bool overwrite)
    {
        if (!Directory.Exists(BundledRoot)) return;
        foreach (var file in Directory.EnumerateFiles(BundledRoot, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(UserRoot, Path.GetRelativePath(BundledRoot, file));
            if (!overwrite && File.Exists(target)) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target, true);
        }
    }

    /// <summary>The path of a reference file ("engineering/drilling-constants.json"): the shipped one when present,
    /// else the user's copy.</summary>
    public static string Resolve(string relativePath)
    {
        var relative = relativePath.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
        var bundled = Path.Combine(BundledRoot, relative);
        return File.Exists(bundled) ? bundled : Path.Combine(UserRoot, relative);
    }
}
