using System.Globalization;
using App.Core.Data;
using App.Core.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// When the licence server last confirmed the local licence (license-validated.txt in the data folder).
/// A time later than now is no validation; a time with an offset is converted to UTC, one without is taken as UTC.
/// </summary>
public sealed class LicenseValidationTracker(IDataPathProvider paths) : ILicenseValidationTracker
{
    private readonly string _path = Path.Combine(paths.DataDirectory, "license-validated.txt");

    public async Task<DateTime?> GetLastOnlineValidationUtcAsync(CancellationToken cancellationToken = default) =>
        File.Exists(_path) && DateTime.TryParse(await File.ReadAllTextAsync(_path, cancellationToken), CultureInfo.InvariantCulture,
            DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var at) && at <= DateTime.UtcNow ? at : null;

    public Task RecordOnlineValidationAsync(CancellationToken cancellationToken = default) =>
        File.WriteAllTextAsync(_path, DateTime.UtcNow.ToString("O"), cancellationToken);
}
