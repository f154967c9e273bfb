/*
 * Implements four actions of the main shell view model: building a recap summary, copying the
 * previous report's data into the current report, guarding unsaved edits before the current report
 * is left, and navigating to a destination the user types in. The methods share the currentWell
 * and currentReport fields, which several steps replace or reload. CopyFromPreviousReportAsync and
 * ConfirmUnsavedChangesAsync both commit pending edits before they change anything. Both then rely
 * on SetCloudSyncEnabledAsync(false), whose result decides whether they go on or report success.
 */
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel
{
    /// <summary>
    /// Recap panel summary.
    /// </summary>
    public async Task<RecapSummary?> GetRecapSummaryAsync()
    {
        // Without a loaded well, no reports are loaded and there is no summary.
        if (currentWell == null)
        {
            return null;
        }

        var reports = await LoadReportsAsync();

        // A null report list gives a null summary rather than an empty recap. The third argument
        // to Build is always null here.
        return reports == null ? null : RecapEngine.Build(currentWell, reports, null);
    }

    /// <summary>
    /// Copies the previous report's data into the current report after
    /// confirmation, then saves and reports the result.
    /// </summary>
    private async Task CopyFromPreviousReportAsync()
    {
        if (currentWell == null || currentReport == null)
        {
            await ShellDialogs.ShowAlert(StringTable.BKd(), StringTable.aXK(), StringTable.uu());
            return;
        }

        // A locked report is never overwritten; the user only gets an alert.
        if (currentReport.IsLocked)
        {
            await ShellDialogs.ShowAlert(StringTable.BKE(), StringTable.BKe(), StringTable.uu());
            return;
        }

        try
        {
            var previous = await reportRepository.GetPreviousAsync(currentWell.Id, currentReport.ReportNumber);
            if (previous == null)
            {
                // When no earlier report exists, every report of the well is converted with
                // ToDailyReport so the alert can list the reports that are available.
                var reports = await reportRepository.ListByWellAsync(currentWell.Id);
                var available = ReportCarryOverService.DescribeAvailableReports(reports.Select(ToDailyReport), currentReport);
                await ShellDialogs.ShowAlert(
                    StringTable.BKd(),
                    $"{StringTable.BKF()}{currentReport.ReportNumber}{StringTable.vZ()}{StringTable.BKf()}{available}{StringTable.vZ()}" + StringTable.BKG(),
                    StringTable.uu());
                return;
            }

            // The confirmation shows the number and date of both reports, each date formatted with
            // the same string from the table.
            var confirmed = await ShellDialogs.ShowConfirm(
                StringTable.BKg(),
                $"{StringTable.BKH()}{previous.ReportNumber}{StringTable.WU()}{previous.ReportDate.ToString(StringTable.Tp())}{StringTable.BKh()}"
                    + $"{StringTable.BKI()}{currentReport.ReportNumber}{StringTable.WU()}{currentReport.ReportDate.ToString(StringTable.Tp())}{StringTable.BKi()}"
                    + StringTable.BKJ(),
                StringTable.BKj(),
                StringTable.aub());
            if (!confirmed)
            {
                return;
            }

            // If committing the pending edits fails, the method stops before any data has been
            // copied.
            if (!await CommitPendingEditsAsync(true))
            {
                return;
            }

            ReportCarryOverService.ApplyFromPrevious(previous, currentReport);
            ReportContextSync.FinalizeAfterTabsApply(currentWell, currentReport);
            // Every tab is reloaded from the changed report so the screen shows the copied values.
            foreach (var tab in reportTabs)
            {
                tab.Load(currentReport, currentWell);
            }

            // If this returns false, the menu, status bar and success alert are skipped, although
            // the data has already been copied.
            if (!await SetCloudSyncEnabledAsync(false))
            {
                return;
            }

            RebuildMenu();
            StatusBarText = $"{StringTable.BKK()}{previous.ReportNumber}{StringTable.BKk()}{currentReport.ReportNumber}";
            await ShellDialogs.ShowAlert(
                StringTable.BKd(),
                $"{StringTable.BgR()}{currentReport.ReportNumber}{StringTable.BKL()}{previous.ReportNumber}{StringTable.WG()}",
                StringTable.uu());
        }
        catch (Exception ex)
        {
            // Any exception is shown to the user as an alert with its message and is not rethrown.
            await ShellDialogs.ShowAlert(StringTable.BKl(), ex.Message, StringTable.uu());
        }
    }

    /// <summary>
    /// Asks whether to save or discard unsaved edits of the current report.
    /// Returns false when the user cancels or saving fails.
    /// </summary>
    private async Task<bool> ConfirmUnsavedChangesAsync(bool quiet)
    {
        if (currentReport == null || currentWell == null)
        {
            return true;
        }

        // A locked report cannot hold edits, so leaving it needs no prompt.
        if (IsReportLocked)
        {
            return true;
        }

        await ShellFocusReset.ResetFocusAsync(shellOverlayService);
        if (!await CommitPendingEditsAsync(true))
        {
            return false;
        }

        ApplyMetaReportNo();
        // Either of two signals counts as a change: the trace log entries for this report id, or a
        // fingerprint that differs from lastFingerprint.
        var hasChanges = traceLog.HasChanges(currentReport.Id);
        if (!hasChanges && !ReportChangeFingerprint.HasChanges(currentReport, lastFingerprint))
        {
            return true;
        }

        LogFingerprintDiff(hasChanges);
        var choice = await overlayPickerService.AskSaveDiscardAsync(
            localizationService.Get(StringTable.aBj()),
            localizationService.Get(StringTable.aBk()),
            localizationService.Get(StringTable.aBl()),
            localizationService.Get(StringTable.aBM()));
        AppDiagnostics.Info(StringTable.TJ(), $"{StringTable.BKM()}{choice}");
        if (choice == UnsavedChangesChoice.Cancel)
        {
            return false;
        }

        if (choice == UnsavedChangesChoice.Save)
        {
            // Choosing Save returns the result of SetCloudSyncEnabledAsync(false), so the caller
            // only goes on when that succeeds.
            return await SetCloudSyncEnabledAsync(false);
        }

        if (hasChanges)
        {
            // On Discard with logged changes, the report is opened again by id, and that result
            // decides whether the caller continues.
            return await OpenReportAsync(currentReport.Id, quiet);
        }

        await reportDraftService.ClearDraftAsync();
        if (!quiet && currentReport != null)
        {
            // The report and well are reloaded from the repositories, and the loaded objects are
            // kept when a lookup returns null. A failure is only logged, so the discard still
            // succeeds.
            try
            {
                var report = await reportRepository.GetAsync(currentReport.Id);
                if (report != null)
                {
                    currentReport = report;
                }

                var well = await wellRepository.GetAsync(currentWell.Id);
                if (well != null)
                {
                    currentWell = well;
                }
            }
            catch (Exception ex)
            {
                AppDiagnostics.Info(StringTable.TJ(), StringTable.BKm() + ex.Message);
            }
        }

        // Recapturing the fingerprint makes the current state the new baseline, so later checks do
        // not prompt again for it.
        CaptureFingerprint();
        if (quiet)
        {
            reportAutosaveHost.SuppressFlush = true;
        }

        return true;
    }

    /// <summary>
    /// Prompts for a destination and navigates to it.
    /// </summary>
    private async Task PromptAndNavigateAsync()
    {
        var text = await ShellDialogs.ShowPrompt(
            StringTable.BKN(),
            StringTable.BKn(),
            StringTable.BKO(),
            StringTable.aub(),
            StringTable.BKo(),
            120,
            null,
            StringTable.fk());
        // A cancelled prompt or blank input navigates nowhere. Otherwise the trimmed text is
        // passed on.
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        await ExecuteNavigationAsync(text.Trim());
    }
}
