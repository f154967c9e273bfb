/*
 * Drives the Inventory and Survey tabs of an owned report through their rendered controls and
 * commands, then checks the view-model, the saved report and the files on disk. Each test opens
 * its own report by well name with OwnReportAsync and does its work inside host.Run. Values put on
 * Answers before a command runs answer the prompt that command raises, in order. The binding-error
 * check after host.Run shows that the rendered views bound cleanly.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views.Tabs;
using App.Core.Data;
using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Survey;

namespace VeldaNex.Tests;

/// <summary>The Inventory tab's service and engineering lists and the Survey toolbar's CSV and TVD buttons, through the shown controls.</summary>
public sealed partial class ViewModelTests
{
    [Fact]
    public async Task InventoryTabTakesServiceAndEngineeringUsageAndKeepsTheirCosts()
    {
        var (shell, page) = await OwnReportAsync("Input Inventory Service Well");
        await host.Run(async () =>
        {
            var vm = shell.InventoryTab;
            var tab = Tab<InventoryTabView>(page);
            // RowOf finds the realized Grid for the first row of each list, so the entries edited
            // below are the ones bound to vm.ServiceRows[0] and vm.EngineeringRows[0].
            var service = (Grid)RowOf(tab, vm.ServiceRows, vm.ServiceRows[0]);
            var engineering = (Grid)RowOf(tab, vm.EngineeringRows, vm.EngineeringRows[0]);
            // Price, adjusted and usage are the row's entries; name, unit and cost its labels.
            var (s, e) = (service.Children.OfType<Entry>().ToList(), engineering.Children.OfType<Entry>().ToList());
            // With the adjusted field left blank, cost is price × usage: 100 × 2 = 200 for the
            // service row and 500 × 1 = 500 for the engineering row. The last label of each row
            // shows that cost.
            Assert.Equal(3, s.Count);
            (s[0].Text, s[1].Text, s[2].Text) = ("100", "", "2");
            (e[0].Text, e[1].Text, e[2].Text) = ("500", "", "1");
            Assert.Equal(vm.ServiceRows[0].Name, service.Children.OfType<Label>().First().Text);
            Assert.Equal("200", service.Children.OfType<Label>().Last().Text);
            Assert.Equal("500", engineering.Children.OfType<Label>().Last().Text);
            // The summary label is found by matching vm.CostSummary's text. It must then contain
            // both costs as formatted by ReportDisplaySettings.Current.Money.
            var summary = Under(tab).OfType<Label>().Single(l => l.Text == vm.CostSummary).Text;
            Assert.Contains(ReportDisplaySettings.Current.Money("200"), summary);
            Assert.Contains(ReportDisplaySettings.Current.Money("500"), summary);

            // Reading the report back from IReportRepository after saving proves that usage and
            // cost reached the stored inventory, not only the view.
            Assert.True(await SaveAsync(shell));
            var saved = (await Get<IReportRepository>().GetAsync(Get<ActiveReportSession>().Report!.Id))!.Inventory!;
            Assert.Equal((2m, 200m), (saved.Services[0].Usage, saved.Services[0].Cost));
            Assert.Equal((1m, 500m), (saved.Engineering[0].Usage, saved.Engineering[0].Cost));
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task InventoryReceiptGoesToThePickedRowWhenTwoRowsShareNameAndUnit()
    {
        var (shell, _) = await OwnReportAsync("Input Inventory Receipt Well");
        await host.Run(async () =>
        {
            var (vm, session) = (shell.InventoryTab, Get<ActiveReportSession>());
            // Display is set so the product is loaded, then cleared and the tab reloaded at the
            // end, which returns the well's template to how it was.
            var product = session.Well!.InventoryTemplate.Products[0];
            product.Display = true;
            vm.Load(session.Report!, session.Well);
            // Two rows of that product without an ID, as older reports hold them.
            vm.RefreshFromInventory(new() { Products = [new() { Product = product.Product, Unit = product.Unit }, new() { Product = product.Product, Unit = product.Unit }] });
            var overlay = Get<IShellOverlayService>();
            // The queued "5" answers the quantity prompt. Because two rows match, the command then
            // shows a picker, and the loop polls every 25 ms, for up to about 5 s, until the
            // overlay holds an OptionPickerViewModel with both options.
            Answers.Enqueue("5");
            var receive = vm.ReceiveChemicalsCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && overlay.BodyContent?.BindingContext is not OptionPickerViewModel { Options.Count: 2 }; i++) await Task.Delay(25);
            var picker = (OptionPickerViewModel)overlay.BodyContent!.BindingContext;
            // Picking the second option must put the 5 on that row only. The first row's received
            // value stays empty and parses to null.
            await picker.PickCommand.ExecuteAsync(picker.Options[1]);
            await receive;
            Assert.Equal(new decimal?[] { null, 5m }, vm.ProductRows.Select(r => DecimalText.Parse(r.Received)));
            product.Display = false;
            vm.Load(session.Report!, session.Well);
        });
    }

    [Fact]
    public async Task SurveyToolbarImportsCsvRecalculatesTvdAndExportsCsv()
    {
        var (shell, page) = await OwnReportAsync("Input Survey Csv Well");
        var dir = Directory.CreateTempSubdirectory("survey-csv-").FullName;
        await host.Run(async () =>
        {
            var vm = shell.SurveyTab;
            var tab = Tab<SurveyTabView>(page);
            // TVD is blank below the first station, and import must leave those cells empty until
            // TVD is recalculated.
            File.WriteAllText(Path.Combine(dir, "in.csv"), "MD,Inc,Azi,TVD\n0,0,0,0\n1000,10,45,\n2000,20,45,\n");
            Answers.Enqueue(Path.Combine(dir, "in.csv"));
            Click(ById<Button>(tab, "SurveyImportCsvButton"));
            await vm.ImportCsvCommand.ExecutionTask!;
            Assert.Equal(["0", "1000", "2000"], vm.Rows.Select(r => r.Md));
            Assert.Equal("", vm.Rows[1].Tvd);

            // Vertical hole would give 1000 and averaging cosines alone 500 × (1 + cos 10°) ≈
            // 992.4, so the range 994.9–995 expects the curvature ratio factor for a 10° dogleg (≈
            // 1.0025), giving ≈ 994.93.
            Click(ById<Button>(tab, "SurveyRecalcTvdButton"));
            Assert.InRange(DecimalText.Parse(vm.Rows[1].Tvd)!.Value, 994.9m, 995m);
            Assert.True(DecimalText.Parse(vm.Rows[2].Tvd) > 1900m);

            // The export answer has no extension and the file is read back as out.csv, so export
            // adds .csv. Parsing that file with SurveyCsvImporter must give the same TVDs as the
            // rows.
            Answers.Enqueue(Path.Combine(dir, "out"));
            Click(ById<Button>(tab, "SurveyExportCsvButton"));
            await vm.ExportCsvCommand.ExecutionTask!;
            var back = SurveyCsvImporter.Parse(File.ReadAllText(Path.Combine(dir, "out.csv")));
            Assert.Equal(vm.Rows.Select(r => DecimalText.Parse(r.Tvd)), back.Select(s => s.TvdFt));
        });
        Assert.Empty(host.BindingErrors);
    }
}
