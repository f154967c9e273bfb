/*
 * Checks the database file before use and reports one of four states: no database, healthy, check
 * failed or corrupt. A missing or zero-length file counts as no database. Otherwise the file is
 * opened read-write without pooling and the integrity check rows are collected. Corruption is
 * logged and, when requested, the file is moved aside and the new path is returned in the result.
 */
using App.Core.Data;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace App.Infrastructure.Data;

/// <summary>
/// Runs SQLite's integrity check on the database file; a corrupt file is moved aside (with its -wal and
/// -shm files) into the backups folder so a fresh database can be created.
/// </summary>
public sealed class SqliteDatabaseHealthService(IDataPathProvider paths, IDataBackupService? backups, ILogger? logger) : IDatabaseHealthService
{
    public async Task<DatabaseHealthResult> CheckAsync(bool quarantineOnCorruption = true, CancellationToken cancellationToken = default)
    {
        var file = paths.DatabaseFile;
        if (!File.Exists(file) || new FileInfo(file).Length == 0)
            return DatabaseHealthResult.NoDatabase;

        // The check can return several rows, one per problem found, so all of them are gathered.
        List<string> messages = [];
        try
        {
            await using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString()))
            {
                await connection.OpenAsync(cancellationToken);
                await using var command = connection.CreateCommand();
                command.CommandText = "PRAGMA integrity_check;";
                await using var reader = await command.ExecuteReaderAsync(cancellationToken);
                while (await reader.ReadAsync(cancellationToken))
                    messages.Add(reader.GetString(0));
            }
            // Only a single row reading "ok" means healthy. Any other content, including several
            // rows, falls through to the corrupt path.
            if (messages is ["ok"])
                return DatabaseHealthResult.Healthy;
        }
        catch (SqliteException ex) when (ex.SqliteErrorCode is 11 or 26) // SQLITE_CORRUPT, SQLITE_NOTADB
        {
            messages.Add(ex.Message);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Any other error is reported as CheckFailed and never moves the file. Cancellation is
            // not caught, so it propagates.
            logger?.LogWarning(ex, "Database health check could not run");
            return new DatabaseHealthResult(DatabaseHealthStatus.CheckFailed, [ex.Message]);
        }

        logger?.LogError("Database is corrupt: {Details}", string.Join("; ", messages));
        return new DatabaseHealthResult(DatabaseHealthStatus.Corrupt, messages, quarantineOnCorruption ? Quarantine(file) : null);
    }

    private string? Quarantine(string file)
    {
        try
        {
            // Pooled connections are cleared first so that no open handle blocks moving the file.
            SqliteConnection.ClearAllPools();
            // Without a backup service, the file is moved into the data folder itself.
            var folder = backups?.BackupsDirectory ?? paths.DataDirectory;
            Directory.CreateDirectory(folder);
            // The target name carries a UTC stamp to the second. The -wal and -shm files get the
            // same name plus their suffix, so they stay paired with it.
            var target = Path.Combine(folder, $"{Path.GetFileName(file)}.corrupt-{DateTime.UtcNow:yyyyMMdd-HHmmss}");
            File.Move(file, target);
            foreach (var suffix in new[] { "-wal", "-shm" })
                if (File.Exists(file + suffix))
                    File.Move(file + suffix, target + suffix);
            return target;
        }
        catch (Exception ex)
        {
            logger?.LogError(ex, "Quarantining the corrupt database failed");
            // If the move fails, the error is logged and null is returned. The result still
            // reports corruption, but without a quarantine path.
            return null;
        }
    }
}
