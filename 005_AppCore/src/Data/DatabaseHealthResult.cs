/*
 * Status and messages from a database health check, with an optional quarantine backup path.
 */
namespace App.Core.Data;

public sealed record DatabaseHealthResult(
    DatabaseHealthStatus Status,
    IReadOnlyList<string> Messages,
    string? QuarantineBackupPath = null)
{
    /// <summary>
    /// Only Healthy and NoDatabase count as usable; every other status does not.
    /// </summary>
    public bool IsUsable =>
        Status is
            DatabaseHealthStatus.Healthy or
            DatabaseHealthStatus.NoDatabase;

    public static DatabaseHealthResult Healthy { get; }
        = new(
            DatabaseHealthStatus.Healthy,
            ["Database is healthy."]);

    public static DatabaseHealthResult NoDatabase { get; }
        = new(
            DatabaseHealthStatus.NoDatabase,
            Array.Empty<string>());
}
