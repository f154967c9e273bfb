using App.Client.Maui.ViewModels;
using App.Core.Data;
using VeldaNex.Core.Services;

namespace VeldaNex.Tests;

/// <summary>Review of the report tabs' chained figures, read from the stored reports as exports read them.</summary>
public sealed partial class ViewModelTests
{
    [Fact]
    public async Task SavingAnEarlierReportCarriesItsFenmeRixFiguresIntoTheLaterOnes()
    {
        var shell = await NewWellAsync("VM FenmeRix Chain Well");
        await host.Run(async () =>
        {
            var fenmeRix = shell.FenmeRixTab;
            var days = new List<ReportListItemVm>();
            foreach (var bbl in new[] { "10", "20" })
            {
                await NextReportAsync(shell);
                days.Add(shell.SelectedReportItem!);
                fenmeRix.AddWasteRowCommand.Execute(null);
                fenmeRix.WasteRows[0].Volume = bbl;
                Assert.True(await SaveAsync(shell));
            }

            // Report 1 is corrected after report 2 was saved; report 2 is not opened again.
            await ReopenAsync(shell, days[0]);
            fenmeRix.WasteRows[0].Volume = "50";
            Assert.True(await SaveAsync(shell));
            var second = (await Get<IReportRepository>().GetAsync(days[1].Id))!;
            Assert.Equal(70m, FenmeRixEngine.Compute(second).WasteToDateBbl);
            await ReopenLastAsync(shell);
        });
    }
}
