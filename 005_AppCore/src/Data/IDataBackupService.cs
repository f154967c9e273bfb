/*
 * Creates and restores data backups, both reporting a DataBackupResult, and exposes the backups
 * directory path.
 */
namespace App.Core.Data;

public interface IDataBackupService
{
    Task<DataBackupResult> CreateBackupAsync(
        CancellationToken cancellationToken = default,
        string? destinationDirectory = null);
    Task<DataBackupResult> RestoreAsync(string sourcePath, CancellationToken cancellationToken = default);
    string BackupsDirectory { get; }
}
