/*
 * Lists the outcomes of a database health check, from healthy to a failed check.
 */
namespace App.Core.Data;

public enum DatabaseHealthStatus
{
    Healthy,
    NoDatabase,
    Corrupt,
    CheckFailed
}
