/*
 * Checks for app updates and returns the result of the check.
 */
namespace App.Core.Updates;

public interface IUpdateService
{
    Task<UpdateCheckResult> CheckForUpdatesAsync(CancellationToken cancellationToken = default);
}
