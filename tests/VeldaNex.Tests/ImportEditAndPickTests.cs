/*
 * Drives the application services and view models end to end. The Calvorix tests export a seeded
 * report, edit one usage cell with ClosedXML and import the file into the same well. They then
 * list exactly which stored fields changed, each as path, old value and new value. The view-model
 * tests queue the file the picker should return and run an Output Hub import command on the UI
 * host. They check the status text and the stored result, and leave the shell with its report
 * saved for the next test.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Services;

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
        // Only Used and Cost change. Cost moves from 8 × 25 = 200 to 25 × 25 = 625, while the
        // price and prior usage stay as stored. Order makes the comparison independent of the
        // order Differences returns.
        Assert.Equal([".Inventory.Products[0].Cost: 200 -> 625", ".Inventory.Products[0].Used: 8 -> 25"],
            Differences(report, (await Get<IReportRepository>().GetAsync(report.Id))!).Order());
    }

    [Fact]
    public async Task Calvorix_reimport_keeps_a_package_row_a_package()
    {
        var (well, report) = await SeedAsync();
        var reports = Get<IReportRepository>();
        report.Inventory!.Packages.Add(new() { Product = "Spud kit", Unit = "ea", Price = 40m, Initial = 10m, Used = 2m, Cumulative = 4m });
        // Cost is recalculated before saving, so the stored package cost, 2 × 40 = 80, agrees with
        // its usage and price.
        InventoryCostEngine.Recalculate(report.Inventory, 0m);
        await reports.SaveAsync(report);
        report = (await reports.GetAsync(report.Id))!;
        var export = Get<IReportExportService>();
        var file = await export.ExportCalvorixExcelAsync(report, well, Path.Combine(dir, export.SuggestCalvorixFileName(well, report)));
        var import = Get<ICalvorixImportService>();
        Assert.True((await import.ImportAsync(well.Id, file.FilePath!)).Success);
        // An unedited export and import must change nothing, which also shows the package row came
        // back as a package.
        Assert.Empty(Differences(report, (await reports.GetAsync(report.Id))!));
        using (var wb = new XLWorkbook(file.FilePath!))
        {
            // The package is written after Barite (row 30).
            CalvorixWorkbookSheets.FindReport(wb).Cell("AY31").Value = 3;
            wb.Save();
        }
        Assert.True((await import.ImportAsync(well.Id, file.FilePath!)).Success);
        // Raising Used to 3 recomputes the cost to 3 × 40 = 120.
        Assert.Equal([".Inventory.Packages[0].Cost: 80 -> 120", ".Inventory.Packages[0].Used: 2 -> 3"],
            Differences(report, (await reports.GetAsync(report.Id))!).Order());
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
        // Only the tubular file of the package is picked, and its drill-string row must still
        // reach the imported report.
        var tubular = files.Single(f => Path.GetFileName(f).StartsWith("GarniturePuits", StringComparison.Ordinal));
        await host.Run(async () =>
        {
            // Leaving the report another test left open must not stop at the unsaved-changes question.
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            var vm = Get<OutputHubViewModel>();
            // The queued path answers the file pick the command makes.
            Answers.Enqueue(tubular);
            await vm.ImportWitsmlCommand.ExecuteAsync(null);
            Assert.StartsWith("Imported \"Package Pick Well\"", vm.StatusText);
            // The shell lists the imported well's report; opened, it is left as the next test expects.
            await shell.SelectReportCommand.ExecuteAsync(shell.ReportItems.Single());
            // Retries the save up to 200 times, 25 ms apart, about five seconds in all, until it
            // succeeds.
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
        });
        var well = (await Get<IWellRepository>().ListAsync()).Single(w => w.Name == "Package Pick Well");
        var report = (await Get<IReportRepository>().ListFullByWellAsync(well.Id)).Single();
        Assert.Contains(report.WellSheet!.DrillString, r => r.Description == "Drill pipe" && r.LengthFt == 7200m);
    }

    [Fact]
    public async Task OutputHubCalvorixImportKeepsTheTaxRateWhileTheTotalsShowTheExportedOnes()
    {
        var (shell, _) = await OwnReportAsync("Calvorix Tax Well");
        var (wells, reports, export) = (Get<IWellRepository>(), Get<IReportRepository>(), Get<IReportExportService>());
        var session = Get<ActiveReportSession>();
        var well = (await wells.GetAsync(session.Well!.Id))!;
        // Barite is taxable, the Invoicing service is not: subtotal 400, tax 8.25 at 8.25 %.
        well.InventoryTemplate = new WellInventoryData
        {
            TaxRatePercent = 8.25m, Packages = [], Engineering = [],
            Products = [new() { Id = 1, Product = "Barite", Unit = "sx", Price = 12.5m, Display = true, Tax = true }],
            Services = [new() { Name = "Invoicing", Unit = "hr", Price = 150m }]
        };
        await wells.SaveAsync(well);
        var report = (await reports.GetAsync(session.Report!.Id))!;
        // The report inventory starts from the template, with one product and one service at the
        // template prices.
        report.Inventory = well.InventoryTemplate.ToReportInventory();
        (report.Inventory.Products[0].Used, report.Inventory.Services[0].Usage) = (8m, 2m);
        InventoryCostEngine.Recalculate(report.Inventory, 0m);
        await reports.SaveAsync(report);
        var dir = Directory.CreateTempSubdirectory("vm-calvorix-tax-").FullName;

        // Each call exports the report as currently stored, optionally writes a new Barite usage
        // into AY30, and imports the file through the view model. Every step therefore starts from
        // the previous result, and a null usage re-imports the export unchanged.
        async Task<InventoryReportData> ImportAsync(decimal? used)
        {
            var stored = (await reports.GetAsync(report.Id))!;
            var file = await export.ExportCalvorixExcelAsync(stored, well, Path.Combine(dir, $"{used}.xlsx"));
            Assert.True(file.Success, file.Error);
            if (used is not null)
                using (var wb = new XLWorkbook(file.FilePath!))
                {
                    CalvorixWorkbookSheets.FindReport(wb).Cell("AY30").Value = used.Value;
                    wb.Save();
                }
            await host.Run(async () =>
            {
                var vm = Get<OutputHubViewModel>();
                Answers.Enqueue(file.FilePath!);
                await vm.ImportCalvorixCommand.ExecuteAsync(null);
                Assert.Equal("CALVORIX data merged into existing report.", vm.StatusText);
            });
            return (await reports.GetAsync(report.Id))!.Inventory!;
        }

        var edited = await ImportAsync(25m);
        // The cost is 25 × 12.5 = 312.5. Tax is 8.25 % of the taxable 312.5, which is 25.78125,
        // stored as 25.78.
        Assert.Equal((25m, 312.5m), (edited.Products[0].Used, edited.Products[0].Cost));
        Assert.Equal((8.25m, 25.78m), (edited.Totals.TaxRatePercent, edited.Totals.Tax));
        var again = await ImportAsync(null);
        // The unchanged re-import keeps those figures. The service costs 2 × 150 = 300, and the
        // subtotal is 312.5 + 300 = 612.5.
        Assert.Equal((25m, 312.5m, 300m), (again.Products[0].Used, again.Products[0].Cost, again.Services[0].Cost));
        Assert.Equal((8.25m, 25.78m, 612.5m), (again.Totals.TaxRatePercent, again.Totals.Tax, again.Totals.Subtotal));
        // A rate set in the Well Inventory editor after the report was saved is the one the export shows.
        well.InventoryTemplate.TaxRatePercent = 6m;
        await wells.SaveAsync(well);
        var later = await ImportAsync(30m);
        // The cost is 30 × 12.5 = 375, taxed at the new 6 % to give 22.5.
        Assert.Equal((375m, 6m, 22.5m), (later.Products[0].Cost, later.Totals.TaxRatePercent, later.Totals.Tax));
        // Saves the open report so the shell is left with no unsaved changes.
        await host.Run(async () => { if (shell.HasReportSelected) Assert.True(await SaveAsync(shell)); });
    }
}
