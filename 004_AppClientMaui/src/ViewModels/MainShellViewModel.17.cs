/*
 * Persists and discards report work for the shell view model and feeds the changes into the sync
 * queue. Saving checks the meta fields and commits pending edits. It then stores the open report,
 * re-chains inventory forward across the well's reports and saves only those whose fingerprint
 * changed. After that it stores the well, queues it for sync, marks the report committed in the
 * trace log and clears the draft. Reports the trace log lists as uncommitted can be deleted in
 * bulk, and the helpers queue report upserts and deletes, refresh the license menu and reload the
 * workspace.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using App.Bootstrap;
using App.Core.Sync;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Services;
using VeldaNex.Core.Entities;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Saves the open report, carries inventory forward to the later reports of the well,
    /// stores the well and queues it for sync.
    /// </summary>
    public async Task<bool> SaveCurrentReportAsync(bool reinitializeShell = false)
    {
        if (currentReport == null || currentWell == null)
            return false;

        // Invalid meta input stops the save after an alert, before any edits are committed or
        // anything is written.
        if (MetaReportNoInvalid || MetaMdInvalid)
        {
            await ShellDialogs.ShowAlert(
                StringTable.InvalidMetaAlertTitle(),
                StringTable.InvalidMetaAlertMessage(),
                StringTable.DialogDismissText());
            return false;
        }

        // Pending edits are committed first; if that fails, nothing is stored and false is
        // returned.
        var saved = await CommitPendingEditsAsync(true);
        if (!saved)
            return false;

        ApplyMetaReportNo();
        // The meta fields are rewritten from the report's stored values while isLoading is set, so
        // they show the formatted date, number and depth.
        isLoading = true;
        MetaDate = currentReport.ReportDate.ToString(StringTable.ReportDateFormat());
        MetaReportNo = currentReport.ReportNumber.ToString();
        MetaMd = FormatReportDepth(currentReport);
        isLoading = false;

        currentReport.UpdatedAt = DateTime.UtcNow;
        await reportRepository.SaveAsync(currentReport);

        var reports = await reportRepository.ListFullByWellAsync(currentWell.Id);
        // Fingerprints are taken before re-chaining so the loop below can tell which reports the
        // re-chain changed; a report that IsOtherReport filters out has no fingerprint and is
        // saved unless it is locked or current.
        var fingerprintsById = reports
            .Where(IsOtherReport)
            .ToDictionary(report => report.Id, ReportChangeFingerprint.From);
        InventoryChainService.RechainForwardFrom(reports, currentReport, currentWell.InventoryTemplate);

        foreach (var report in reports)
        {
            // The current report was already saved above, and locked reports are never written
            // here.
            if (report.Id == currentReport.Id || report.IsLocked)
                continue;

            if (fingerprintsById.TryGetValue(report.Id, out var fingerprint)
                && !ReportChangeFingerprint.HasChanges(report, fingerprint))
                continue;

            report.UpdatedAt = DateTime.UtcNow;
            await reportRepository.SaveAsync(report);
        }

        await wellRepository.SaveAsync(currentWell);
        await syncService.QueueWellUpsertSyncAsync(currentWell);
        await RefreshOutputsAsync();
        traceLog.MarkCommitted(currentReport.Id);

        if (reinitializeShell)
            await InitializeShellAsync();

        await reportDraftService.ClearDraftAsync();
        // The fingerprint is captured last, after any reinitialization, so it matches the state
        // just saved.
        CaptureFingerprint();
        return true;
    }

    public async Task<bool> CanLeaveCurrentReportAsync()
    {
        // With no open report, or with a locked one, leaving is allowed without validation;
        // otherwise the answer is the validation result.
        if (currentReport == null || currentWell == null || IsReportLocked)
            return true;

        return await ValidateReportAsync();
    }

    /// <summary>
    /// Deletes the reports created in this session that were never committed and clears
    /// the last opened report when it is one of them.
    /// </summary>
    private async Task DiscardUncommittedReportsAsync()
    {
        var affectedIds = traceLog.GetUncommittedReportIds();
        if (affectedIds.Count == 0)
            return;

        var snapshot = settingsStore.Load();
        foreach (var reportId in affectedIds)
        {
            try
            {
                // A failed delete is only logged and the loop continues; the last report pointer
                // is still cleared for that id below.
                await reportRepository.DeleteAsync(reportId);
            }
            catch (Exception ex)
            {
                AppDiagnostics.Info(
                    StringTable.DiscardReportLogCategory(),
                    $"{StringTable.DiscardReportFailedPrefix()}{reportId}{StringTable.LogErrorSeparator()}{ex.Message}");
            }

            if (snapshot.LastReportId is { } last && last == reportId)
                snapshot.LastReportId = null;
        }

        // Settings are saved once after the loop, and the uncommitted list is cleared even when
        // some deletes failed.
        settingsStore.Save(snapshot);
        traceLog.ClearUncommittedReportIds();
    }

    private async Task QueueCurrentReportUpsertAsync()
    {
        if (currentReport == null)
            return;

        // The whole serialized report is the upsert payload, keyed by the report's id.
        var payloadJson = ReportJsonSerializer.Serialize(currentReport);
        var op = new SyncOperation
        {
            EntityType = StringTable.ReportSyncEntityType(),
            EntityId = currentReport.Id.ToString(),
            Action = SyncAction.Upsert,
            PayloadJson = payloadJson,
        };
        await syncService.QueueOperationAsync(op);
        syncService.RunSyncCycleAsync();
    }

    private async Task QueueReportDeleteAsync(Guid reportId, Guid entityId)
    {
        // The payload carries reportId while the operation's EntityId is entityId, so the two
        // values are passed separately.
        var payloadJson = JsonSerializer.Serialize(new IdPayload<Guid>(reportId));
        var op = new SyncOperation
        {
            EntityType = StringTable.ReportSyncEntityType(),
            EntityId = entityId.ToString(),
            Action = SyncAction.Delete,
            PayloadJson = payloadJson,
        };
        await syncService.QueueOperationAsync(op);
        syncService.RunSyncCycleAsync();
    }

    private async Task RefreshLicenseMenuAsync()
    {
        var st = await appAccessService.GetStatusAsync();
        // The purchase entry is shown only during an active trial without an active subscription.
        ShowPurchaseLicenseMenu = st.IsTrialActive && !st.IsSubscriptionActive;
        RebuildMenu();
    }

    private async Task ReloadWorkspaceAsync()
    {
        // The target is read before reinitializing, preferring the current report id over the
        // selected item.
        var targetReportId = currentReportId ?? SelectedReportItem?.Id;
        await InitializeShellAsync();

        if (!targetReportId.HasValue)
            return;

        var reportId = targetReportId.GetValueOrDefault();
        var item = ReportItems.FirstOrDefault(r => r.Id == reportId);
        if (item != null)
        {
            await OpenReportAsync(item);
            return;
        }

        // When the target is no longer listed, the first report is selected, or the selection is
        // cleared if the list is empty.
        if (ReportItems.Count > 0)
            SelectedReportItem = ReportItems[0];
        else
            ClearReportSelection();
    }
}
