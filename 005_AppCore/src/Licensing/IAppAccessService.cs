/*
 * Answers whether the app may be used, either as a bool or as a fuller access status.
 */
namespace App.Core.Licensing;

public interface IAppAccessService
{
    Task<bool> CanUseAppAsync(CancellationToken cancellationToken = default);

    Task<AppAccessStatus> GetStatusAsync(CancellationToken cancellationToken = default);
}
