/*
 * Persists the single local licence record as JSON in one file inside a caller-chosen folder, and
 * offers load, save and delete.
 */
using System.Text.Json;
using App.Core.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>The activated licence, as license.json in the given folder.</summary>
public sealed class LocalLicenseStore : ILocalLicenseStore
{
    private readonly string _directory;
    private readonly string _path;

    public LocalLicenseStore(string directory)
    {
        _directory = directory;
        _path = Path.Combine(directory, "license.json");
    }

    public async Task<LocalLicense?> LoadAsync(CancellationToken cancellationToken = default)
    {
        // No file means no licence, and malformed JSON is also reported as no licence instead of
        // being thrown.
        if (!File.Exists(_path))
            return null;

        try
        {
            return JsonSerializer.Deserialize<LocalLicense>(await File.ReadAllTextAsync(_path, cancellationToken));
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public Task SaveAsync(LocalLicense license, CancellationToken cancellationToken = default)
    {
        // Creates the folder on first save; an existing file is overwritten in full.
        Directory.CreateDirectory(_directory);
        return File.WriteAllTextAsync(_path, JsonSerializer.Serialize(license), cancellationToken);
    }

    public Task ClearAsync(CancellationToken cancellationToken = default)
    {
        // File.Delete raises no error when the file is absent but its folder exists.
        File.Delete(_path);
        return Task.CompletedTask;
    }
}
