using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Client.Maui.Localization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.Views;
using App.Core.Data;
using App.Core.Settings;
using App.Infrastructure.Data;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel
{
    /// <summary>
    /// Returns true when there is nothing to save (no report, no well, or locked) or the tick
    /// succeeded, and false when a report switch is under way or saving failed. Only forcePersist
    /// writes to the database; otherwise just the recovery draft is written.
    /// </summary>
    private async Task<bool> AutosaveTickAsync(bool forcePersist = false)
    {
        if (_activeReport is null || _activeWell is null || IsReportLocked)
        {
            return true;
        }

        if (_reportSwitching)
        {
            return false;
        }

        return await _reportSaveGate.RunAsync(async () =>
        {
            // State is checked again inside the gate because a switch, lock or report change may
            // have happened while waiting for it.
            if (_activeReport is null || _activeWell is null || IsReportLocked || _reportSwitching)
            {
                // A missing report or a lock counts as nothing to do (true); a switch alone
                // reports false.
                return _activeReport is null || _activeWell is null || IsReportLocked;
            }

            _reportSaveInProgress = true;
            try
            {
                if (!await ApplyAllTabsToReportAsync(false))
                {
                    SyncStatus = _localization.Get("Status_AutosaveFailed");
                    return false;
                }

                // Only numeric text is applied. Non-numeric input leaves the previous ReportNumber
                // in place.
                if (int.TryParse(MetaReportNo, out var reportNumber))
                {
                    _activeReport.ReportNumber = reportNumber;
                }

                ReportContextSync.FinalizeAfterTabsApply(_activeWell, _activeReport);

                var prefs = _settings.Load();
                // Invalid report number or MD blocks the database save, but the recovery draft is
                // still written so the edits survive.
                var canPersist = !MetaReportNoInvalid && !MetaMdInvalid;
                if (prefs.EnablePeriodicAutosave || forcePersist)
                {
                    try
                    {
                        await SaveDraftSnapshotAsync();
                    }
                    catch (Exception ex)
                    {
                        AppDiagnostics.Warn("DraftSave", "Recovery draft could not be written.", ex);
                        SyncStatus = _localization.Get("Status_AutosaveFailed");
                        // On a forced save a failed draft write does not stop the database save
                        // below; on a periodic tick it ends the tick.
                        if (!forcePersist)
                        {
                            return false;
                        }
                    }
                }

                // The report id leaves the unsaved set only after the report row is written, and
                // the clean fingerprint is captured only after every save and sync queue call
                // succeeds.
                if (canPersist && forcePersist && !IsReportLocked)
                {
                    await _reports.SaveAsync(_activeReport);
                    _newUnsavedReportIds.Remove(_activeReport.Id);
                    await _wells.SaveAsync(_activeWell);
                    await _sync.QueueWellUpsertSyncAsync(_activeWell);
                    await QueueActiveReportSyncAsync();
                    CaptureCleanFingerprint();
                    // Stored now, so the draft is redundant, as after Save (the next start would
                    // otherwise offer it: decimals read back from the database carry another scale).
                    await _drafts.ClearDraftAsync();
                }

                if (canPersist && forcePersist)
                {
                    SyncStatus = _localization.Get("Status_Saved");
                }
                else if (canPersist && prefs.EnablePeriodicAutosave)
                {
                    SyncStatus = _localization.Get("Status_Autosaved");
                }
                else if (!canPersist)
                {
                    SyncStatus = _localization.Get("Status_AutosaveFailed");
                }

                // Example: a forced save with an invalid MD returns false; a periodic tick with
                // the same input returns true, so only explicit saves report the validation
                // failure.
                return canPersist || !forcePersist;
            }
            catch (Exception ex)
            {
                // Autosave is a background convenience, but its failures should
                // still be recorded so a lost save can be investigated.
                AppDiagnostics.Warn("Autosave", ex.Message, ex);
                SyncStatus = _localization.Get("Status_AutosaveFailed");
                return false;
            }
            finally
            {
                // Cleared in finally so a thrown save never leaves the flag set.
                _reportSaveInProgress = false;
            }
        });
    }

    /// <summary>
    /// Keeps a local snapshot of the current report (well included) so the
    /// newest edits survive a crash or power loss even if the database lags.
    /// </summary>
    private async Task SaveDraftSnapshotAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            return;
        }

        var well = _activeWell;
        var snapshot = new ReportDraftSnapshot
        {
            SavedAtUtc = DateTime.UtcNow,
            WellId = well.Id,
            ReportId = _activeReport.Id,
            SelectedTab = SelectedTab,
            LastDbUpdatedAtUtc = _activeReport.UpdatedAt,
            Well = well,
            Report = _activeReport
        };

        await _drafts.SaveDraftAsync(snapshot).ConfigureAwait(false);
    }

    /// <summary>
    /// After an unclean shutdown, offers to restore the most recent draft.
    /// </summary>
    private async Task TryRecoverDraftAsync()
    {
        ReportDraftSnapshot? draft = _drafts.TryLoadDraft();
        if (draft is null)
        {
            return;
        }

        // The unclean-shutdown flag is only logged; any stored draft is still checked and offered.
        if (_drafts.HasUncleanShutdown)
        {
            AppDiagnostics.Info("DraftRecovery", "An unclean shutdown was detected; checking the latest recovery draft.");
        }

        var existing = await _reports.GetAsync(draft.ReportId).ConfigureAwait(false);
        if (!ReportDraftRecovery.ShouldOfferRecovery(draft, existing))
        {
            // Nothing worth recovering; clear the stale draft silently.
            await _drafts.ClearDraftAsync().ConfigureAwait(false);
            return;
        }

        var savedAtLocal = draft.SavedAtUtc.ToLocalTime().ToString("g");
        var message = string.Format(_localization.Get("Draft_RecoverMessage"), savedAtLocal);

        if (!await ShellUi.ConfirmAsync(_localization.Get("Draft_RecoverTitle"), message,
            _localization.Get("Draft_RecoverYes"), _localization.Get("Draft_RecoverNo")).ConfigureAwait(false))
        {
            // Declining discards the draft for good.
            await _drafts.ClearDraftAsync().ConfigureAwait(false);
            return;
        }

        // A recovery failure must not bring down startup (which awaits this
        // method). The recovery copy is kept and the user's other reports are
        // untouched by a bad draft.
        try
        {
            await ApplyDraftRecoveryAsync(draft).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("DraftRecovery", ex.Message, ex);
            await ShellUi.AlertAsync(
                _localization.Get("Draft_RecoverTitle"),
                "The recovered report could not be restored: " + ex.Message + "\n\n" +
                "Your other reports are unaffected and the recovery copy has been kept.",
                "OK").ConfigureAwait(false);
        }
    }

    private async Task ApplyDraftRecoveryAsync(ReportDraftSnapshot draft)
    {
        var saved = await _reports.GetAsync(draft.ReportId).ConfigureAwait(false);
        // Read before anything is written, so the comparison sees the stored report as it was
        // before recovery. The result only selects the wording of the renumbering alert.
        var preservedSavedVersion = ReportDraftRecovery.PreserveNewerSavedVersion(draft, saved);

        // Clear navigation back-references before the well/report graph is saved.
        draft.Well.Reports = new List<DailyReport>();

        // The well is saved first so the report's WellId refers to a stored well.
        await _wells.SaveAsync(draft.Well).ConfigureAwait(false);

        draft.Report.WellId = draft.WellId;
        // Only WellId links the report to its well, so saving the report does not also take the
        // well graph along.
        draft.Report.Well = null!;

        // Another version of this report number may already exist in the well
        // at a different report id (several reports share a well). Check before
        // saving the draft so the recovered report gets a free number.
        var existing = await _reports.ListByWellAsync(draft.WellId).ConfigureAwait(false);
        int? renumberedFrom = null;
        // Example: the well holds reports 1, 2 and 3 and the draft is report 2 under another id,
        // so the draft becomes report 4.
        if (existing.Any(r => r.Id != draft.Report.Id && r.ReportNumber == draft.Report.ReportNumber))
        {
            renumberedFrom = draft.Report.ReportNumber;
            draft.Report.ReportNumber = existing.Max(r => r.ReportNumber) + 1;
        }

        await _reports.SaveAsync(draft.Report).ConfigureAwait(false);
        // The draft is cleared only after the report is stored. If a save throws, the recovery
        // copy remains for the next start.
        await _drafts.ClearDraftAsync().ConfigureAwait(false);

        var prefs = _settings.Load();
        // Points the next launch at the recovered report.
        prefs.LastWellId = draft.WellId;
        prefs.LastReportId = draft.Report.Id;
        _settings.Save(prefs);

        // A blank saved tab keeps the current selection.
        if (!string.IsNullOrWhiteSpace(draft.SelectedTab))
        {
            SelectedTab = draft.SelectedTab;
        }

        if (renumberedFrom is { } fromNumber)
        {
            await ShellUi.AlertAsync(
                _localization.Get("Draft_RecoverTitle"),
                preservedSavedVersion
                    ? $"A newer saved version of report {fromNumber} was kept unchanged. Your recovered edits were restored separately as report {draft.Report.ReportNumber}."
                    : $"Report {fromNumber} already exists in this well, so the recovered report was restored as report {draft.Report.ReportNumber}.",
                "OK").ConfigureAwait(false);
        }
    }

#if MAINSHELL_REPEATED_FIELDS // Repeat of fields declared in MainShellViewModel.cs/.Initialization.cs; kept for reference, not compiled.
    [ObservableProperty]
    private string _wellTitle;

    [ObservableProperty]
    private string _syncStatus;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    private bool _hasReportSelected;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowEmptyWorkspace))]
    private bool _showEmptyState;

    [ObservableProperty]
    private string _selectedTab;

    [ObservableProperty]
    private bool _isSyncing;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SyncDotBindingValue))]
    [NotifyPropertyChangedFor(nameof(ShowSyncControls))]
    private bool _isCloudSyncEnabled;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SyncDotBindingValue))]
    private bool _isSyncOnline;

    [ObservableProperty]
    private bool _showPurchaseLicenseMenu;

    [ObservableProperty]
    private string _metaWell;

    [ObservableProperty]
    private string _metaDate;

    [ObservableProperty]
    private string _metaReportNo;

    [ObservableProperty]
    private string _metaMd;

    /// <summary>
    /// This flag and MetaMdInvalid block database saves in AutosaveTickAsync.
    /// </summary>
    [ObservableProperty]
    private bool _metaReportNoInvalid;

    [ObservableProperty]
    private bool _metaMdInvalid;

    [ObservableProperty]
    private string _statusBarText;

    [ObservableProperty]
    private bool _isReportLocked;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowReportTabs))]
    [NotifyPropertyChangedFor(nameof(ShowEmptyWorkspace))]
    private bool _isShowingOutput;

    [ObservableProperty]
    private string _outputWorkspaceTitle;

    [ObservableProperty]
    private string _outputFolderPath;

    [ObservableProperty]
    private string _selectedOutputTab;

    [ObservableProperty]
    private bool _isOutputCalculating;
#endif
}
