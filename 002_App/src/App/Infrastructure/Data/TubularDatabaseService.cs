/*
 * Stores the tubular catalog as indented camelCase JSON in the data folder and guarantees a
 * non-empty catalog on load. LoadAsync seeds before it reads, so a missing, unparseable or
 * group-less file is replaced by the default catalog before anything is returned.
 */
using System.Text.Json;
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Infrastructure.Data;

/// <summary>
/// The tubular catalog as a JSON file in the data folder, seeded with the default catalog when missing,
/// empty or unreadable (like FluidDatabaseStore does for fluids).
/// </summary>
public sealed class TubularDatabaseService : ITubularDatabaseService
{
    private static readonly JsonSerializerOptions Options = new()
    {
        WriteIndented = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
    };

    private readonly IDataPathProvider _paths;

    public TubularDatabaseService(IDataPathProvider paths)
    {
        _paths = paths;
    }

    private string FilePath => Path.Combine(_paths.DataDirectory, "tubulars.json");

    public async Task<TubularCatalog> LoadAsync(CancellationToken cancellationToken = default)
    {
        await EnsureSeededAsync(cancellationToken);
        // The null-forgiving read relies on EnsureSeededAsync having just left a readable file in
        // place.
        return (await ReadAsync(cancellationToken))!;
    }

    public async Task SaveAsync(TubularCatalog catalog, CancellationToken cancellationToken = default)
    {
        Directory.CreateDirectory(_paths.DataDirectory);
        // Each save rewrites the whole file.
        await File.WriteAllTextAsync(FilePath, JsonSerializer.Serialize(catalog, Options), cancellationToken);
    }

    public async Task EnsureSeededAsync(CancellationToken cancellationToken = default)
    {
        // A null catalog, or one with no groups, triggers the seed, which overwrites whatever file
        // was there.
        if (await ReadAsync(cancellationToken) is not { Groups.Count: > 0 })
            await SaveAsync(TubularDatabaseSeed.BuildDefault(), cancellationToken);
    }

    private async Task<TubularCatalog?> ReadAsync(CancellationToken cancellationToken)
    {
        if (!File.Exists(FilePath))
            return null;

        try
        {
            return JsonSerializer.Deserialize<TubularCatalog>(await File.ReadAllTextAsync(FilePath, cancellationToken), Options);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
