using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Tests;

/// <summary>The report tabs compute what their rows name, saved and re-opened through the shell.</summary>
public sealed partial class ViewModelTests
{
    /// <summary>A new well named for the test, selected in the shell.</summary>
    async Task<MainShellViewModel> NewWellAsync(string well)
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            Answers.Enqueue(well);
            await shell.CreateNewWellCommand.ExecuteAsync(null);
        });
        return shell;
    }

    static async Task NextReportAsync(MainShellViewModel shell)
    {
        await shell.NewReportCommand.ExecuteAsync(null);
        for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
    }

    static async Task ReopenAsync(MainShellViewModel shell, ReportListItemVm item) =>
        await shell.SelectReportCommand.ExecuteAsync(shell.ReportItems.First(r => r.Id == item.Id));

    /// <summary>Leaves the well's last report open, as the tests that go on from the open report expect.</summary>
    static async Task ReopenLastAsync(MainShellViewModel shell) =>
        await ReopenAsync(shell, shell.ReportItems.MaxBy(r => r.ReportNumber)!);

    [Fact]
    public async Task MudTabCalculatesItsRowsAndKeepsItsSpecifications()
    {
        var shell = await NewWellAsync("VM Mud Calc Well");
        await host.Run(async () =>
        {
            await NextReportAsync(shell);
            var first = shell.SelectedReportItem!;
            MudPropertyRowVm Row(string key) => shell.MudTab.PropertyRows.First(r => r.Key == key);
            shell.MudTab.MudSystemType = "Water-based";
            shell.MudTab.WeightedMud = true;
            Row("mudWeight").S0 = "12";
            Row("chloride").S0 = "20000";
            Row("solidsSg").S0 = "3.2";
            Row("mbtLbBbl").S0 = "30";
            shell.MudTab.SpecRows.First(r => r.Key == "funnelViscosity").Value = "45";
            shell.MudTab.SpecRows.First(r => r.Key == "pour").Value = "20";
            Assert.True(await SaveAsync(shell));
            await NextReportAsync(shell);
            await ReopenAsync(shell, first);

            // Water-based, weighted: brine 20,000 mg/L NaCl ≈ 8.52 ppg;
            // 100·12 = 100·8.52 + Vs·(3.2·8.345 − 8.52) gives Vs ≈ 19.1 %, 37.5 % of it HGS;
            // bentonite from MBT 30 and the LGS with CEC 65/15.
            decimal Value(string key) => decimal.Parse(Row(key).S0, System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(8.52m, Value("calculatedBrineDensity"));
            Assert.InRange(Value("calculatedSolidsDryPct"), 19.0m, 19.3m);
            Assert.Equal(100m - Value("calculatedSolidsDryPct"), Value("calculatedWaterPhase"));
            Assert.InRange(Value("calculatedHgsPct"), 7.1m, 7.3m);
            Assert.InRange(Value("calculatedBentoniteLbBbl"), 5m, 8m);
            Assert.True(Value("calculatedDrillSolidsBentoniteRatio") > 0m);
            Assert.Equal("45", shell.MudTab.SpecRows.First(r => r.Key == "funnelViscosity").Value);
            Assert.Equal("20", shell.MudTab.SpecRows.First(r => r.Key == "pour").Value);

            var saved = (await Get<IReportRepository>().GetAsync(first.Id))!;
            Assert.DoesNotContain(ReportReadinessService.Evaluate(saved, new Well { Name = "W" }),
                c => c.Message.StartsWith("Mud weight"));
            await ReopenLastAsync(shell);
        });
    }

    [Fact]
    public async Task VolumeTabStartsFromTheChainAndAppliesItsCalculations()
    {
        var shell = await NewWellAsync("VM Volume Chain Well");
        await host.Run(async () =>
        {
            // The well's starting mud volume, through Well edit → inventory.
            var edit = Get<WellEditViewModel>();
            var wellId = Get<ActiveReportSession>().Well!.Id;
            await edit.LoadFromOverlayAsync(new Dictionary<string, object> { ["wellId"] = wellId });
            edit.StartingMudVolText = "500";
            var sacked = edit.InventoryProducts.First(p => p.Unit == "100 lb sack");
            sacked.Display = true;
            sacked.VolumeAddition = true;
            await edit.SaveCommand.ExecuteAsync(null);
            await NextReportAsync(shell);
            var first = shell.SelectedReportItem!;
            var volume = shell.VolumeTab;
            Assert.Equal("500", volume.StartVol);

            volume.ActivePitRows[0].Volume = "400";
            // Product addition: 40 sacks of "100 lb sack" at SG 4.2.
            await ((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)volume.AdditionRows[3].RowActionCommand!).ExecuteAsync(null);
            var dialog = (ProductAdditionViewModel)Get<IShellOverlayService>().BodyContent!.BindingContext;
            var sack = dialog.Rows.First(r => r.Unit.Contains("100 lb sack"));
            sack.SgText = "4.2";
            sack.UsedText = "40";
            await dialog.AcceptCommand.ExecuteAsync(null);
            Assert.InRange(decimal.Parse(volume.AdditionRows[3].Value), 2m, 3m);
            // Cuttings gain over 100 ft, 0 % bypass, 100 % efficiency.
            foreach (var answer in new[] { "100", "0", "100", "Apply" }) Answers.Enqueue(answer);
            await ((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)volume.AdditionRows[6].RowActionCommand!).ExecuteAsync(null);
            Assert.True(decimal.Parse(volume.AdditionRows[6].Value) > 0m);
            foreach (var answer in new[] { "50", "Apply" }) Answers.Enqueue(answer);
            await volume.CalcCuttingsRetentionCommand.ExecuteAsync(null);
            Assert.True(decimal.Parse(volume.LossRows[2].Value) > 0m);
            Assert.True(await SaveAsync(shell));
            var end = volume.EndVol;

            await NextReportAsync(shell);
            Assert.Equal(end, volume.StartVol);
            await ReopenAsync(shell, first);
            Assert.Equal("500", volume.StartVol);
            Assert.True(decimal.Parse(volume.AdditionRows[6].Value) > 0m);
            await ReopenLastAsync(shell);
        });
    }

    [Fact]
    public async Task CarryOverRollsEquipmentHoursAndToDateFigures()
    {
        var shell = await NewWellAsync("VM Carry Day Well");
        await host.Run(async () =>
        {
            await NextReportAsync(shell);
            var first = shell.SelectedReportItem!;
            shell.PumpTab.SolidsRows[0].Hours = "20";
            shell.VolumeTab.AdditionRows[0].Value = "80";
            shell.InventoryTab.ServiceRows[0].Price = "100";
            shell.InventoryTab.ServiceRows[0].Usage = "2";
            var fenmeRix = shell.FenmeRixTab;
            fenmeRix.AddWasteRowCommand.Execute(null);
            fenmeRix.WasteRows[0].Volume = "50";
            fenmeRix.WasteRows[0].Density = "9.5";
            fenmeRix.RecalculateCommand.Execute(null);
            Assert.Equal("9.05", fenmeRix.WasteRows[0].Weight);
            Assert.True(await SaveAsync(shell));

            await NextReportAsync(shell);
            var second = shell.SelectedReportItem!;
            Answers.Enqueue("Continue");
            await shell.CarryOverCommand.ExecuteAsync(null);
            shell.PumpTab.SolidsRows[0].Hours = "22";
            shell.VolumeTab.AdditionRows[0].Value = "30";
            fenmeRix.WasteRows[0].Volume = "20";
            fenmeRix.WasteRows[0].Weight = "";
            Assert.True(await SaveAsync(shell));
            await ReopenAsync(shell, first);
            await ReopenAsync(shell, second);

            Assert.Equal("42", shell.PumpTab.SolidsRows[0].CumulativeHours);
            var built = fenmeRix.Summary[3];
            var waste = fenmeRix.Summary[7];
            Assert.Equal(("30", "110"), (built.Today, built.ToDate));
            Assert.Equal(("20", "70"), (waste.Today, waste.ToDate));
            // A third report, made new and saved: its saved cost carries on from the second one's total.
            await NextReportAsync(shell);
            var reports = Get<IReportRepository>();
            var day2 = (await reports.GetAsync(second.Id))!.Inventory!.Totals;
            Assert.Equal(200m, day2.CumulativeTotal);
            Assert.Equal(200m, (await reports.GetAsync(shell.SelectedReportItem!.Id))!.Inventory!.Totals.PreviousTotal);
        });
    }
}
