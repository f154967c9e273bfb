using App.Client.Maui.ViewModels;
using App.Core.Data;
using Microsoft.Maui.Controls;

namespace VeldaNex.Tests;

/// <summary>Review of the shell's quitting: what the next start finds.</summary>
public sealed partial class ViewModelTests
{
    [Fact]
    public async Task QuittingAfterTheEditsAreStoredLeavesNoRecoveryForTheNextStart()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            Answers.Enqueue("Review Quit Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            var id = shell.SelectedReportItem!.Id;
            // A whole number: the database gives it back as 9100.0.
            shell.WellTab.Md = "9100";

            typeof(App.Client.Maui.App).GetMethod("OnWindowDestroying", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
                .Invoke(null, [Application.Current!.Windows[0], EventArgs.Empty]);
            var stored = await Get<IReportRepository>().GetAsync(id);
            Assert.Equal(9100m, stored!.MeasuredDepthFt);
            // What the next start checks before it asks "Recover unsaved work?".
            var draft = Get<IReportDraftService>().TryLoadDraft();
            Assert.False(draft is not null && ReportDraftRecovery.ShouldOfferRecovery(draft, await Get<IReportRepository>().GetAsync(draft.ReportId)));
        });
    }
}
