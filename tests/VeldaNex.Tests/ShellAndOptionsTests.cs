using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Core.Data;
using App.Core.Settings;
using App.Core.Sync;
using Microsoft.Maui.Controls;
using VeldaNex.Core.Engineering;

namespace VeldaNex.Tests;

/// <summary>Options, cloud sync and the shell's report commands, through the view models the client shows.</summary>
public sealed partial class ViewModelTests
{
    /// <summary>Turns cloud sync on or off through the Options dialog, as the user does.</summary>
    async Task SetCloudSyncAsync(MainShellViewModel shell, bool on)
    {
        await shell.OpenSettingsCommand.ExecuteAsync(null);
        var options = (SettingsViewModel)Get<IShellOverlayService>().BodyContent!.BindingContext;
        options.EnableCloudSync = on;
        await options.OkCommand.ExecuteAsync(null);
    }

    [Fact]
    public async Task OptionsStoreNothingARefusedValueAndSwitchTheUnits()
    {
        await ShellAsync();
        await host.Run(() =>
        {
            var store = Get<IAppSettingsStore>();
            var before = store.Load();
            var vm = Get<SettingsViewModel>();
            vm.DecimalPlacesText = "13";
            Assert.False(vm.Save());
            Assert.Contains("DecimalPlaces", vm.StatusMessage);
            vm.DecimalPlacesText = before.DecimalPlaces.ToString();
            vm.CurrencySymbol = "";
            Assert.False(vm.Save());
            Assert.Equal((before.DecimalPlaces, before.CurrencySymbol), (store.Load().DecimalPlaces, store.Load().CurrencySymbol));

            // Metric, then back to field units: the rows come from the shipped unit table.
            var metric = Get<SettingsViewModel>();
            Assert.Contains(metric.UnitRows, r => r.Name == "Mud weight");
            metric.MeasurementSi = true;
            Assert.True(metric.Save());
            Assert.Equal(("m", "kg/m³"), (DisplayUnits.Current.Unit("Length"), DisplayUnits.Current.Unit("Mud weight")));
            var field = Get<SettingsViewModel>();
            field.MeasurementUs = true;
            Assert.True(field.Save());
            Assert.Equal("ft", DisplayUnits.Current.Unit("Length"));
            return Task.CompletedTask;
        });
    }

    [Fact]
    public async Task CloudSyncStaysLocalWhileOffAndAnUnreachableServerShowsOffline()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            // Off (as the client starts): a cycle reaches no server.
            Assert.False(Get<IAppSettingsStore>().Load().EnableCloudSync);
            Assert.Equal(new SyncCycleResult(0, 0, 0, 0), await Get<ISyncService>().RunSyncCycleAsync());

            try
            {
                // On, with nothing listening at the configured server: the status says offline.
                await SetCloudSyncAsync(shell, true);
                await shell.SyncNowCommand.ExecuteAsync(null);
                for (var i = 0; i < 200 && !shell.SyncStatus.StartsWith("Offline"); i++) await Task.Delay(25);
                Assert.StartsWith("Offline", shell.SyncStatus);
            }
            finally
            {
                await SetCloudSyncAsync(shell, false);
            }
        });
    }

    [Fact]
    public async Task PreviousAndNextFollowTheListAndALockedReportIsNotDeleted()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            Answers.Enqueue("Shell Nav Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            var (first, second) = (shell.ReportItems[0], shell.ReportItems[1]);
            Assert.Equal(second.Id, shell.SelectedReportItem!.Id);

            // Each step opens its report a few main-loop turns later (saving is refused until then).
            var session = Get<ActiveReportSession>();
            async Task OpenedAsync(Guid id)
            {
                for (var i = 0; i < 200 && session.Report?.Id != id; i++) await Task.Delay(25);
                for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
                Assert.Equal(id, shell.SelectedReportItem!.Id);
            }
            shell.GoToPreviousReportCommand.Execute(null);
            await OpenedAsync(first.Id);
            shell.GoToNextReportCommand.Execute(null);
            await OpenedAsync(second.Id);

            await shell.ToggleLockCommand.ExecuteAsync(null);
            var row = shell.ReportItems.First(r => r.Id == second.Id);
            Assert.True(row.IsLocked);
            // The list's Delete: its dialog's first button (the locked notice's OK; a delete confirmation's Delete).
            var overlay = Get<IShellOverlayService>();
            var delete = shell.DeleteReportCommand.ExecuteAsync(row);
            for (var i = 0; i < 200 && overlay.BodyContent?.BindingContext is not UnsavedChangesViewModel; i++) await Task.Delay(25);
            var dialog = (UnsavedChangesViewModel)overlay.BodyContent!.BindingContext;
            Assert.Equal("Locked report", dialog.Title);
            await dialog.SaveCommand.ExecuteAsync(null);
            await delete;
            Assert.NotNull(await Get<IReportRepository>().GetAsync(second.Id));
            await shell.ToggleLockCommand.ExecuteAsync(null);
            Assert.False(shell.ReportItems.First(r => r.Id == second.Id).IsLocked);
        });
    }

    [Fact]
    public async Task QuittingSavesTheOpenReportsEdits()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            Answers.Enqueue("Shell Quit Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            var id = shell.SelectedReportItem!.Id;
            shell.RemarksTab.Remarks = "Typed just before quitting.";

            // What the window's closing runs (App.OnWindowDestroying), on the main thread as the platform raises it.
            typeof(App.Client.Maui.App).GetMethod("OnWindowDestroying", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
                .Invoke(null, [Application.Current!.Windows[0], EventArgs.Empty]);
            Assert.Equal("Typed just before quitting.", (await Get<IReportRepository>().GetAsync(id))!.Remarks);
        });
    }
}
