/*
 * Resolves the data directory, using a directory set through OverrideDirectory or Configure in
 * place of a folder under the user's documents; the database path is derived from it on every
 * read, so set the override first.
 */
using Localization;

namespace VeldaNex.Data;

public static class DatabasePaths
{
    private static string? _override;

    public static string? OverrideDirectory
    {
        get => _override;
        set => _override = value;
    }

    public static string DefaultDirectory =>
        _override
        ?? Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            StringTable.GetString102(),
            StringTable.GetString103());

    public static string DefaultDatabaseFile => Path.Combine(DefaultDirectory, StringTable.GetString104());

    public static void EnsureDataDirectory() => Directory.CreateDirectory(DefaultDirectory);

    public static void Configure(string dataDirectory) => OverrideDirectory = dataDirectory;
}
