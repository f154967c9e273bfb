namespace App.Infrastructure.Data;

/// <summary>
/// Carries data from the old app-sandbox folder into the shared data folder: files the shared folder
/// does not have yet are copied; nothing is overwritten or deleted.
/// </summary>
public static class LegacyDataMigration
{
    public static void MigrateMauiAppDataToShared(string sharedDataDirectory, string legacyMauiDataDirectory)
    {
        if (!Directory.Exists(legacyMauiDataDirectory)
            || string.Equals(Path.GetFullPath(sharedDataDirectory), Path.GetFullPath(legacyMauiDataDirectory), StringComparison.Ordinal))
            return;
        foreach (var source in Directory.EnumerateFiles(legacyMauiDataDirectory, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(sharedDataDirectory, Path.GetRelativePath(legacyMauiDataDirectory, source));
            if (File.Exists(target))
                continue;
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(source, target);
        }
    }
}
