/*
 * Imports and exports whole wells with their daily reports through VeldaNexExchangeService,
 * running file reading and writing on the thread pool. An import parses the file, resolves a name
 * clash according to the caller's action, adds the well and recreates each report in number order.
 * Every exception is caught and returned as a failed outcome that carries its message.
 */
using App.Core.Data;
using App.Core.Import;
using VeldaNex.Core.Entities;
using VeldaNex.Core.WellFiles;

namespace App.Infrastructure.Import;

/// <summary>
/// Well files through VeldaNexExchangeService. An imported well always gets new ids; a well of the
/// same name (trimmed, any case) is deleted first on Replace, or the import takes the next free
/// "Name (n)" on Rename.
/// </summary>
public sealed class WellExchangeService(IWellRepository wells, IReportRepository reports) : IWellExchangeService
{
    public async Task<WellExchangeImportOutcome> ImportAsync(string path, WellImportConflictAction conflictAction, CancellationToken cancellationToken = default)
    {
        VeldaNexImportResult imported;
        try
        {
            // If parsing fails, the outcome reports the file extension as the format, since no
            // parsed source format exists yet.
            imported = await Task.Run(() => VeldaNexExchangeService.ImportFile(path), cancellationToken);
        }
        catch (Exception ex)
        {
            return new WellExchangeImportOutcome(false, null, 0, Path.GetExtension(path), ex.Message);
        }
        return await ImportParsedAsync(imported, conflictAction, cancellationToken);
    }

    public async Task<WellExchangeImportOutcome> ImportParsedAsync(VeldaNexImportResult imported, WellImportConflictAction conflictAction, CancellationToken cancellationToken = default)
    {
        if (conflictAction == WellImportConflictAction.Cancel)
            return new WellExchangeImportOutcome(false, null, 0, imported.SourceFormat, "Import cancelled.");
        try
        {
            var name = imported.Well.Name.Trim();
            var existing = await wells.ListAsync(cancellationToken);
            // Names are compared trimmed and case-insensitively, against the list loaded once
            // before any change is made.
            bool Taken(string n) => existing.Any(w => string.Equals(w.Name.Trim(), n, StringComparison.OrdinalIgnoreCase));
            if (Taken(name))
            {
                if (conflictAction == WellImportConflictAction.Replace)
                {
                    // Replace deletes every matching well, with its reports, before the import is
                    // added.
                    foreach (var old in existing.Where(w => string.Equals(w.Name.Trim(), name, StringComparison.OrdinalIgnoreCase)))
                        await wells.DeleteWithReportsAsync(old.Id, cancellationToken);
                }
                else
                {
                    // Rename starts at 2 and counts up. With "Alpha" and "Alpha (2)" already
                    // present, the import becomes "Alpha (3)".
                    var n = 2;
                    while (Taken($"{name} ({n})")) n++;
                    name = $"{name} ({n})";
                }
            }

            var well = imported.Well;
            // A fresh id keeps the import from colliding with any well already in the database.
            well.Id = Guid.NewGuid();
            well.Name = name;
            well.Reports = [];
            well = await wells.AddAsync(well, cancellationToken);
            foreach (var report in imported.Reports.OrderBy(r => r.ReportNumber))
            {
                // The repository creates the row; the imported content is then saved under its id.
                var created = await reports.CreateAsync(well.Id, cancellationToken);
                // Taking the created row's id makes SaveAsync update that row. The imported report
                // therefore keeps its own ReportNumber rather than the number CreateAsync
                // assigned.
                report.Id = created.Id;
                report.WellId = well.Id;
                // The Well navigation is cleared so the saved report no longer refers to the
                // parsed well object.
                report.Well = null;
                await reports.SaveAsync(report, cancellationToken);
            }
            return new WellExchangeImportOutcome(true, well, imported.Reports.Count, imported.SourceFormat, null);
        }
        catch (Exception ex)
        {
            // Writes made before a failure stay in the database, including wells deleted by
            // Replace.
            return new WellExchangeImportOutcome(false, null, 0, imported.SourceFormat, ex.Message);
        }
    }

    public async Task<WellExchangeExportOutcome> ExportAsync(Well well, IReadOnlyList<DailyReport> reports, string path, CancellationToken cancellationToken = default)
    {
        try
        {
            // The export file is written on a worker thread, and errors are returned rather than
            // thrown.
            await Task.Run(() => VeldaNexExchangeService.ExportFile(well, reports, path), cancellationToken);
            return new WellExchangeExportOutcome(true, null);
        }
        catch (Exception ex)
        {
            return new WellExchangeExportOutcome(false, ex.Message);
        }
    }
}
