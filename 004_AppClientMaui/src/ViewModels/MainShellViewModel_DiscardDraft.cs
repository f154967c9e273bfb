/*
 * Runs a periodic autosave loop and discards a new, never-saved report. The loop re-reads its
 * interval from settings on each pass and ticks on the main thread only while the UI host is
 * active. Discarding stops the loop first, deletes the report row and draft, then updates settings
 * and the report list; with no active well, or on failure, it restarts the loop and still returns
 * true.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel
{
    private static readonly string[] TabKeys =
    {
        "Well", "Survey", "Mud", "Inventory", "Pump", "Volume", "Concentration", "FenmeRix", "Remarks"
    };

    private async Task AutosaveLoopAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                // Reloaded each pass so a changed setting applies on the next wait; 5 becomes 15
                // and 900 becomes 600.
                var seconds = Math.Clamp(_settings.Load().AutosaveIntervalSeconds, 15, 600);
                await Task.Delay(TimeSpan.FromSeconds(seconds), token).ConfigureAwait(false);
                if (!_autosaveHost.IsUiActive)
                    continue;
                await MainThread.InvokeOnMainThreadAsync(() => AutosaveTickAsync(false)).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// Discards a new, never-saved report: its row is deleted from the database, the draft is cleared,
    /// it is removed from the report list and the previously selected report is restored.
    /// </summary>
    private async Task<bool> DiscardUnsavedChangesAsync(Guid reportId, bool isExiting)
    {
        // Halted so no autosave tick runs while the report is being removed.
        StopAutosaveLoop();
        if (_activeWell is null)
        {
            StartAutosaveLoop();
            return true;
        }

        try
        {
            await _reports.DeleteAsync(reportId);
            await _drafts.ClearDraftAsync();
        }
        catch (Exception ex)
        {
            // Failure is only logged; the report stays in the list and the caller still sees true.
            global::App.Infrastructure.Diagnostics.AppDiagnostics.Info("LeaveReport", $"Discard new report failed: {ex.Message}");
            StartAutosaveLoop();
            return true;
        }

        _newUnsavedReportIds.Remove(reportId);
        var settings = _settings.Load();
        if (settings.LastReportId == reportId)
        {
            settings.LastReportId = null;
            _settings.Save(settings);
        }

        // Kept only when another report was selected, so the discarded one is never reselected.
        var previous = SelectedReportItem is { Id: var selectedId } && selectedId != reportId
            ? SelectedReportItem
            : null;
        // Raised around the workspace and list edits and always lowered in finally, even if they
        // throw.
        _suppressReportSelection = true;
        try
        {
            ClearWorkspace();
            var row = ReportItems.FirstOrDefault(item => item.Id == reportId);
            if (row is not null)
                ReportItems.Remove(row);
            if (!isExiting)
                SelectedReportItem = previous;
        }
        finally
        {
            _suppressReportSelection = false;
        }

        // When exiting, the selection is left alone and the host is told to skip its flush.
        if (isExiting)
            _autosaveHost.SuppressFlush = true;
        return true;
    }
}
