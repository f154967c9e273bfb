/*
 * Loads a well's reports into the shell view model, keeps their inventory chain consistent and
 * refreshes the calculated output. LoadWellReportsAsync loads the workspace, opens the requested
 * well, runs InitializeShellAsync and then switches to a requested report.
 * ReselectAfterImportAsync re-chains and saves the stored reports before delegating to it.
 * InitializeShellAsync commits edits, re-syncs, re-chains and saves unlocked reports, then calls
 * ReloadTabsAsync, which maps a snapshot computed on a background thread.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using global::App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using App.Client.Maui.Services;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task LoadWellReportsAsync(Guid? wellId, Guid? reportId, bool forceRefresh)
    {
        // The previous flag is kept and restored in finally, so a nested call does not clear an
        // outer caller's navigation state, even on exceptions.
        var wasNavigating = isNavigating;
        isNavigating = true;
        try
        {
            await LoadWorkspaceAsync();

            if (wellId is Guid targetWellId)
            {
                var well = Wells.FirstOrDefault(item => item.Id == targetWellId);
                if (well != null)
                    await OpenWellAsync(well);
            }

            if (currentWell != null)
                await InitializeShellAsync();
        }
        finally
        {
            isNavigating = wasNavigating;
        }

        // The report switch runs after the navigation flag is restored, and only if a well is open
        // and the id matches a loaded report item.
        if (reportId is not Guid targetReportId || currentWell == null)
            return;

        var report = ReportItems.FirstOrDefault(item => item.Id == targetReportId);
        if (report == null)
            return;

        // A forced refresh marks the report as pending, passes true for both switch options and
        // then hides the output view.
        if (forceRefresh)
            pendingReportId = targetReportId;

        await SwitchReportAsync(report, forceRefresh, forceRefresh);

        if (forceRefresh)
            IsShowingOutput = false;
    }

    private async Task ReloadTabsAsync()
    {
        if (currentReport == null || currentWell == null)
        {
            OutputDisplayMapper.Clear(this);
            return;
        }

        // If pending edits cannot be committed, recalculation stops and the previous output stays
        // shown.
        if (!await CommitPendingEditsAsync(true))
            return;

        await RecalculateTotalsAsync();

        // An unparsable depth leaves the report's existing measured depth unchanged.
        if (decimal.TryParse(MetaMd, out var measuredDepth))
            currentReport.MeasuredDepthFt = measuredDepth;

        IsOutputCalculating = true;
        try
        {
            try
            {
                // Well and report are copied to locals so the background calculation uses the
                // instances present when it started.
                var well = currentWell;
                var report = currentReport;
                var reports = await reportRepository.ListFullByWellAsync(well.Id);
                var snapshot = await Task.Run(() => CalculateSnapshot(well, report, reports));
                OutputDisplayMapper.ApplySnapshot(snapshot, this);
            }
            catch (Exception ex)
            {
                // On failure the error text follows a localized prefix and output is cleared; the
                // finally block still resets the busy flag and updates the insight.
                ExportStatus = global::Resources.StringTable.BLg() + ex.Message;
                OutputDisplayMapper.Clear(this);
            }
        }
        finally
        {
            IsOutputCalculating = false;
            UpdateAiInsight();
        }
    }

    private async Task ReselectAfterImportAsync(Guid? wellId, Guid? reportId)
    {
        if (wellId is Guid id)
        {
            var reports = await reportRepository.ListFullByWellAsync(id);
            // Locked reports are re-chained in memory here but not saved.
            InventoryChainService.RechainAll(reports, id, null);

            foreach (var report in reports)
            {
                if (report.IsLocked) continue;
                report.UpdatedAt = DateTime.UtcNow;
                await reportRepository.SaveAsync(report);
            }
        }

        await LoadWellReportsAsync(wellId, reportId, false);
    }

    private async Task InitializeShellAsync()
    {
        if (currentWell == null || currentReport == null) return;

        // Locked reports skip committing edits.
        if (!IsReportLocked && !await CommitPendingEditsAsync(true))
            return;

        // Falls back to the cached well when the repository returns null.
        currentWell = await wellRepository.GetAsync(currentWell.Id) ?? currentWell;

        var fullReports = (await reportRepository.ListFullByWellAsync(currentWell.Id))
                          .Select(ResolveSelectedReport)
                          .ToList();
        // If no listed report counts as the selected one, the in-memory current report is added so
        // it joins the chain.
        if (fullReports.All(IsNotSelectedReport))
            fullReports.Add(currentReport);

        foreach (var report in fullReports)
        {
            if (report.IsLocked) continue;
            // The in-memory current report is used in place of its stored copy so unsaved changes
            // are kept.
            var source = report.Id == currentReport.Id ? currentReport : report;
            ReportContextSync.EnsureReportFromWell(currentWell, source);
        }

        InventoryChainService.RechainAll(fullReports, currentWell.Id, currentWell.InventoryTemplate);

        foreach (var report in fullReports)
        {
            if (report.IsLocked) continue;
            var source = report.Id == currentReport.Id ? currentReport : report;
            source.UpdatedAt = DateTime.UtcNow;
            // The current report is saved separately below, followed by a fingerprint of that
            // saved state.
            if (source.Id != currentReport.Id)
                await reportRepository.SaveAsync(source);
        }

        if (!currentReport.IsLocked)
        {
            currentReport.UpdatedAt = DateTime.UtcNow;
            await reportRepository.SaveAsync(currentReport);
            CaptureFingerprint();
        }

        ResolveOutputFolder();
        PushSessionContext();
        await ReloadTabsAsync();
    }
}
