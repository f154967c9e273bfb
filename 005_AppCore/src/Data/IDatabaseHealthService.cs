/*
 * Runs a database health check, with quarantine on corruption requested by default.
 */
namespace App.Core.Data;

public interface IDatabaseHealthService
{
    Task<DatabaseHealthResult> CheckAsync(
        bool quarantineOnCorruption = true,
        CancellationToken cancellationToken = default);
}
