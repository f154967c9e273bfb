using App.Core.Data;
using App.Core.Import;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;

namespace App.Infrastructure.Import;

/// <summary>
/// Reads a CALVORIX workbook and stores it in the well: into the well's report of the same number
/// (or, when the workbook gives no number, of the same date) as a merge, otherwise as a new report.
/// </summary>
public sealed class CalvorixImportService(ICalvorixExcelService excel, IReportRepository reports) : ICalvorixImportService
{
    public async Task<CalvorixImportOutcome> ImportAsync(Guid wellId, string excelPath, CancellationToken cancellationToken = default)
    {
        try
        {
            var read = await Task.Run(() => excel.ImportAsync(excelPath, wellId, cancellationToken), cancellationToken);
            if (!read.Success || read.Report is null)
                return new CalvorixImportOutcome(false, null, read.Error ?? "Import failed.", false);
            var imported = read.Report;
            var match = (await reports.ListByWellAsync(wellId, cancellationToken)).FirstOrDefault(r =>
                imported.ReportNumber > 0 ? r.ReportNumber == imported.ReportNumber : r.ReportDate == imported.ReportDate);
            if (match is { IsLocked: true })
                return new CalvorixImportOutcome(false, null, $"Report {match.ReportNumber} is locked.", true);

            var target = match is null
                ? await reports.CreateAsync(wellId, cancellationToken)
                : await reports.GetAsync(match.Id, cancellationToken) ?? throw new InvalidOperationException("The matching report could not be loaded.");
            if (match is null)
            {
                target.ReportDate = imported.ReportDate;
                if (imported.ReportNumber > 0) target.ReportNumber = imported.ReportNumber;
            }
            Merge(target, imported);
            await reports.SaveAsync(target, cancellationToken);
            return new CalvorixImportOutcome(true, target.Id, null, match is not null);
        }
        catch (Exception ex)
        {
            return new CalvorixImportOutcome(false, null, ex.Message, false);
        }
    }

    /// <summary>
    /// Sections and texts the workbook holds replace the stored ones; what it lacks (concentration,
    /// FenmeRix, notes, lock state) is kept.
    /// </summary>
    private static void Merge(DailyReport target, DailyReport source)
    {
        target.MeasuredDepthFt = source.MeasuredDepthFt ?? target.MeasuredDepthFt;
        target.Mud = source.Mud ?? target.Mud;
        target.Drilling = source.Drilling ?? target.Drilling;
        target.CalvorixMeta = source.CalvorixMeta ?? target.CalvorixMeta;
        target.Volume = source.Volume ?? target.Volume;
        target.Pump = source.Pump ?? target.Pump;
        target.WellSheet = source.WellSheet ?? target.WellSheet;
        target.Inventory = source.Inventory ?? target.Inventory;
        target.RecommendedTourTreatments = source.RecommendedTourTreatments ?? target.RecommendedTourTreatments;
        target.Remarks = source.Remarks ?? target.Remarks;
        target.RecapRemarks = source.RecapRemarks ?? target.RecapRemarks;
        target.InternalNotes = source.InternalNotes ?? target.InternalNotes;
        target.UpdatedAt = DateTime.UtcNow;
    }
}
