/*
 * Contract for a cancellable check for an available app update.
 */
namespace App.Core.Updates;

public interface IUpdateService
{
    Task<UpdateCheckResult> CheckForUpdatesAsync(CancellationToken cancellationToken = default);
}
