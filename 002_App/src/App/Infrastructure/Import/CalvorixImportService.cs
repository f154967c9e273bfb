using System.Globalization;
using System.Text.RegularExpressions;
using App.Core.Data;
using App.Core.Import;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Services;

namespace App.Infrastructure.Import;

/// <summary>
/// Reads a CALVORIX workbook and stores it in the well: into the well's report of the same number
/// (or, when the workbook gives no number, of the same date) as a merge, otherwise as a new report.
/// The values are read from the cells the exporter writes through the Excel import's native CALVORIX
/// profile and merged one by one, as the Excel import does.
/// </summary>
public sealed class CalvorixImportService(ICalvorixExcelService excel, IReportRepository reports, IWellRepository wells) : ICalvorixImportService
{
    public async Task<CalvorixImportOutcome> ImportAsync(Guid wellId, string excelPath, CancellationToken cancellationToken = default)
    {
        try
        {
            var read = await Task.Run(() => excel.ImportAsync(excelPath, wellId, cancellationToken), cancellationToken);
            if (!read.Success || read.Report is null)
                return new CalvorixImportOutcome(false, null, read.Error ?? "Import failed.", false);
            var imported = read.Report;
            var sheet = await Task.Run(() => ReadNativeSheet(excelPath, cancellationToken), cancellationToken);
            if (sheet is null)
                return new CalvorixImportOutcome(false, null, "The workbook is not in the CALVORIX report layout.", false);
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
            Merge(target, sheet, excelPath, await wells.GetAsync(wellId, cancellationToken));
            await reports.SaveAsync(target, cancellationToken);
            return new CalvorixImportOutcome(true, target.Id, null, match is not null);
        }
        catch (Exception ex)
        {
            return new CalvorixImportOutcome(false, null, ex.Message, false);
        }
    }

    /// <summary>
    /// The first visible sheet the native CALVORIX profile recognises, with its mapped fields; the report
    /// number and date stay those the match was made by.
    /// </summary>
    private static ExcelReportPreview? ReadNativeSheet(string excelPath, CancellationToken cancellationToken)
    {
        using var stream = File.OpenRead(excelPath);
        var sheets = ExcelWorkbookReader.Read(stream, Path.GetFileName(excelPath), cancellationToken);
        var supplements = sheets.Where(s => s.Name.Equals(ExcelImportMapping.WellGeometrySheetName, StringComparison.OrdinalIgnoreCase)
            || s.Name.Equals(ExcelImportMapping.InventoryDetailSheetName, StringComparison.OrdinalIgnoreCase)).ToList();
        foreach (var source in sheets.Where(s => !s.Hidden && !supplements.Contains(s)))
        {
            var preview = new ExcelReportPreview { Source = source, SupplementalSheets = supplements };
            if (!ExcelNativeProfile.TryApply(preview)) continue;
            foreach (var field in preview.Fields.Where(f => f.Destination is "report.ReportNumber" or "report.ReportDate"))
                field.Include = false;
            return preview;
        }
        return null;
    }

    /// <summary>
    /// Cells where the exporter shows a total of the report's rows or a fallback, which the profile
    /// reads into the first row: the pit total, the storage transfers and the first sample's depth.
    /// </summary>
    private static readonly Dictionary<string, Func<DailyReport, decimal?>> Shown = new()
    {
        ["report.Volume.ActivePits[0].VolumeBbl"] = r => r.Volume?.Summary.PitBbl,
        ["report.Volume.Transfers[0].Bbl"] = r => r.Volume?.Summary.FromStorageBbl,
        ["report.Volume.Transfers[1].Bbl"] = r => r.Volume?.Summary.ToStorageBbl,
        ["report.Mud.Samples[0].DepthFt"] = r => r.Mud?.Samples.FirstOrDefault()?.DepthFt ?? r.MeasuredDepthFt
    };

    /// <summary>
    /// Each value the workbook holds replaces the stored one; everything else is kept. A cell that
    /// still shows what the exporter wrote there for the stored report leaves its rows as they are.
    /// </summary>
    private static void Merge(DailyReport target, ExcelReportPreview sheet, string excelPath, Well? well)
    {
        if (target.Volume is not null)
            VolumeBalanceEngine.Recalculate(target.Volume);
        foreach (var field in sheet.Fields.Where(f => Shown.TryGetValue(f.Destination, out var shown)
            && Number(f.Value) is { } cell && shown(target) == cell))
            field.Include = false;
        // The profile derives the tax rate as AO73 (the day's tax) over AJ73 (the whole subtotal),
        // which is not the rate when a row is untaxed or the tax was rounded; while both still show
        // the totals the exporter writes for the stored report (its inventory synced with the well's
        // catalog, whose rate may have been set after the report was saved), the rate it wrote stays.
        var exported = ValueFormatter.DeepCopy(target);
        if (well is not null) CalvorixExportPreparer.Prepare(well, exported);
        if (target.Inventory is not null && exported.Inventory?.Totals is { } totals)
            foreach (var rate in sheet.Fields.Where(f => f.Destination == "report.Inventory.Totals.TaxRatePercent"
                && Number(f.Value) == totals.Tax && Number(sheet.Source.Text(f.OperandCells[0])) == totals.Subtotal))
                (rate.Include, target.Inventory.Totals.TaxRatePercent) = (false, totals.TaxRatePercent);
        // An inventory row's cumulative (BB) and cost (BE, which the price is derived from) are
        // left alone the same way; a kept cost follows the row's price when its usage changes.
        var kept = new List<(Func<decimal?> Used, decimal? Before, Action Cost)>();
        foreach (var name in sheet.Fields.Where(f => Regex.IsMatch(f.Destination, @"^report\.Inventory\.(Products|Services)\[\d+\]\.(Product|Name)$")).ToList())
        {
            var prefix = name.Destination[..(name.Destination.LastIndexOf('.') + 1)];
            if (StoredRow(target, prefix.Contains(".Products["), name.Value.Trim()) is not { } row) continue;
            var keep = false;
            foreach (var field in sheet.Fields.Where(f => f.Destination.StartsWith(prefix, StringComparison.Ordinal)
                && Number(f.Value) is { } cell && cell == (f.Destination[prefix.Length..] switch { "Cumulative" => row.Shown, "Cost" or "Price" => row.Cost, _ => null })))
            {
                field.Include = false;
                keep |= !field.Destination.EndsWith(".Cumulative", StringComparison.Ordinal);
            }
            if (keep) kept.Add((row.Used, row.Used(), row.Recost));
        }
        var mapped = ExcelImportMapping.Materialize(sheet, Path.GetFileName(excelPath)).Report;
        ExcelImportMapping.MergeMappedFields(target, mapped, sheet);
        foreach (var row in kept.Where(k => k.Used() != k.Before))
            row.Cost();
        target.UpdatedAt = DateTime.UtcNow;
    }

    private static decimal? Number(string text) =>
        decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : null;

    /// <summary>
    /// The stored product or package row (or service or engineering row) of a sheet row's name, with
    /// what the exporter wrote for it in BB (cumulative plus the day's usage) and BE (cost), its usage,
    /// and a step that sets its cost from its price as the cost engine does.
    /// </summary>
    private static (decimal? Shown, decimal? Cost, Func<decimal?> Used, Action Recost)? StoredRow(DailyReport target, bool product, string name)
    {
        static decimal? Add(decimal? a, decimal? b) => a == null && b == null ? null : a.GetValueOrDefault() + b.GetValueOrDefault();
        if (target.Inventory is not { } inventory) return null;
        if (product)
            return inventory.Products.Concat(inventory.Packages).FirstOrDefault(r => r.Product.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)) is { } p
                ? (Add(p.Cumulative, p.Used), p.Cost, () => p.Used, () => p.Cost = (p.Price ?? 0m) * (p.Used ?? 0m)) : null;
        return inventory.Services.Concat(inventory.Engineering).FirstOrDefault(r => r.Name.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)) is { } s
            ? (Add(s.Cumulative, s.Usage), s.Cost, () => s.Usage, () => s.Cost = (s.Price ?? 0m) * (s.Adjusted ?? s.Usage ?? 0m)) : null;
    }
}
