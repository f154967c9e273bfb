using App.Client.Maui.Controls;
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
}
