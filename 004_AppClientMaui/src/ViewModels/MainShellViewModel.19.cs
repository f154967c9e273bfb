/*
 * Refreshes the shell's current well and report, loads report tabs, saves drafts and the current
 * report, and runs a cloud sync cycle. ReloadCurrentWellAsync reloads the workspace, re-reads the
 * well from the repository and may switch back to the previously selected report. Saving and
 * syncing both update SyncStatus. They also read the settings store on each call, so a changed
 * EnableCloudSync flag takes effect without restarting.
 */
using App.Core.Data;
using App.Core.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task ReloadCurrentWellAsync()
    {
        // The ids are captured before the workspace reload so the same well and report are looked
        // up afterwards.
        Guid? wellId = this.currentWell?.Id;
        Guid? reportId = this.currentReportId;
        var wellChanged = false;

        await this.LoadWorkspaceAsync();

        if (wellId.HasValue)
        {
            Guid valueOrDefault = wellId.GetValueOrDefault();
            VeldaNex.Core.Entities.Well? well = await this.wellRepository.GetAsync(valueOrDefault, CancellationToken.None);
            // The well counts as changed when the repository returns null, when there is no
            // current well, or when UpdatedAt differs. A null result clears currentWell, which
            // skips both the title update and the report switch below.
            wellChanged = well is null || this.currentWell is null || well.UpdatedAt != this.currentWell.UpdatedAt;
            if (wellChanged)
            {
                this.currentWell = well;
            }
            if (this.currentWell != null)
            {
                this.WellTitle = this.currentWell.Name;
                this.MetaWell = this.currentWell.Name;

                this.ResolveOutputFolder();
            }
        }
        if (reportId.HasValue)
        {
            Guid selectedReportId = reportId.GetValueOrDefault();
            if (this.currentWell != null)
            {
                await this.InitializeShellAsync();
                // A report id that is no longer in ReportItems after shell initialization leaves
                // the selection unchanged.
                ReportListItemVm? reportListItemVm = this.ReportItems.FirstOrDefault(item => item.Id == selectedReportId);
                bool flag2 = reportListItemVm != null;
                if (flag2)
                {
                    // The short-circuit skips the confirmation when the well changed, so a changed
                    // well always switches the report without asking.
                    bool flag3 = wellChanged || await this.ConfirmReportSwitchAsync(selectedReportId);
                    if (flag3)
                    {
                        await this.SwitchReportAsync(reportListItemVm!, true, false);
                    }
                }
            }
        }
    }

    private async Task LoadReportTabsAsync()
    {
        // Tabs load only when both a report and a well are set, and every tab receives the same
        // pair.
        if (this.currentReport != null && this.currentWell != null)
        {
            foreach (global::App.Core.Data.IReportTab reportTab in this.reportTabs)
            {
                reportTab.Load(this.currentReport, this.currentWell);
            }
            await Task.CompletedTask;
        }
    }

    public async Task SaveReportDraftAsync()
    {
        if (this.currentReport != null && this.currentWell != null)
        {
            // The live well's Reports is emptied before it goes into the snapshot, so it stays
            // empty in memory after the draft is saved.
            this.currentWell.Reports = [];
            ReportDraftSnapshot reportDraftSnapshot = new ReportDraftSnapshot
            {
                SavedAtUtc = DateTime.UtcNow,
                WellId = this.currentWell.Id,
                ReportId = this.currentReport.Id,
                SelectedTab = this.SelectedTab,
                LastDbUpdatedAtUtc = this.currentReport.UpdatedAt,
                Well = this.currentWell,
                Report = this.currentReport
            };
            // Nothing follows the save, so the continuation's context does not matter here.
            await this.reportDraftService.SaveDraftAsync(reportDraftSnapshot, CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    private async Task SaveCurrentReportAsync()
    {
        if (this.currentReport == null || this.currentWell == null)
        {
            return;
        }

        // A locked report shows an alert and returns before any save is attempted.
        if (this.currentReport.IsLocked)
        {
            await global::App.Bootstrap.ShellDialogs.ShowAlert(global::Resources.StringTable.BKE(), global::Resources.StringTable.BLI(), global::Resources.StringTable.uu());
            return;
        }

        // The status changes only when the save succeeds. Settings are reloaded so the text
        // reflects the stored flag.
        if (await this.SaveCurrentReportAsync(true))
        {
            this.SyncStatus = this.settingsStore.Load().EnableCloudSync
                ? this.localizationService.Get(global::Resources.StringTable.aBc())
                : this.localizationService.Get(global::Resources.StringTable.aBB());
        }
    }

    private async Task OpenReportAsync(ReportListItemVm item)
    {
        await this.SwitchReportAsync(item, false, false);
    }

    #region 同步

    private async Task SyncCurrentWellAsync()
    {
        // Settings are loaded on every call, so disabling sync stops later runs immediately.
        if (!this.settingsStore.Load().EnableCloudSync)
        {
            return;
        }

        // Going offline returns before IsSyncing is set, so the busy flag never turns on.
        if (!this.syncService.IsOnline)
        {
            this.SyncStatus = this.localizationService.Get(global::Resources.StringTable.aaW());
            return;
        }

        this.IsSyncing = true;
        try
        {
            global::App.Core.Sync.SyncCycleResult syncCycleResult = await this.syncService.RunSyncCycleAsync(CancellationToken.None);
            // The full reload runs only when the cycle pulled or deleted something; a push-only
            // cycle keeps the loaded data.
            if (syncCycleResult.Pulled > 0 || syncCycleResult.Deleted > 0)
            {
                await this.ReloadAllAsync();
            }
            this.SyncStatus = this.DescribeSyncCycle(syncCycleResult, 0, true);
            this.StatusBarText = this.BuildStatusText();
            if (syncCycleResult.Skipped > 0)
            {
                string title = global::Resources.StringTable.BLH();
                // The message is the skipped count directly followed by localized text, for
                // example 3 skipped gives "3" then the string.
                string message = $"{syncCycleResult.Skipped}{global::Resources.StringTable.BLh()}";
                await global::App.Bootstrap.ShellDialogs.ShowAlert(title, message, global::Resources.StringTable.uu());
            }
        }
        finally
        {
            // IsSyncing is reset in finally, so an exception from the sync or reload still clears
            // the busy flag.
            this.IsSyncing = false;
        }
    }

    public async Task ShowErrorAsync(string message, string? title)
    {
        // ExportStatus is set before the dialog is awaited, and a null title is passed through
        // unchanged.
        this.ExportStatus = message;
        await global::App.Bootstrap.ShellDialogs.ShowAlert(title, message, global::Resources.StringTable.uu());
    }
    #endregion
}
