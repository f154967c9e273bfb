/*
 * Handles sync notifications and navigation commands for the main shell. The two sync handlers
 * reload state only when an event concerns the loaded well, or when editing is locked and changes
 * were applied. Most commands call PushSessionContext before pushing an overlay page through
 * shellOverlayService. Quick report creation runs in order: sync, confirm leaving, create,
 * reinitialize the shell, then switch to the new report's item.
 */
using App.Bootstrap;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Linq;
using App.Core.Sync;
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Resources;
using Tasks = System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>Reloads everything when sync reports changes for the current well.</summary>
    private async Tasks.Task OnRemoteReportsChangedAsync(RemoteReportsChangedEventArgs args)
    {
        // Events for another well, or any event while no well is loaded, are ignored without
        // reloading.
        if (currentWell is null || args.WellId != currentWell.Id)
            return;

        await ReloadAllAsync();

        // The status line is rewritten only when cloud sync is enabled in the stored settings,
        // using the event's cycle with 0 and true.
        if (settingsStore.Load().EnableCloudSync)
            SyncStatus = DescribeSyncCycle(args.Cycle, 0, true);
    }

    /// <summary>Reloads the well list after sync applied changes and keeps the selected well.</summary>
    private async Tasks.Task OnRemoteWellsChangedAsync(RemoteWellsChangedEventArgs args)
    {
        // Returns unless editing is locked and at least one change was applied, so a zero or
        // negative count triggers no reload.
        if (!isEditingLocked || args.AppliedCount <= 0)
            return;

        // The id is captured before LoadWorkspaceAsync rebuilds Wells, and the selection is found
        // again by id; if that well is gone, FirstOrDefault returns null and the selection is
        // cleared.
        var selectedWellId = SelectedWellItem?.Id;
        await LoadWorkspaceAsync();

        if (selectedWellId.HasValue)
            SelectedWellItem = Wells.FirstOrDefault(w => w.Id == selectedWellId);
    }

    /// <summary>Opens the mud calculator seeded with the value resolved from the command parameter.</summary>
    [RelayCommand]
    private async Tasks.Task GotoCalculatorAsync(object? parameter)
    {
        var mudJson = ContextResolver.ResolveKey(parameter);
        // A null, empty or whitespace value stops navigation, so the calculator never opens
        // unseeded.
        if (string.IsNullOrWhiteSpace(mudJson))
            return;

        await shellOverlayService.PushAsync<CalculatorPage>(new Dictionary<string, object> { [StringTable.BcM()] = mudJson });
    }

    /// <summary>Creates a fresh daily report for the current well and opens it.</summary>
    [RelayCommand]
    private async Tasks.Task QuickAddReportAsync()
    {
        // Either check returning false stops the command before any report is created.
        if (!await SyncReportAsync(false))
            return;

        if (!await ConfirmLeaveReportAsync())
            return;

        // Creating first and then reinitializing the shell lets ReportItems contain the new
        // report, so the lookup by id below can find it.
        DailyReport report = await reportRepository.CreateAsync(currentWell.Id);
        traceLog.a(report.Id);
        await InitializeShellAsync();

        var vm = ReportItems.FirstOrDefault(r => r.Id == report.Id);
        // If no item matches the new id, the report still exists but is not opened.
        if (vm is not null)
            await SwitchReportAsync(vm, closeModalFirst: true, deferCycleRecalcUntilMounted: true);
    }

    /// <summary>Opens the output hub.</summary>
    [RelayCommand]
    private async Tasks.Task GotoOutputsAsync()
    {
        PushSessionContext();
        await shellOverlayService.PushAsync<OutputHubPage>(null);
    }

    /// <summary>Opens the quick text import page.</summary>
    [RelayCommand]
    private async Tasks.Task GotoImportTextAsync()
    {
        PushSessionContext();
        await shellOverlayService.PushAsync<ImportTextPage>(null);
    }

    /// <summary>Opens the MudAI hub.</summary>
    [RelayCommand]
    private async Tasks.Task GotoMudAiHubAsync()
    {
        PushSessionContext();
        await shellOverlayService.PushAsync<MudAiHubPage>(null);
    }

    [RelayCommand]
    private async Tasks.Task GotoHandoverNotesAsync()
    {
        // Without both a loaded report and a well, an alert is shown and no page opens.
        if (currentReport is null || currentWell is null)
        {
            await ShellDialogs.ShowAlert(StringTable.BDL(), StringTable.Bjr(), StringTable.uu());
            return;
        }

        // Pending edits are committed first; a false result keeps the user on the current page.
        if (!await CommitPendingEditsAsync(interactSign: true))
            return;

        PushSessionContext();
        await shellOverlayService.PushAsync<HandoverNotesPage>(null);
    }

    /// <summary>Starts the Excel import workflow for the given file.</summary>
    [RelayCommand]
    private async Tasks.Task StartExcelImportAsync(string filePath)
    {
        PushSessionContext();
        await excelImportWorkflow.StartAsync(filePath);
    }

    /// <summary>Navigates to the dashboard page.</summary>
    [RelayCommand]
    private async Tasks.Task GotoDashboardAsync() => await shellOverlayService.PushAsync<DashboardPage>(null);

    /// <summary>Opens the external link in the system browser.</summary>
    [RelayCommand]
    private async Tasks.Task GotoPortalAsync()
    {
        try
        {
            // Any exception from the launcher is caught and its message shown in an alert.
            await Microsoft.Maui.ApplicationModel.Launcher.Default.OpenAsync(StringTable.gm());
        }
        catch (Exception error)
        {
            await ShellDialogs.ShowAlert(StringTable.BLC(), error.Message, StringTable.uu());
        }
    }

    [RelayCommand]
    private async Tasks.Task OpenOutputsFolderAsync()
    {
        if (currentWell is null)
        {
            await ShellDialogs.ShowAlert(StringTable.awX(), StringTable.aXL(), StringTable.uu());
            return;
        }

        // The folder path is resolved first, so EnsureExists and OpenFolder act on the current
        // well's path, which the status bar then shows after a prefix.
        ResolveOutputFolder();
        ReportOutputPaths.EnsureExists(OutputFolderPath);
        ReportOutputPaths.OpenFolder(OutputFolderPath);
        StatusBarText = StringTable.BLc() + OutputFolderPath;
    }
}
