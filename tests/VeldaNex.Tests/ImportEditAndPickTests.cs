using App.Client.Maui.ViewModels;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;

namespace VeldaNex.Tests;

public sealed partial class ImportRoundTripTests
{
    [Fact]
    public async Task Calvorix_reimport_of_an_edited_usage_keeps_the_price_and_prior_usage()
    {
        var (well, report) = await SeedAsync();
        var export = Get<IReportExportService>();
        var file = await export.ExportCalvorixExcelAsync(report, well, Path.Combine(dir, export.SuggestCalvorixFileName(well, report)));
        Assert.True(file.Success, file.Error);
        using (var wb = new XLWorkbook(file.FilePath!))
        {
            // Barite, the first inventory row: used 8 of price 25 after a prior 30.
            CalvorixWorkbookSheets.FindReport(wb).Cell("AY30").Value = 25;
            wb.Save();
        }
        Assert.True((await Get<ICalvorixImportService>().ImportAsync(well.Id, file.FilePath!)).Success);
        Assert.Equal([".Inventory.Products[0].Cost: 200 -> 625", ".Inventory.Products[0].Used: 8 -> 25"],
            Differences(report, (await Get<IReportRepository>().GetAsync(report.Id))!).Order());
    }
}

public sealed partial class ViewModelTests
{
    [Fact]
    public async Task OutputHubImportsTheOwnWitsmlPackageFileItPicks()
    {
        var shell = await ShellAsync();
        var dir = Directory.CreateTempSubdirectory("vm-witsml-").FullName;
        var sheet = new WellReportData();
        sheet.DrillString.Add(new() { Description = "Drill pipe", OdIn = 5m, IdIn = 4.276m, LengthFt = 7200m });
        var files = WitsmlExportService.ExportWellPackage(new Well { Name = "Package Pick Well", Rig = "Rig 8" },
            new DailyReport { ReportNumber = 1, ReportDate = new DateOnly(2026, 3, 1), WellSheet = sheet }, dir);
        var tubular = files.Single(f => Path.GetFileName(f).StartsWith("GarniturePuits", StringComparison.Ordinal));
        await host.Run(async () =>
        {
            var vm = Get<OutputHubViewModel>();
            Answers.Enqueue(tubular);
            await vm.ImportWitsmlCommand.ExecuteAsync(null);
            Assert.StartsWith("Imported \"Package Pick Well\"", vm.StatusText);
            // The shell lists the imported well's report; opened, it is left as the next test expects.
            await shell.SelectReportCommand.ExecuteAsync(shell.ReportItems.Single());
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
        });
        var well = (await Get<IWellRepository>().ListAsync()).Single(w => w.Name == "Package Pick Well");
        var report = (await Get<IReportRepository>().ListFullByWellAsync(well.Id)).Single();
        Assert.Contains(report.WellSheet!.DrillString, r => r.Description == "Drill pipe" && r.LengthFt == 7200m);
    }
}
