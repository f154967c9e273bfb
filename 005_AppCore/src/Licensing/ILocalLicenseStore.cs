/*
 * Loads, saves and clears the license kept on the device; loading may return null.
 */
namespace App.Core.Licensing;

public interface ILocalLicenseStore
{
    Task<LocalLicense?> LoadAsync(CancellationToken cancellationToken = default);
    Task SaveAsync(LocalLicense license, CancellationToken cancellationToken = default);
    Task ClearAsync(CancellationToken cancellationToken = default);
}
