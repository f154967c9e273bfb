/*
 * Makes timestamped copies of the app's SQLite database and restores a chosen copy over it, both
 * on a thread-pool task. Backup and restore share one copy routine, which returns every failure as
 * an unsuccessful result instead of throwing.
 */
using App.Core.Data;
using Microsoft.Data.Sqlite;

namespace App.Infrastructure.Data;

/// <summary>
/// Copies the live database through SQLite's online backup, so a backup taken while the app writes is
/// consistent.
/// </summary>
public sealed class DataBackupService(IDataPathProvider paths) : IDataBackupService
{
    public string BackupsDirectory => Path.Combine(paths.DataDirectory, "backups");

    /// <summary>
    /// The token only stops the task from starting. Once the copy is running, it is not cancelled.
    /// </summary>
    public Task<DataBackupResult> CreateBackupAsync(CancellationToken cancellationToken = default, string? destinationDirectory = null) => Task.Run(() =>
    {
        if (!File.Exists(paths.DatabaseFile))
            return new DataBackupResult(false, null, "There is no database to back up yet.");
        var folder = destinationDirectory ?? BackupsDirectory;
        // The name is the database file name plus a local-time stamp down to milliseconds and a
        // .db suffix, so two backups taken in the same second get distinct names.
        var target = Path.Combine(folder, $"{Path.GetFileName(paths.DatabaseFile)}-{DateTime.Now:yyyyMMdd-HHmmss-fff}.db");
        return Copy(paths.DatabaseFile, target);
    }, cancellationToken);

    /// <summary>
    /// Restoring copies the chosen file into the live database file, replacing its current
    /// contents.
    /// </summary>
    public Task<DataBackupResult> RestoreAsync(string sourcePath, CancellationToken cancellationToken = default) => Task.Run(() =>
        File.Exists(sourcePath)
            ? Copy(sourcePath, paths.DatabaseFile)
            : new DataBackupResult(false, null, "Backup file not found: " + sourcePath), cancellationToken);

    private static DataBackupResult Copy(string source, string target)
    {
        try
        {
            // Creates the target folder first, so a backup into a new destination folder works.
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            // Pooling is off so that no pooled connection keeps either file open after the copy.
            using var from = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = source, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString());
            using var to = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = target, Pooling = false }.ToString());
            from.Open();
            to.Open();
            from.BackupDatabase(to);
            return new DataBackupResult(true, target, null);
        }
        catch (Exception ex)
        {
            return new DataBackupResult(false, null, ex.Message);
        }
    }
}
