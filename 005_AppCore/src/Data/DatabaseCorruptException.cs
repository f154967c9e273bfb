/*
 * Exception that carries a corrupt database's path and its health result, with a message built
 * from both before the base constructor runs.
 */
namespace App.Core.Data;

public sealed class DatabaseCorruptException : Exception
{
    private readonly string _databasePath;
    private readonly DatabaseHealthResult _health;
    public DatabaseCorruptException(
        string databasePath,
        DatabaseHealthResult health)
        : base(
            BuildMessage(
                databasePath,
                health))
    {
        _databasePath = databasePath;
        _health = health;
    }

    public string DatabasePath
    {
        get => _databasePath;
    }

    public DatabaseHealthResult Health
    {
        get => _health;
    }

    /// <summary>
    /// Builds the message from at most the first three health messages, one per line, then the
    /// path; the quarantine line appears only when a quarantine path is set.
    /// </summary>
    private static string BuildMessage(
        string databasePath,
        DatabaseHealthResult health)
    {
        string details = string.Join(
            Environment.NewLine,
            health.Messages.Take(3));

        string backup = health.QuarantineBackupPath is null
            ? ""
            : "\nQuarantined database: " + health.QuarantineBackupPath;

        return
            $"The local database is corrupt.\n\n" +
            $"{details}\n\nDatabase: {databasePath}\n" +
            $"{backup}";
    }
}
