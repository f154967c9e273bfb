/*
 * InfrastructureServicesTests gives derived test classes the infrastructure services over a temp
 * folder of their own and deletes that folder on Dispose. InfrastructureExportImportTests seeds
 * well "Alpha-7" with reports 1 and 2. It checks each single-report export format and the
 * multi-daily batch. It also checks the Excel import modes (new well, merge, confirmed
 * replacement), the Calvorix import, well-file name conflicts and the offline AI draft.
 */
using System.Xml.Linq;
using App.Core.AI;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Infrastructure;
using App.Infrastructure.Data;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;

namespace VeldaNex.Tests;

/// <summary>AddSoldeVanInfrastructure's services over a data folder of their own, removed afterwards.</summary>
public abstract class InfrastructureServicesTests : IDisposable
{
    /// <summary>
    /// The folder is protected so derived tests can write export files beside the "data" subfolder
    /// the services use.
    /// </summary>
    protected readonly string dir;
    private readonly ServiceProvider services;

    protected InfrastructureServicesTests(string folderPrefix)
    {
        dir = Directory.CreateTempSubdirectory(folderPrefix).FullName;
        // Services get "data" under the temp folder, and registerHostedSync: false keeps the
        // hosted sync service out of the provider.
        services = new ServiceCollection().AddSoldeVanInfrastructure(Path.Combine(dir, "data"), registerHostedSync: false).BuildServiceProvider();
    }

    public void Dispose()
    {
        // The provider is disposed and SQLite pools are cleared before the folder is deleted,
        // because open connections would keep the database file in use.
        services.Dispose();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(dir, true);
    }

    protected T Get<T>() where T : notnull => services.GetRequiredService<T>();
}

/// <summary>App.Infrastructure export, import, well-file and Mud AI services, resolved as the program registers them.</summary>
public sealed class InfrastructureExportImportTests() : InfrastructureServicesTests("vnx-infra-")
{
    /// <summary>A stored well "Alpha-7" with reports 1 and 2, each with its own remarks and mud weight.</summary>
    private async Task<(Well Well, DailyReport First, DailyReport Second)> SeedAsync()
    {
        // The schema is created before the well is added.
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        var well = await Get<IWellRepository>().AddAsync(new Well { Name = "Alpha-7", Operator = "North Op", Rig = "Rig 9" });
        var stored = new List<DailyReport>();
        foreach (var n in new[] { 1, 2 })
        {
            var report = await Get<IReportRepository>().CreateAsync(well.Id);
            // Report numbers and dates are set explicitly from n, so report 1 and report 2 differ
            // in number, date, depth (5100 and 5200 ft) and remarks.
            report.ReportNumber = n;
            report.ReportDate = new DateOnly(2026, 1, n);
            report.MeasuredDepthFt = 5000m + n * 100m;
            report.Remarks = $"Circulated and conditioned mud, day {n}.";
            report.Mud = new MudProperties();
            report.Mud.EnsureStructure();
            // Decimal division gives exact values: 10.1 ppg for report 1 and 10.2 for report 2.
            // Later asserts look for these.
            report.Mud.Samples[0].MudWeightPpg = 10m + n / 10m;
            await Get<IReportRepository>().SaveAsync(report);
            // The reloaded copy is kept, so the tests start from the stored form.
            stored.Add((await Get<IReportRepository>().GetAsync(report.Id))!);
        }
        return (well, stored[0], stored[1]);
    }

    private string PathOf(string name) => Path.Combine(dir, name);

    [Fact]
    public async Task Every_report_export_writes_a_file_holding_the_report()
    {
        // Only the second report is used, so its number (2) and mud weight (10.2) are what the
        // exports must contain.
        var (well, _, report) = await SeedAsync();
        var export = Get<IReportExportService>();
        // Another well's export in the same folder, whose name starts with this well's name and an underscore, stays.
        File.WriteAllText(PathOf("Daily_Alpha-7_ST1_2026-01-01_report_1.xlsx"), "");

        // The Excel export has to leave the pre-made file of the other well in place, as the next
        // line checks.
        var excel = await export.ExportCalvorixExcelAsync(report, well, PathOf(export.SuggestCalvorixFileName(well, report)));
        Assert.True(excel.Success, excel.Error);
        Assert.True(File.Exists(PathOf("Daily_Alpha-7_ST1_2026-01-01_report_1.xlsx")));
        using (var wb = new XLWorkbook(excel.FilePath!))
        {
            var ws = CalvorixWorkbookSheets.FindReport(wb)!;
            // AM1 holds the report number as text and A10 holds the well name.
            Assert.Equal("2", ws.Cell("AM1").GetString());
            Assert.Equal("Alpha-7", ws.Cell("A10").GetString());
        }

        var pdf = await export.ExportPdfAsync(report, well, PathOf(export.SuggestPdfFileName(well, report)));
        Assert.True(pdf.Success, pdf.Error);
        // Latin-1 turns the bytes into text one for one, so the file's "%PDF-" header can be
        // compared as a string.
        Assert.StartsWith("%PDF-", System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(pdf.FilePath!)));

        var word = await export.ExportWordAsync(report, well, PathOf(export.SuggestWordFileName(well, report)));
        Assert.True(word.Success, word.Error);
        // The Word file is opened read-only; a main document part has to exist.
        using (var doc = WordprocessingDocument.Open(word.FilePath!, false))
            Assert.NotNull(doc.MainDocumentPart?.Document);

        var deck = await export.ExportPowerPointAsync(report, well, PathOf(export.SuggestPowerPointFileName(well, report)));
        Assert.True(deck.Success, deck.Error);
        using (var pptx = PresentationDocument.Open(deck.FilePath!, false))
            Assert.Contains("Alpha-7", pptx.PresentationPart!.SlideParts.First().Slide.InnerText);

        var witsml = await export.ExportWitsmlAsync(report, well, PathOf(export.SuggestWitsmlFileName(well, report)));
        Assert.True(witsml.Success, witsml.Error);
        var xml = XDocument.Load(witsml.FilePath!).ToString();
        Assert.Contains("Alpha-7", xml);
        // "10.2" is report 2's mud weight, so the WITSML output carries the mud values as well as
        // the header.
        Assert.Contains("10.2", xml);
    }

    [Fact]
    public async Task Multi_daily_export_writes_one_workbook_per_report_in_range()
    {
        var (well, first, second) = await SeedAsync();
        // The date range is from and to report 1's date, so report 1 is exported and report 2 is
        // skipped, giving counts (1, 1).
        var result = await Get<IMultiDailyExportService>().ExportAsync(
            well, [first, second], first.ReportDate, first.ReportDate, MultiDailyExportFormat.CalvorixExcel, PathOf("batch"));
        Assert.True(result.Success, result.Error);
        Assert.Equal((1, 1), (result.ExportedCount, result.SkippedCount));
        Assert.Single(Directory.GetFiles(PathOf("batch"), "*_report_1.xlsx"));
    }

    [Fact]
    public async Task Calvorix_export_imports_back_into_a_new_well_and_into_the_same_well()
    {
        var (well, first, _) = await SeedAsync();
        var excel = await Get<IReportExportService>().ExportCalvorixExcelAsync(first, well, PathOf(Get<IReportExportService>().SuggestCalvorixFileName(well, first)));
        var import = Get<IExcelImportService>();
        var reports = Get<IReportRepository>();
        // The file is reopened for each commit. Each preview must offer automatic import. The
        // numbers in confirmed go to ConfirmedReplacements.
        async Task<ExcelCommitResult> CommitAsync(ExcelImportMode mode, params int[] confirmed)
        {
            await using var stream = File.OpenRead(excel.FilePath!);
            var preview = await import.PreviewAsync(stream, Path.GetFileName(excel.FilePath!));
            Assert.True(preview.CanOfferAutomaticImport);
            return await import.CommitAsync(new ExcelImportCommit { Preview = preview, Mode = mode, WellId = well.Id, ConfirmedReplacements = [.. confirmed] });
        }

        // Well mode creates a new well with a different id, holding one report with the same
        // number, remarks and 10.1 mud weight.
        var asWell = await CommitAsync(ExcelImportMode.Well);
        Assert.NotEqual(well.Id, asWell.WellId);
        var copy = await reports.GetAsync(Assert.Single(asWell.ReportIds));
        Assert.Equal((1, first.Remarks, 10.1m), (copy!.ReportNumber, copy.Remarks, copy.Mud!.Samples[0].MudWeightPpg));

        // A merge fills the mapped fields and keeps the rest; a confirmed replacement keeps only what the sheet holds.
        first.HandoverNotes = "Not in the workbook.";
        // HandoverNotes is saved on the stored report, but the workbook doesn't hold it.
        await reports.SaveAsync(first);
        // Reports mode without a confirmation merges into the existing report and keeps
        // HandoverNotes.
        Assert.Equal(first.Id, Assert.Single((await CommitAsync(ExcelImportMode.Reports)).ReportIds));
        var merged = (await reports.GetAsync(first.Id))!;
        Assert.Equal((first.HandoverNotes, first.Remarks), (merged.HandoverNotes, merged.Remarks));
        // With 1 confirmed, the existing report is replaced by the sheet's content alone, so
        // HandoverNotes becomes null. The well still holds two reports.
        Assert.Equal(first.Id, Assert.Single((await CommitAsync(ExcelImportMode.Reports, 1)).ReportIds));
        Assert.Null((await reports.GetAsync(first.Id))!.HandoverNotes);
        Assert.Equal(2, (await reports.ListByWellAsync(well.Id)).Count);

        var calvorix = Get<ICalvorixImportService>();
        // The Calvorix import into the same well merges into report 1.
        var again = await calvorix.ImportAsync(well.Id, excel.FilePath!);
        Assert.True(again.Success && again.WasMerge && again.ReportId == first.Id, again.Error);
        var other = await Get<IWellRepository>().AddAsync(new Well { Name = "Bravo" });
        // Into a different well, the same file creates a new report with the same remarks and mud
        // weight.
        var fresh = await calvorix.ImportAsync(other.Id, excel.FilePath!);
        Assert.True(fresh.Success && !fresh.WasMerge, fresh.Error);
        var imported = (await reports.GetAsync(fresh.ReportId!.Value))!;
        Assert.Equal((first.Remarks, 10.1m), (imported.Remarks, imported.Mud!.Samples[0].MudWeightPpg));
    }

    [Fact]
    public async Task Well_file_imports_as_a_new_well_and_settles_a_name_conflict()
    {
        var (well, first, second) = await SeedAsync();
        var exchange = Get<IWellExchangeService>();
        var wells = Get<IWellRepository>();
        // Both reports go into one well file.
        Assert.True((await exchange.ExportAsync(well, [first, second], PathOf("alpha.MUD2"))).Success);

        // "Alpha-7" already exists, so Rename stores the copy as "Alpha-7 (2)" with both reports.
        var renamed = await exchange.ImportAsync(PathOf("alpha.MUD2"), WellImportConflictAction.Rename);
        Assert.True(renamed.Success, renamed.Error);
        Assert.Equal(("Alpha-7 (2)", 2), (renamed.Well!.Name, await wells.ReportCountAsync(renamed.Well.Id)));
        var reports = await Get<IReportRepository>().ListFullByWellAsync(renamed.Well.Id);
        Assert.Equal(second.Remarks, reports.Single(r => r.ReportNumber == 2).Remarks);

        // Cancel on the name conflict fails.
        Assert.False((await exchange.ImportAsync(PathOf("alpha.MUD2"), WellImportConflictAction.Cancel)).Success);
        // Replace removes the original well (its id no longer resolves) and stores the imported
        // one. The names left are "Alpha-7" and "Alpha-7 (2)".
        var replaced = await exchange.ImportAsync(PathOf("alpha.MUD2"), WellImportConflictAction.Replace);
        Assert.True(replaced.Success, replaced.Error);
        Assert.Null(await wells.GetAsync(well.Id));
        Assert.Equal(["Alpha-7", "Alpha-7 (2)"], (await wells.ListAsync()).Select(w => w.Name).Order());
    }

    [Fact]
    public async Task Offline_ai_draft_names_the_well_and_applies_to_its_field()
    {
        var (well, _, report) = await SeedAsync();
        var ai = Get<IMudAiService>();
        // The handover draft has to name the well, and CloudEnhanced false shows it was made
        // offline.
        var draft = await ai.DraftAsync(MudAiDraftKind.HandoverNotes, well, report);
        Assert.Contains("Alpha-7", draft.Content);
        Assert.False(draft.CloudEnhanced);
        // Applying the draft writes its text into HandoverNotes of the given report object.
        await ai.ApplyDraftToReportAsync(draft.Kind, draft.Content, report);
        Assert.Equal(draft.Content, report.HandoverNotes);
    }
}
