/*
 * Commands that open the shell's overlay pages through shellOverlayService: print preview, recap,
 * a report picker, settings, tools, the 3D trajectory and the well selector. Some commands check
 * currentWell or currentReport first and show an alert instead of navigating. Print preview and
 * the 3D trajectory call PushSessionContext before they navigate. The recap opens only after
 * pending edits commit. The well selector loads the workspace and sets up wellPickSession before
 * its page is pushed.
 */
using App.Bootstrap;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Resources;
using System.Linq;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    [RelayCommand]
    private async Task OpenPrintPreviewAsync()
    {
        PushSessionContext();
        await shellOverlayService.PushAsync<PrintPreviewPage>();
    }

    [RelayCommand]
    private async Task OpenRecapAsync()
    {
        if (currentWell == null)
        {
            await ShellDialogs.ShowAlert(StringTable.RecapNoWellTitle(), StringTable.RecapNoWellMessage(), StringTable.DialogOk());
            return;
        }

        // If CommitPendingEditsAsync returns false, the recap page is not opened and no alert is
        // shown.
        if (await CommitPendingEditsAsync(true))
        {
            await shellOverlayService.PushAsync<RecapPage>(BuildReportRouteParameters(currentWell.Id));
        }
    }

    [RelayCommand]
    private async Task PickReportAsync()
    {
        if (currentWell == null || ReportItems.Count == 0)
        {
            await ShellDialogs.ShowAlert(StringTable.ReportPickerEmptyTitle(), StringTable.ReportPickerEmptyMessage(), StringTable.DialogOk());
            return;
        }

        // The labels are built from ReportItems in the same order, so a label's index leads back
        // to its report. Picking the third label opens ReportItems[2].
        var items = ReportItems.Select(FormatDateDepth).ToList();
        var choice = await overlayPickerService.PickOptionAsync(StringTable.ReportPickerTitlePrefix() + WellTitle, items, null);
        // A null or empty choice ends the command without opening anything.
        if (string.IsNullOrEmpty(choice))
        {
            return;
        }

        var index = items.IndexOf(choice);
        // IndexOf returns -1 for a choice that is not in the list, and the bounds check stops that
        // case.
        if (index >= 0 && index < ReportItems.Count)
        {
            await OpenReportAsync(ReportItems[index]);
        }
    }

    [RelayCommand]
    private async Task OpenSettingsAsync()
    {
        await shellOverlayService.PushAsync<SettingsPage>();
    }

    [RelayCommand]
    private async Task OpenToolsHubAsync(object? target)
    {
        // The key is compared without regard to case. A match opens the unit converter directly,
        // and any other target opens the hub.
        if (string.Equals(ContextResolver.ResolveKey(target), StringTable.UnitConverterToolKey(), StringComparison.OrdinalIgnoreCase))
        {
            await shellOverlayService.PushAsync<UnitConverterPage>();
            return;
        }
        await shellOverlayService.PushAsync<ToolsHubPage>();
    }

    [RelayCommand]
    private async Task OpenTrajectory3DAsync()
    {
        // The context is pushed even when the alert follows and no page opens.
        PushSessionContext();
        if (currentReport == null)
        {
            await ShellDialogs.ShowAlert(StringTable.Trajectory3DNoReportTitle(), StringTable.Trajectory3DNoReportMessage(), StringTable.DialogOk());
            return;
        }
        await shellOverlayService.PushAsync<Trajectory3DPage>();
    }

    [RelayCommand]
    private async Task OpenWellSelectorAsync()
    {
        await LoadWorkspaceAsync();
        // The id and the callbacks are set on the shared session before the selector page is
        // pushed.
        wellPickSession.ActiveWellId = currentWell?.Id;
        wellPickSession.OnPickedAsync = OpenWellAsync;
        wellPickSession.OnCreateNewAsync = RunImportAsync;
        wellPickSession.OnImportWellAsync = SaveOutputAsync;
        await shellOverlayService.PushAsync<WellSelectorPage>();
    }
}
