/*
 * Imports a well file from a path or from an already parsed result, applying the given conflict
 * action, and exports a well with its reports to a path.
 */
namespace App.Core.Import;

public interface IWellExchangeService
{
    Task<WellExchangeImportOutcome> ImportAsync(
        string path,
        WellImportConflictAction conflictAction,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Lets a caller parse a file first and import the parsed result afterwards.
    /// </summary>
    Task<WellExchangeImportOutcome> ImportParsedAsync(
        VeldaNex.Core.WellFiles.VeldaNexImportResult imported,
        WellImportConflictAction conflictAction,
        CancellationToken cancellationToken = default);

    Task<WellExchangeExportOutcome> ExportAsync(
        VeldaNex.Core.Entities.Well well,
        IReadOnlyList<VeldaNex.Core.Entities.DailyReport> reports,
        string path,
        CancellationToken cancellationToken = default);
}
