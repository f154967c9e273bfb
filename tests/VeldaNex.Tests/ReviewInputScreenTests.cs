using App.Client.Maui.Controls;
using App.Client.Maui.Converters;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using App.Client.Maui.Views.Tabs;

namespace VeldaNex.Tests;

/// <summary>Review of the input screens: what the first commit's builders do that the written layouts must keep.</summary>
public sealed partial class ViewModelTests
{
    [Fact]
    public async Task PumpMatrixTakesNoTypingOnALockedReport()
    {
        var (shell, page) = await OwnReportAsync("Review Pump Lock Well");
        await host.Run(async () =>
        {
            var spm = shell.PumpTab.PumpMatrixRows.Single(r => r.RowKey == "StrokePerMin");
            var cells = Under(Tab<PumpTabView>(page)).OfType<UnitEntry>().Where(e => e.BindingContext == spm).ToList();
            Assert.All(cells, c => Assert.True(c.IsEnabled));
            await shell.ToggleLockCommand.ExecuteAsync(null);
            try
            {
                Assert.All(cells, c => Assert.False(c.IsEnabled));
            }
            finally
            {
                await shell.ToggleLockCommand.ExecuteAsync(null);
            }
            Assert.All(cells, c => Assert.True(c.IsEnabled));
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task ShellSyncControlShowsWithCloudSyncAndItsButtonRunsASync()
    {
        var (shell, page) = await OwnReportAsync("Review Sync Well");
        await host.Run(async () =>
        {
            var sync = (Button)page.FindByName("BtnSync");
            var dot = ((Layout)sync.Parent).Children.OfType<BoxView>().Single();
            try
            {
                await SetCloudSyncAsync(shell, true);
                Assert.True(((VisualElement)sync.Parent).IsVisible);
                Assert.Equal(shell.BtnSyncLabel, sync.Text);
                Click(sync);
                // Nothing listens at the configured server: the status says offline and the dot turns to offline.
                for (var i = 0; i < 200 && !shell.SyncStatus.StartsWith("Offline"); i++) await Task.Delay(25);
                Assert.StartsWith("Offline", shell.SyncStatus);
                Assert.Equal(new BoolToSyncDotColorConverter().Convert(false, typeof(Color), null, System.Globalization.CultureInfo.InvariantCulture), dot.Color);
            }
            finally
            {
                await SetCloudSyncAsync(shell, false);
            }
            Assert.False(((VisualElement)sync.Parent).IsVisible);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task FenmeRixCompletionSectionTakesDisplacementRowsAndShowsItsTotals()
    {
        var (shell, page) = await OwnReportAsync("Review FenmeRix Completion Well");
        await host.Run(async () =>
        {
            var vm = shell.FenmeRixTab;
            var tab = Tab<FenmeRixTabView>(page);
            Click(ButtonFor(tab, vm.AddDisplacementRowCommand));
            var row = Assert.Single(vm.DisplacementRows);
            var cells = Under(RowOf(tab, vm.DisplacementRows, row)).OfType<Entry>().ToList();
            cells[1].Text = "120";
            Assert.Equal("120", row.Pumped);
            vm.RecalculateCommand.Execute(null);
            for (var i = 0; i < 200 && !vm.CompletionTotals.Contains("120"); i++) await Task.Delay(25);
            Assert.Contains(Under(tab).OfType<Label>(), l => l.Text == vm.CompletionTotals && l.IsVisible && l.Text.Contains("120"));
        });
        Assert.Empty(host.BindingErrors);
    }
}
