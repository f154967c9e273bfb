namespace App.Core.Import;

/// <summary>
/// Imports a CALVORIX Excel file into the given well.
/// </summary>
public interface ICalvorixImportService
{
    Task<CalvorixImportOutcome> ImportAsync(
        Guid wellId,
        string excelPath,
        CancellationToken cancellationToken = default);
}
