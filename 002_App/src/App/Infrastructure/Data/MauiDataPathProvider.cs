using App.Core.Data;
using VeldaNex.Data;

namespace App.Infrastructure.Data;

/// <summary>
/// The data folder the host chose (or DatabasePaths' default when none), with the database file in it.
/// </summary>
public sealed class MauiDataPathProvider(string? dataDirectory) : IDataPathProvider
{
    public string DataDirectory { get; } = string.IsNullOrWhiteSpace(dataDirectory) ? DatabasePaths.DefaultDirectory : dataDirectory;

    public string DatabaseFile => Path.Combine(DataDirectory, Path.GetFileName(DatabasePaths.DefaultDatabaseFile));

    public void EnsureDirectories() => Directory.CreateDirectory(DataDirectory);
}
