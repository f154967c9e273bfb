/*
 * Reads and records the UTC time of the last online license validation.
 */
namespace App.Core.Licensing;

public interface ILicenseValidationTracker
{
    Task<DateTime?> GetLastOnlineValidationUtcAsync(CancellationToken cancellationToken = default);

    Task RecordOnlineValidationAsync(CancellationToken cancellationToken = default);
}
