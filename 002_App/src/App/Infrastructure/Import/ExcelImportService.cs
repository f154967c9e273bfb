using System.Text.Json;
using App.Core.Data;
using App.Core.Import;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;

namespace App.Infrastructure.Import;

/// <summary>
/// Excel import through VeldaNex.Core: each visible sheet is offered for import when the native
/// CALVORIX profile or a saved mapping profile (excel-mapping-profiles.json in the data folder,
/// matched by its label cells) recognises it; "Well geometry" and "Inventory detail" sheets go with
/// every sheet as supplements.
/// </summary>
public sealed class ExcelImportService(IWellRepository wells, IReportRepository reports, IDataPathProvider paths) : IExcelImportService
{
    private string ProfilesPath => Path.Combine(paths.DataDirectory, "excel-mapping-profiles.json");

    public async Task<ExcelImportPreview> PreviewAsync(Stream stream, string fileName, CancellationToken ct = default)
    {
        var profiles = await LoadProfilesAsync(ct);
        return await Task.Run(() =>
        {
            var sheets = ExcelWorkbookReader.Read(stream, fileName, ct);
            var supplements = sheets.Where(s => s.Name.Equals(ExcelImportMapping.WellGeometrySheetName, StringComparison.OrdinalIgnoreCase)
                || s.Name.Equals(ExcelImportMapping.InventoryDetailSheetName, StringComparison.OrdinalIgnoreCase)).ToList();
            var preview = new ExcelImportPreview { FileName = fileName };
            foreach (var sheet in sheets)
            {
                var report = new ExcelReportPreview { Source = sheet, IsSupplement = supplements.Contains(sheet), Selected = false };
                if (!report.IsSupplement && !sheet.Hidden)
                {
                    report.SupplementalSheets = supplements;
                    report.Selected = ExcelNativeProfile.TryApply(report) || TryApplyProfile(report, profiles);
                }
                preview.Reports.Add(report);
            }
            return preview;
        }, ct);
    }

    public async Task<IReadOnlyList<ExcelExistingReport>> ExistingAsync(Guid wellId, CancellationToken ct = default) =>
        (await reports.ListByWellAsync(wellId, ct)).Select(r => new ExcelExistingReport(r.ReportNumber, r.ReportDate, r.IsLocked)).ToList();

    /// <summary>
    /// Saves the included mappings under the name (replacing a profile of that name), anchored on the
    /// nearest text label left of each mapped cell.
    /// </summary>
    public async Task SaveProfileAsync(ExcelReportPreview preview, string name, CancellationToken ct = default)
    {
        var anchors = new Dictionary<string, string>();
        foreach (var cell in preview.Fields.Where(f => f.Include).Select(f => preview.Source.Cell(f.Cell)).OfType<ExcelSourceCell>())
        {
            var label = preview.Source.Cells
                .Where(c => c.Row == cell.Row && c.Column < cell.Column && c.Value.Trim().Length > 0 && !decimal.TryParse(c.Value, out _))
                .MaxBy(c => c.Column);
            if (label is not null) anchors[label.Address] = label.Value.Trim();
        }
        var profiles = (await LoadProfilesAsync(ct)).Where(p => p.Name != name).ToList();
        profiles.Add(new ExcelMappingProfile { Name = name, Anchors = anchors, Fields = preview.Fields.Where(f => f.Include).ToList() });
        await File.WriteAllTextAsync(ProfilesPath, JsonSerializer.Serialize(profiles), ct);
    }

    /// <summary>
    /// Mode Well makes a new well (well fields from the first sheet) and its reports. Mode Reports
    /// writes into WellId: a report number already there is replaced when confirmed, otherwise the
    /// mapped fields are merged into it; locked reports are left alone; new numbers are added only with
    /// CreateNewReports.
    /// </summary>
    public async Task<ExcelCommitResult> CommitAsync(ExcelImportCommit request, CancellationToken ct = default)
    {
        var mapped = request.Preview.Reports.Where(r => r.Selected)
            .Select(r => (Preview: r, Result: ExcelImportMapping.Materialize(r, request.Preview.FileName))).ToList();
        if (mapped.Count == 0) throw new InvalidDataException("No sheet is selected for import.");
        var warnings = mapped.SelectMany(m => m.Result.Warnings).ToList();

        Well well;
        if (request.Mode == ExcelImportMode.Well)
        {
            well = mapped[0].Result.Well;
            well.Id = Guid.NewGuid();
            if (string.IsNullOrWhiteSpace(well.Name)) well.Name = Path.GetFileNameWithoutExtension(request.Preview.FileName);
            well = await wells.AddAsync(well, ct);
        }
        else
            well = await wells.GetAsync(request.WellId ?? Guid.Empty, ct) ?? throw new InvalidDataException("The target well was not found.");

        var existing = await reports.ListByWellAsync(well.Id, ct);
        var ids = new List<Guid>();
        var catalogChanged = false;
        foreach (var (preview, result) in mapped)
        {
            var report = result.Report;
            if (request.ReportDateOverride is { } date) report.ReportDate = date;
            var match = existing.FirstOrDefault(r => r.ReportNumber == report.ReportNumber);
            if (match is { IsLocked: true })
            {
                warnings.Add($"Report {match.ReportNumber} is locked and was not changed.");
                continue;
            }
            if (match is null && request.Mode == ExcelImportMode.Reports && !request.CreateNewReports)
            {
                warnings.Add($"Report {report.ReportNumber} is not in the well and was not added.");
                continue;
            }

            if (match is not null && !request.ConfirmedReplacements.Contains(match.ReportNumber))
            {
                var target = await reports.GetAsync(match.Id, ct) ?? throw new InvalidDataException($"Report {match.ReportNumber} could not be loaded.");
                ExcelImportMapping.MergeMappedFields(target, report, preview);
                report = target;
            }
            else
            {
                // A new row comes from the repository (numbered there when the sheet gives none); a
                // confirmed replacement keeps the stored report's id.
                var created = match is null ? await reports.CreateAsync(well.Id, ct) : null;
                report.Id = created?.Id ?? match!.Id;
                report.WellId = well.Id;
                if (report.ReportNumber <= 0 && created is not null) report.ReportNumber = created.ReportNumber;
            }
            if (request.AddCatalogProducts && report.Inventory is not null)
                catalogChanged |= AddCatalogProducts(well, report.Inventory);
            report.UpdatedAt = DateTime.UtcNow;
            await reports.SaveAsync(report, ct);
            ids.Add(report.Id);
        }
        if (catalogChanged) await wells.SaveAsync(well, ct);
        return new ExcelCommitResult(well.Id, ids, warnings);
    }

    /// <summary>Adds products the well's catalog lacks (matched by trimmed name and unit, any case).</summary>
    private static bool AddCatalogProducts(Well well, InventoryReportData inventory)
    {
        var catalog = (well.InventoryTemplate ??= WellInventoryData.CreateDefault()).Products;
        var added = false;
        foreach (var row in inventory.Products.Where(p => p.Product.Trim().Length > 0))
        {
            if (catalog.Any(c => c.Product.Trim().Equals(row.Product.Trim(), StringComparison.OrdinalIgnoreCase)
                && (c.Unit ?? "").Trim().Equals(row.Unit.Trim(), StringComparison.OrdinalIgnoreCase)))
                continue;
            catalog.Add(new WellCatalogProduct { Id = catalog.Select(c => c.Id).DefaultIfEmpty().Max() + 1, Product = row.Product.Trim(), Unit = row.Unit.Trim(), Price = row.Price });
            added = true;
        }
        return added;
    }

    /// <summary>Applies the first saved profile whose every label cell reads the same in this sheet.</summary>
    private static bool TryApplyProfile(ExcelReportPreview report, IReadOnlyList<ExcelMappingProfile> profiles)
    {
        var profile = profiles.FirstOrDefault(p => p.Anchors.Count > 0 && p.Anchors.All(a => report.Source.Text(a.Key).Trim() == a.Value));
        if (profile is null) return false;
        foreach (var f in profile.Fields)
        {
            if (f.IsCustomFormula) ExcelImportDetector.AddDerived(report, f.Cell, f.Destination, f.Transform, f.Note, [.. f.OperandCells]);
            else ExcelImportDetector.Add(report, f.Cell, f.Destination, f.SourceUnit, f.Part, f.Note);
        }
        report.Profile = profile.Name;
        report.RequiresMappingReview = false;
        return true;
    }

    private async Task<List<ExcelMappingProfile>> LoadProfilesAsync(CancellationToken ct) =>
        File.Exists(ProfilesPath)
            ? JsonSerializer.Deserialize<List<ExcelMappingProfile>>(await File.ReadAllTextAsync(ProfilesPath, ct)) ?? []
            : [];
}
