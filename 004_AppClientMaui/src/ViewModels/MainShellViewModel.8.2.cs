/*
 * Deletes, removes and exports daily reports for the current well, and handles well editing, well
 * creation and geometry carry-forward for the main shell view model. Most paths begin by checking
 * currentWell and return early without it. Both delete paths clear settings.LastReportId when it
 * names the deleted report. DeleteReportAsync asks the user and reloads the whole shell afterward,
 * while RemoveReportAsync deletes without prompts and edits ReportItems in place under the
 * isNavigating flag. ExportReportAsync saves first and only then writes into a per-well output
 * folder.
 */
using App.Bootstrap;
using App.Client.Maui.Views;
using App.Core.Export;
using App.Infrastructure.Diagnostics;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Resources;
using System.IO;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task DeleteReportAsync(object? parameter)
    {
        // The parameter may carry the list item the command came from; if nothing resolves, the
        // selected item is used.
        var item = ContextResolver.ResolveContext<ReportListItemVm>(parameter) ?? SelectedReportItem;
        if (item is null || currentWell is null)
            return;

        // Locked reports get one informational dialog whose result is ignored, and nothing is
        // deleted.
        if (item.IsLocked)
        {
            await overlayPickerService.ConfirmAsync(StringTable.BKE(), StringTable.BKP(), StringTable.uu(), StringTable.Jc());
            return;
        }

        var settings = settingsStore.Load();
        // The prompt appears only when ConfirmDeleteReport is on; declining it leaves everything
        // unchanged.
        if (settings.ConfirmDeleteReport &&
            !await overlayPickerService.ConfirmAsync(
                StringTable.BKp(),
                $"{StringTable.BKQ()}{item.ReportNumber}{StringTable.WU()}{item.DateTimeLine}{StringTable.BKq()}",
                StringTable.BGo(),
                StringTable.aub()))
            return;

        try
        {
            // Captured before deleting, so the later reset knows whether the open report was the
            // one removed.
            var wasCurrent = currentReport?.Id == item.Id;
            // A false result shows an error dialog and leaves all local state untouched.
            if (!await reportRepository.DeleteAsync(item.Id, default))
            {
                await overlayPickerService.ConfirmAsync(StringTable.BKp(), StringTable.BKR(), StringTable.uu(), StringTable.Jc());
                return;
            }

            traceLog.B(item.Id);
            await QueueReportDeleteAsync(item.Id, currentWell.Id);
            if (wasCurrent)
            {
                currentReport = null;
                currentReportId = null;
                ClearReportSelection();
            }

            if (settings.LastReportId == item.Id)
            {
                settings.LastReportId = null;
                settingsStore.Save(settings);
            }

            // After the shell reloads, the status shows the fresh state if the open report was
            // deleted, otherwise the deleted report's number.
            await InitializeShellAsync();
            RebuildMenu();
            StatusBarText = wasCurrent
                ? BuildStatusText()
                : $"{StringTable.BKr()}{item.ReportNumber}";
        }
        catch (Exception ex)
        {
            await overlayPickerService.ConfirmAsync(StringTable.BKp(), ex.Message, StringTable.uu(), StringTable.Jc());
        }
    }

    private async Task<bool> RemoveReportAsync(Guid reportId, bool suppressSelectionRestore)
    {
        CancelPendingSave();
        // Without a well nothing is deleted, but autosave is rescheduled and true is still
        // returned.
        if (currentWell is null)
        {
            ScheduleAutoSave();
            return true;
        }

        try
        {
            await reportRepository.DeleteAsync(reportId, default);
            await reportDraftService.ClearDraftAsync(default);
        }
        catch (Exception ex)
        {
            // Failures are only logged, and the method still returns true after rescheduling
            // autosave.
            AppDiagnostics.Info(StringTable.TJ(), StringTable.BKS() + ex.Message);
            ScheduleAutoSave();
            return true;
        }

        traceLog.B(reportId);
        var settings = settingsStore.Load();
        if (settings.LastReportId == reportId)
        {
            settings.LastReportId = null;
            settingsStore.Save(settings);
        }

        // The earlier selection is kept unless it is the removed report, in which case it becomes
        // null.
        var previousSelection = SelectedReportItem?.Id == reportId ? null : SelectedReportItem;
        // The flag stays true while the list and selection change and is reset in finally even if
        // a step throws.
        isNavigating = true;
        try
        {
            ClearReportSelection();
            var removed = ReportItems.FirstOrDefault(x => x.Id == reportId);
            if (removed is not null)
                ReportItems.Remove(removed);
            if (!suppressSelectionRestore)
                SelectedReportItem = previousSelection;
        }
        finally
        {
            isNavigating = false;
        }

        // Suppressing selection restore also tells the autosave host to skip its flush.
        if (suppressSelectionRestore)
            reportAutosaveHost.SuppressFlush = true;
        return true;
    }

    private async Task OpenWellEditAsync()
    {
        if (currentWell is null)
        {
            await ShellDialogs.ShowAlert(StringTable.Kn(), StringTable.aXL(), StringTable.uu());
            return;
        }

        await shellOverlayService.PushAsync<WellEditPage>(BuildReportRouteParameters(currentWell.Id));
    }

    private async Task<bool> EnsureWellAsync()
    {
        if (currentWell is not null)
            return true;

        var name = await ShellDialogs.ShowPrompt(
            StringTable.auf(),
            StringTable.BKs(),
            StringTable.BKj(),
            StringTable.aub(),
            StringTable.BKT(),
            120,
            null,
            StringTable.fk());
        // Blank or cancelled input returns false without navigating.
        if (string.IsNullOrWhiteSpace(name))
            return false;

        // Success depends on navigation actually setting currentWell, not on the prompt alone.
        await ExecuteNavigationAsync(name.Trim());
        return currentWell is not null;
    }

    private async Task CarryForwardGeometryAsync()
    {
        // A missing WellSheet is tested as an empty WellReportData; traceLog.A returning true also
        // skips the patch.
        if (currentReport is null || currentWell is null || traceLog.A(currentReport.Id) ||
            !WellSheetCarryForward.NeedsGeometry(currentReport.WellSheet ?? new WellReportData()))
            return;

        var previous = await reportRepository.GetPreviousWithWellboreGeometryAsync(currentWell.Id, currentReport.ReportNumber, default);
        // Stops when no earlier report has wellbore geometry or the patch changed nothing.
        if (previous is null || !WellSheetCarryForward.PatchFromPreviousIfNeeded(currentReport, previous))
            return;

        WellReportDataNormalizer.EnsureStructure(currentReport.WellSheet);
        // Each tab reloads from the patched report so the carried-forward geometry appears.
        foreach (var tab in reportTabs)
            tab.Load(currentReport, currentWell);
        PushSessionContext();

        // The patched report is saved only with autosave-on-switch enabled and the report
        // unlocked.
        if (settingsStore.Load().AutoSaveOnReportSwitch && !IsReportLocked)
            await reportRepository.SaveAsync(currentReport, default);
    }

    private async Task ExportReportAsync(
        Func<string> fileNameFactory,
        Func<DailyReport, Well, string, Task<ExportResult>> exportDelegate)
    {
        if (currentReport is null || currentWell is null)
        {
            ExportStatus = StringTable.aXK();
            return;
        }

        // A failed save cancels the export, so files come only from saved data.
        if (!await TrySaveAsync())
            return;

        var settings = settingsStore.Load();
        var outputDirectory = ReportOutputPaths.ResolveForWell(currentWell, settings.DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(outputDirectory);
        var filePath = Path.Combine(outputDirectory, fileNameFactory());
        var result = await exportDelegate(currentReport, currentWell, filePath);
        // Success without a file path counts as failure, and a null error falls back to the
        // default message.
        if (result.Success && result.FilePath != null)
        {
            ExportStatus = StringTable.BKt() + result.FilePath;
            ReportOutputPaths.RevealFile(result.FilePath);
        }
        else
        {
            await ShowErrorAsync(result.Error ?? StringTable.BKU(), StringTable.BKU());
        }
    }
}
