/*
 * Routes a command parameter to one of the shell view model's operations. The parameter is first
 * reduced to a string key; that key is compared in turn against values returned by `StringTable`
 * methods, and the first match runs its handler. Most handlers are awaited, while a few
 * (`NavigateToOutput`, `HideOutput`, `SelectNextReport`, `SelectPreviousReport`,
 * `OpenExternalLink`) run synchronously. Several keys share a handler, and two sign-out branches
 * only proceed after a report sync reports success.
 */
using App.Bootstrap;
using App.Client.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.AI;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Runs at most one operation per call. Because the matched handler is awaited, the returned
    /// task completes only after that handler finishes. A key that matches no branch falls through
    /// the whole chain and returns without any effect or error.
    /// </summary>
    private async Task HandleStatementAsync(object? parameter)
    {
        // `ContextResolver.ResolveKey` turns the untyped parameter into the string key that every
        // branch below compares against.
        var code = ContextResolver.ResolveKey(parameter);
        // An empty or whitespace-only key exits before any comparison, so no `StringTable` method
        // is called and no handler runs.
        if (string.IsNullOrWhiteSpace(code))
            return;

        // Comparisons use C# string `==`, which is ordinal and case-sensitive, and are evaluated
        // top to bottom, stopping at the first match. If two `StringTable` methods ever returned
        // the same key, only the earlier branch would run. When adding a branch, make sure its key
        // differs from every existing one. Some distinct keys intentionally lead to the same
        // action: `NavigateToOutput`, `HideOutput`, `LoadShellAsync`, `SyncWellAsync` and
        // `ApproveReportAsync` each appear under two keys. `PrintOutputAsync` and
        // `ExportOutputAsync` are shared by several keys that pass different arguments.
        if (code == StringTable.SE())
            await ReopenReportAsync();
        else if (code == StringTable.SF())
            await GenerateOutputAsync();
        else if (code == StringTable.SG())
            await shellOverlayService.PushAsync<TubularDatabasePage>(null);
        else if (code == StringTable.SH())
            await SaveOutputAsync();
        else if (code == StringTable.SI())
            await ReviseReportAsync();
        else if (code == StringTable.SJ())
            await ArchiveReportAsync();
        else if (code == StringTable.Sk())
            await SelectOutputTabAsync(StringTable.tn());
        else if (code == StringTable.Sl())
            await SelectOutputTabAsync(StringTable.tO());
        else if (code == StringTable.BkQ())
            await PreviewOutputAsync();
        else if (code == StringTable.SN())
            await SyncWithCloudAsync();
        else if (code == StringTable.SO())
            await ExportReportAsync();
        else if (code == StringTable.SP())
            NavigateToOutput();
        else if (code == StringTable.SQ())
            HideOutput();
        else if (code == StringTable.SR())
            await EnterEditModeAsync();
        else if (code == StringTable.SS())
            SelectNextReport();
        else if (code == StringTable.ST())
            SelectPreviousReport();
        else if (code == StringTable.St())
            await EmailReportAsync();
        else if (code == StringTable.Su())
            await ConfirmAsync(SelectedReportItem);
        else if (code == StringTable.Sv())
            NavigateToOutput();
        else if (code == StringTable.SW())
            HideOutput();
        else if (code == StringTable.SX())
            await LoadShellAsync();
        else if (code == StringTable.Bks())
            await LoadShellAsync();
        else if (code == StringTable.sA())
            await SaveAllAsync();
        else if (code == StringTable.SY())
            await PrintSummaryAsync();
        else if (code == StringTable.SZ())
            await ShareReportAsync();
        else if (code == StringTable.Bkt())
            await RefreshAsync();
        else if (code == StringTable.Bku())
            await ExportAllAsync();
        else if (code == StringTable.BkR())
            await PrintReportAsync();
        else if (code == StringTable.BkV())
            await SaveSettingsAsync();
        else if (code == StringTable.BkW())
            await SyncWellAsync();
        else if (code == StringTable.Bkr())
            await ReloadContextAsync();
        else if (code == StringTable.Bkw())
            await ResetFormAsync();
        else if (code == StringTable.BkX())
            await ConfirmDiscardAsync();
        else if (code == StringTable.Bkx())
            await MarkReportReadyAsync();
        else if (code == StringTable.BkY())
            await ClearSyncStatusAsync();
        else if (code == StringTable.Bkq())
            await ResetViewAsync();
        else if (code == StringTable.Tg())
            await OpenSheetAsync();
        else if (code == StringTable.Th())
        {
            // Signing out only happens if `SyncReportAsync(false)` returns true. If it returns
            // false, the method ends and the current session stays in place. This branch passes
            // false to `SignOutToActivationAsync`.
            if (await SyncReportAsync(false))
                await appSignOutService.SignOutToActivationAsync(false);
        }
        else if (code == StringTable.Ti())
        {
            // Uses the same sync gate as the previous sign-out branch and differs from it only by
            // passing true to `SignOutToActivationAsync`.
            if (await SyncReportAsync(false))
                await appSignOutService.SignOutToActivationAsync(true);
        }
        else if (code == StringTable.BkU())
            await OpenWellsAsync();
        else if (code == StringTable.sb())
            await ExportOutputAsync(null);
        else if (code == StringTable.sc())
            await ExportOutputAsync(StringTable.Bky());
        else if (code == StringTable.sd())
            OpenExternalLink(StringTable.BkZ());
        else if (code == StringTable.se())
            OpenExternalLink(StringTable.Bkz());
        else if (code == StringTable.sf())
            await PrintOutputAsync(StringTable.BLA());
        else if (code == StringTable.sg())
            await PrintOutputAsync(StringTable.BLa());
        else if (code == StringTable.sh())
            await PrintOutputAsync(StringTable.BLB());
        else if (code == StringTable.si())
            await shellOverlayService.PushAsync<SaltTablePage>(null);
        else if (code == StringTable.sj())
            await PrintOutputAsync(StringTable.BLb());
        else if (code == StringTable.sk())
            await shellOverlayService.PushAsync<FluidDatabasePage>(null);
        else if (code == StringTable.sl())
            await ImportDataAsync();
        else if (code == StringTable.sm())
            await LoadStateAsync();
        else if (code == StringTable.sn())
            await GenerateDraftAsync(MudAiDraftKind.DailySummary);
        else if (code == StringTable.so())
            await GenerateDraftAsync(MudAiDraftKind.Recommendations);
        else if (code == StringTable.sp())
            await GenerateAltDraftAsync(MudAiDraftKind.CustomerEmail);
        else if (code == StringTable.sq())
            await CloseSheetAsync();
        else if (code == StringTable.sr())
            await GenerateAltDraftAsync(MudAiDraftKind.HandoverNote);
        else if (code == StringTable.sT())
            await LockReportAsync();
        else if (code == StringTable.sU())
            await shellOverlayService.PushAsync<WellComparisonPage>(null);
        else if (code == StringTable.BkS())
            await RetrySyncAsync();
        else if (code == StringTable.sW())
            await ShowRecapAsync();
        else if (code == StringTable.sX())
            await SelectWellAsync();
        else if (code == StringTable.sY())
            await ImportReadingsAsync();
        else if (code == StringTable.sZ())
            await ExportReadingsAsync();
        else if (code == StringTable.BkT())
            await SyncWellAsync();
        else if (code == StringTable.sV())
            await UnlockReportAsync();
        else if (code == StringTable.Bkv())
            await RefreshWellListAsync();
        else if (code == StringTable.TA())
            await RefreshMenuAsync();
        else if (code == StringTable.TB())
            await CloseOutputAsync();
        else if (code == StringTable.Tc())
            await ApproveReportAsync();
        else if (code == StringTable.Td())
            await ApproveReportAsync();
        else if (code == StringTable.Te())
            await ResetWorkspaceAsync();
        else if (code == StringTable.Tf())
            await DiscardChangesAsync();
    }
}
