/*
 * At startup, loads any saved report draft, fetches its report and lets ShouldRestoreDraft decide,
 * using the unclean-shutdown flag, whether to offer it. If offered, the user chooses between
 * RestoreDraftAsync and discarding; otherwise the draft is cleared without asking.
 */
using App.Core.Data;
using App.Bootstrap;
using App.Infrastructure.Diagnostics;
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task HandleStartupDraftAsync()
    {
        ReportDraftSnapshot? snapshot = this.reportDraftService.TryLoadDraft();
        if (snapshot == null)
        {
            return;
        }

        // The report may be null; it goes to ShouldRestoreDraft unchanged.
        VeldaNex.Core.Entities.DailyReport? report = await this.reportRepository.GetAsync(snapshot.ReportId).ConfigureAwait(false);
        if (ShouldRestoreDraft(snapshot, report, this.reportDraftService.HasUncleanShutdown))
        {
            // The UTC save time is shown in the device's local zone inside the localized prompt.
            string es = snapshot.SavedAtUtc.ToLocalTime().ToString("yyyy/MM/dd HH:mm");
            string format_invariant_2 = string.Format(this.localizationService.Get("DraftRestorePrompt"), es);
            if (await ShellDialogs.ShowConfirm(this.localizationService.Get("DraftRestoreTitle"), format_invariant_2, this.localizationService.Get("DraftRestoreRestore"), this.localizationService.Get("DraftRestoreDiscard")).ConfigureAwait(false))
            {
                try
                {
                    await this.RestoreDraftAsync(snapshot).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // A restore failure is logged and shown rather than rethrown, and the draft is
                    // left stored.
                    AppDiagnostics.Warn("MainShell startup draft handling failed", ex.Message, ex);
                    await ShellDialogs.ShowAlert(this.localizationService.Get("DraftRestoreTitle"), "Startup handling error: " + ex.Message, "OK").ConfigureAwait(false);
                }
            }
            else
            {
                // Declining the prompt discards the stored draft.
                await this.reportDraftService.ClearDraftAsync().ConfigureAwait(false);
            }
        }
        else
        {
            // A draft not worth restoring is discarded without prompting.
            await this.reportDraftService.ClearDraftAsync().ConfigureAwait(false);
        }
    }
}
