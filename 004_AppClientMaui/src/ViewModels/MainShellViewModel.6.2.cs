/*
 * Holds the main shell's report workflows: AI drafting, committing tab edits, restoring a saved
 * draft, autosaving and backup. They share currentReport, currentWell and reportTabs.
 * CommitPendingEditsAsync is the common gate: it validates the inventory tab and then has every
 * tab write its values into currentReport, so the AI draft, explicit commit and autosave paths
 * call it before touching the report. After the AI service changes the report, the tabs are
 * reloaded from it.
 */
using App.Bootstrap;
using App.Client.Maui.App;
using App.Client.Maui.Tabs;
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure.CommonLib.Helpers;
using App.Infrastructure.Diagnostics;
using App.Shared.Help;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Services;
using VeldaNex.Core.Entities;
using Microsoft.Extensions.DependencyInjection;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>校验上下文并提交编辑后，调用 AI 生成指定类型草稿并写入报告。</summary>
    private async Task GenerateDraftAsync(MudAiDraftKind kind)
    {
        if (currentReport == null || currentWell == null || IsReportLocked)
        {
            await ShellDialogs.ShowAlert(Text.AiReportTitle, Text.AiContextUnavailable, Text.Ok);
            return;
        }
        // Passing true shows a dialog on validation failure, and the AI drafts from the report
        // only after the latest tab values are in it.
        if (!await CommitPendingEditsAsync(true))
            return;
        var result = await mudAiService.DraftAsync(kind, currentWell, currentReport);
        await mudAiService.ApplyDraftToReportAsync(kind, result.Content, currentReport);
        // Tabs reload so they show the applied draft; a later commit copies tab values back into
        // the report and would otherwise overwrite it.
        foreach (var tab in reportTabs)
            tab.Load(currentReport, currentWell);
        await ShellDialogs.ShowAlert(
            Text.AiReportTitle,
            $"{kind}{Text.AiDraftApplied}",
            Text.Ok);
    }

    private async Task<bool> EnsureReportCommittedAsync()
    {
        // With no report there is nothing to commit, so this counts as success, unlike
        // CommitPendingEditsAsync, which returns false.
        if (currentReport == null)
            return true;
        if (!await CommitPendingEditsAsync(true))
            return false;
        ApplyMetaReportNo();
        return true;
    }

    private async Task<bool> CommitPendingEditsAsync(bool showValidationAlert)
    {
        if (currentReport == null)
            return false;
        await ShellFocusReset.ResetFocusAsync(shellOverlayService);
        var validationError = InventoryTab.GetValidationError();
        if (validationError != null)
        {
            // Interactive callers get a dialog; autosave passes false and only logs a warning, so
            // background saves never raise a dialog.
            if (showValidationAlert)
                await ShellDialogs.ShowAlert(Text.ValidationTitle, validationError, Text.Ok);
            else
                AppDiagnostics.Warn(Text.ValidationTitle, Text.ValidationFailedPrefix + validationError, null);
            return false;
        }
        // Only the inventory tab is validated, but every tab applies its values.
        foreach (var tab in reportTabs)
            tab.ApplyTo(currentReport);
        return true;
    }

    private async Task RestoreDraftAsync(ReportDraftSnapshot draft)
    {
        // The well is saved with an empty report list; the report is saved on its own, linked only
        // by WellId.
        draft.Well.Reports = new List<DailyReport>();
        await wellRepository.SaveAsync(draft.Well).ConfigureAwait(false);
        draft.Report.WellId = draft.WellId;
        draft.Report.Well = null;

        var existing = await reportRepository.ListByWellAsync(draft.WellId).ConfigureAwait(false);
        int? previousReportNumber = null;
        // On a number clash with another report, the draft takes max plus one: existing numbers 3
        // and 5 with the draft at 3 give 6.
        if (existing.Any(item => item.Id != draft.ReportId && item.ReportNumber == draft.Report.ReportNumber))
        {
            previousReportNumber = draft.Report.ReportNumber;
            draft.Report.ReportNumber = existing.Max(item => item.ReportNumber) + 1;
        }
        draft.Report.UpdatedAt = DateTime.UtcNow;
        await reportRepository.SaveAsync(draft.Report).ConfigureAwait(false);
        await reportDraftService.ClearDraftAsync().ConfigureAwait(false);

        // The restored well and report become the last opened ones in settings.
        var settings = settingsStore.Load();
        settings.LastWellId = draft.WellId;
        settings.LastReportId = draft.ReportId;
        settingsStore.Save(settings);

        if (!string.IsNullOrWhiteSpace(draft.SelectedTab))
            SelectedTab = draft.SelectedTab;

        if (previousReportNumber is int oldNumber)
        {
            await ShellDialogs.ShowAlert(
                localizationService.Get(Text.DraftRestoredTitleKey),
                $"{Text.ReportNumberAdjustedPrefix}{oldNumber}{Text.ReportNumberAdjustedMiddle}{draft.Report.ReportNumber}{Text.ReportNumberAdjustedSuffix}",
                Text.Ok).ConfigureAwait(false);
        }
    }

    private async Task AutosaveAsync(bool force)
    {
        if (currentReport == null || currentWell == null || IsReportLocked)
            return;
        // Once initialized, only forced calls continue.
        if (isInitialized && !force)
            return;

        try
        {
            if (!await CommitPendingEditsAsync(false).ConfigureAwait(false))
                return;
            // A non-numeric MetaReportNo leaves the stored report number unchanged.
            if (int.TryParse(MetaReportNo, out var reportNumber))
                currentReport.ReportNumber = reportNumber;
            ReportContextSync.FinalizeAfterTabsApply(currentWell, currentReport);

            var settings = settingsStore.Load();
            // Saving needs valid metadata and either periodic autosave enabled or a forced call;
            // the queue below is processed either way.
            if (!MetaReportNoInvalid && !MetaMdInvalid && (settings.EnablePeriodicAutosave || force) && !IsReportLocked)
            {
                currentReport.UpdatedAt = DateTime.UtcNow;
                await reportRepository.SaveAsync(currentReport).ConfigureAwait(false);
                await wellRepository.SaveAsync(currentWell).ConfigureAwait(false);
                CaptureFingerprint();
            }

            await ProcessQueueAsync().ConfigureAwait(false);
            if (settings.EnablePeriodicAutosave || force)
                SyncStatus = localizationService.Get(Text.AutosavedKey);
        }
        catch (Exception ex)
        {
            // Any failure is logged and only shown as a status text, not a dialog.
            AppDiagnostics.Warn(Text.AutosaveLogCategory, ex.Message, ex);
            SyncStatus = localizationService.Get(Text.AutosaveFailedKey);
        }
    }

    private async Task CreateBackupAsync()
    {
        var result = await dataBackupService.CreateBackupAsync(default, null);
        string message;
        // A reported success without a file path is also treated as a failure.
        if (!result.Success || result.FilePath == null)
            message = result.Error ?? Text.BackupFailed;
        else
            message = Text.BackupSavedPrefix + result.FilePath;
        await ShellDialogs.ShowAlert(Text.BackupTitle, message, Text.Ok);
    }
}
