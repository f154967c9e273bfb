/*
 * Drives the shell's report workflow: finishing the current report into output files, saving
 * drafts, creating the next numbered report, opening the resulting file and choosing the output
 * folder. Most paths first copy the typed meta report number onto the report through
 * ApplyMetaReportNo, then save or finish through the sessions service, and report the outcome with
 * a localized toast. The shared state is currentWell, currentReport, IsShowingOutput and
 * OutputFolderPath. After finishing or hiding output, the AI insight line and the status bar text
 * are rebuilt from that state. Draft creation holds the DraftIo lock so it cannot overlap other
 * work that waits on the same lock.
 */
using App.Bootstrap;
using App.Client.Maui.Interfaces;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Core.Settings;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Sync;
using App.Shared.Contracts;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Output;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    [RelayCommand]
    private async Task LoadShellAsync()
    {
        // An exception while finishing shows a failure toast and still falls through to the
        // insight and status refresh below, whereas a failed validation returns early and skips
        // that refresh.
        try
        {
            if (currentReport is not null && currentWell is not null)
            {
                // The meta report number is applied before finishing so the saved draft and the
                // output both carry it.
                ApplyMetaReportNo();
                var snap = settingsStore.Load();
                var (validation, packet) = await ReportFinishService.FinishReportAsync(
                    _sessions,
                    currentWell,
                    currentReport,
                    OutputFolderPath,
                    snap,
                    saveDraft: true,
                    ioLocks: _ioLocks);
                if (!validation.IsValid)
                {
                    ToastService.Show(localizationService.Get(MauiLocKeys.ToastValidationFix), ToastKind.Warning);
                    return;
                }

                // Output view is switched on only after validation passes, and UpdateAiInsight
                // depends on this flag to show its line.
                IsShowingOutput = true;
                ToastService.Show(localizationService.Get(MauiLocKeys.ToastOutputComplete), ToastKind.Success);
            }
        }
        catch
        {
            ToastService.Show(localizationService.Get(MauiLocKeys.ToastOutputFailed), ToastKind.Error);
        }

        UpdateAiInsight();
        StatusBarText = BuildStatusText();
    }

    private void UpdateAiInsight()
    {
        // The insight line is shown only while output is visible for a loaded well and report with
        // the AI setting on; in every other case it is hidden and cleared.
        if (!MudAiEnabled || currentReport is null || currentWell is null || !IsShowingOutput)
        {
            ShowOutputAiInsight = false;
            OutputAiInsight = string.Empty;
            return;
        }

        var analysis = MudAiInsightEngine.Analyze(currentWell, currentReport);
        ShowOutputAiInsight = true;
        // With 2 errors, 1 warning and a first insight, the text becomes "AI insights: 2 errors, 1
        // warnings — Title: Detail". If no insight is listed, only the counts are shown.
        if (analysis.ErrorCount + analysis.WarningCount > 0)
        {
            var top = analysis.Insights.FirstOrDefault();
            OutputAiInsight = top is null
                ? $"AI insights: {analysis.ErrorCount} errors, {analysis.WarningCount} warnings for this report."
                : $"AI insights: {analysis.ErrorCount} errors, {analysis.WarningCount} warnings — {top.Title}: {top.Detail}";
        }
        else
        {
            OutputAiInsight = "AI insights: no issues flagged for this report.";
        }
    }

    private void NavigateToOutput() => GoToOutputCommand.ExecuteAsync(null);

    [RelayCommand]
    private void HideOutput()
    {
        IsShowingOutput = false;
        StatusBarText = BuildStatusText();
    }

    [RelayCommand]
    private void SelectOutputTab(object? parameter)
    {
        // Empty or whitespace keys are ignored, so the current tab stays selected.
        var tab = ContextResolver.ResolveKey(parameter);
        if (!string.IsNullOrWhiteSpace(tab))
            SelectedOutputTab = tab;
    }

    private void ApplyMetaReportNo()
    {
        if (currentReport is null || currentWell is null) return;
        // A non-numeric MetaReportNo leaves the existing ReportNumber unchanged, but the finalize
        // step still runs.
        if (int.TryParse(MetaReportNo, out var reportNo))
            currentReport.ReportNumber = reportNo;

        ReportContextSync.FinalizeAfterTabsApply(currentWell, currentReport);
    }

    private void CaptureFingerprint() =>
        lastFingerprint = currentReport is null ? null : ReportChangeFingerprint.From(currentReport);

    private async Task<bool> SyncReportAsync(bool allowWhenLocked = false)
    {
        // Returns true when no report is loaded. Otherwise the decision is left to SavePromptGate,
        // which receives the report-tab check, the baseline fingerprint and OpenReportAsync as the
        // save callback.
        if (currentReport is null) return true;
        LogFingerprintDiff(allowWhenLocked);
        var reportId = currentReport.Id;
        return await SavePromptGate.EnsureSavedBeforeLeavingAsync(
            MudReportConstants.IsReportTabKey(CurrentSection),
            lastFingerprint,
            reportId,
            allowWhenLocked,
            () => OpenReportAsync(reportId, allowWhenLocked));
    }

    private void LogFingerprintDiff(bool allowWhenLocked)
    {
        if (currentReport is null) return;
        var currentFp = ReportChangeFingerprint.From(currentReport);
        // A missing baseline compares as an empty string, so firstDiff stays 0.
        var baselineFp = lastFingerprint ?? string.Empty;
        var firstDiff = 0;
        // firstDiff stops at the first mismatched index or at the shorter length. For example,
        // "abcX" against "abcY" gives 3.
        while (firstDiff < currentFp.Length && firstDiff < baselineFp.Length && currentFp[firstDiff] == baselineFp[firstDiff])
            firstDiff++;

        AppDiagnostics.Info(
            "PromptSaveEvaluate",
            $"locked={allowWhenLocked}, firstDiff={firstDiff}, current={GetSnippet(currentFp, firstDiff)}, baseline={GetSnippet(baselineFp, firstDiff)}");
    }

    private async Task<bool> OpenReportAsync(Guid reportId, bool allowWhenLocked)
    {
        // The id check returns false if the current report has changed since the callback was
        // built.
        if (currentReport is null || reportId != currentReport.Id) return false;
        // A completed well blocks saving unless the caller explicitly allows locked saves.
        if (currentWell is not null && WellDataLocking.IsWellCompleted(currentWell) && !allowWhenLocked)
        {
            ToastService.Show(WellDataLocking.CompletedClosedMessage, ToastKind.Warning);
            return false;
        }

        ApplyMetaReportNo();
        try
        {
            await _sessions.SaveDraftAsync(currentReport);
            return true;
        }
        catch
        {
            ToastService.Show(localizationService.Get(MauiLocKeys.ToastSaveFailed), ToastKind.Error);
            return false;
        }
    }

    private void PushSessionContext()
    {
        activeReportSession.SetContext(currentWell, currentReport, OutputFolderPath);
    }

    private static Dictionary<string, object> BuildReportRouteParameters(Guid reportId) =>
        new() { ["reportId"] = reportId.ToString() };

    [RelayCommand]
    private async Task ShareReportAsync()
    {
        try
        {
            var picked = await DesktopSaveDialog.PickFolderAsync();
            // A cancelled or blank pick leaves the output folder unchanged.
            if (picked is null || string.IsNullOrWhiteSpace(picked)) return;
            ChangeOutputFolder(picked);
        }
        catch (Exception ex)
        {
            ToastService.Show(ex.Message, ToastKind.Error);
        }
    }

    [RelayCommand]
    private async Task PrintSummaryAsync()
    {
        try
        {
            // In output view the report is finished again without the saveDraft flag, and a
            // validation failure stops before any file is opened. In a report section the draft is
            // saved instead.
            if (IsShowingOutput)
            {
                if (currentReport is not null && currentWell is not null)
                {
                    var snap = settingsStore.Load();
                    var (validation, _) = await ReportFinishService.FinishReportAsync(_sessions, currentWell, currentReport, OutputFolderPath, snap);
                    if (!validation.IsValid)
                    {
                        ToastService.Show(localizationService.Get(MauiLocKeys.ToastValidationFix), ToastKind.Warning);
                        return;
                    }
                }
            }
            else if (IsReportSectionActive)
            {
                ApplyMetaReportNo();
                await _sessions.SaveDraftAsync(currentReport!);
            }

            var snapForPath = settingsStore.Load();
            // Uses the chosen folder, or the configured default when none is chosen.
            // usedReportFile decides which toast text is shown.
            var (target, usedReportFile) = OutputTargetFile.ResolveForCopy(OutputFolderPath ?? snapForPath.DefaultOutputDirectory, currentReport);
            // When the desktop dialog cannot be opened for the target, the system launcher opens
            // the file instead.
            if (!DesktopSaveDialog.TryOpenDialog(target))
                await Launcher.Default.OpenAsync(new OpenFileRequest(target));

            ToastService.Show(
                usedReportFile
                    ? localizationService.Get(MauiLocKeys.ToastReportFileOpened)
                    : localizationService.Get(MauiLocKeys.ToastOutputFileOpened),
                ToastKind.Info);
        }
        catch (Exception ex)
        {
            ToastService.Show(ex.Message, ToastKind.Error);
        }
    }

    [RelayCommand(CanExecute = nameof(IsReportEditable))]
    private async Task EnterEditModeAsync()
    {
        if (currentWell is null) return;
        await SwitchToReportAsync(MudReportConstants.SectionMeta);
        // Returns unless the switch actually landed on the meta section.
        if (SelectedSection != MudReportConstants.SectionMeta) return;

        var snap = settingsStore.Load();
        await _ioLocks.DraftIo.WaitAsync();
        try
        {
            // Numbering continues from the highest existing number rather than from the count.
            // Reports 1, 2 and 5 give 6, and an empty list gives 1.
            var nextNumber = ActiveReports.Count == 0
                ? 1
                : ActiveReports.Max(r => r.ReportNumber) + 1;
            var draft = DailyReportCopyFactory.CreateNewReport(currentWell, nextNumber, DateOnly.FromDateTime(DateTime.Today));
            ReportDateSelectionBinder.ApplyLatestReportRates(currentWell, draft, ActiveReports);

            var dir = OutputFolderPath ?? snap.DefaultOutputDirectory;
            await _sessions.SaveDraftAsync(draft);

            // The draft joins the list only after SaveDraftAsync succeeds; a failure shows the
            // error toast and leaves the list unchanged.
            ActiveReports.Add(draft);
            SetActiveReport(draft);
            LoadPayloadIntoTabs(draft);
            StatusBarText = $"{localizationService.Get("NewReportOn")} {dir} · {BuildStatusText()}";
            ToastService.Show(localizationService.Get(MauiLocKeys.ToastNewReportCreated), ToastKind.Success);
        }
        catch (Exception)
        {
            ToastService.Show(localizationService.Get(MauiLocKeys.ToastNewReportFailed), ToastKind.Error);
        }
        finally
        {
            // Released on success and on failure alike, so later draft I/O is not left waiting.
            _ioLocks.DraftIo.Release();
        }
    }

    private string BuildStatusText()
    {
        if (currentReport is null)
        {
            // Without a report, the sync status, when present, replaces the no-report text.
            if (!string.IsNullOrWhiteSpace(SyncStatus))
                return SyncStatus;
            return localizationService.Get(MauiLocKeys.StatusNoReport);
        }

        var text = IsShowingOutput
            ? string.Format(localizationService.Get(MauiLocKeys.StatusOutputReport), currentReport.ReportNumber)
            : $"{string.Format(localizationService.Get(MauiLocKeys.StatusReportNumber), currentReport.ReportNumber)} · {currentReport.ReportDate:yyyy-MM-dd}";
        if (IsReportLocked)
            text = text + " · " + localizationService.Get(MauiLocKeys.StatusReportLocked);

        // Reads the AI setting from the settings store rather than from MudAiEnabled, and runs a
        // fresh analysis every time the text is built.
        if (settingsStore.Load().EnableMudAi && currentWell is not null)
        {
            var analysis = MudAiInsightEngine.Analyze(currentWell, currentReport);
            if (analysis.ErrorCount + analysis.WarningCount > 0)
                text = text + " · " + string.Format(localizationService.Get(MauiLocKeys.StatusAiIssues), analysis.ErrorCount, analysis.WarningCount);
        }

        if (!string.IsNullOrWhiteSpace(SyncStatus))
            text = text + " · " + SyncStatus;
        return text;
    }

    private void ResolveOutputFolder()
    {
        var snap = settingsStore.Load();
        string initialRoot;
        if (currentWell is null)
        {
            // With no well, the configured default directory is used, and the built-in root is the
            // fallback when that setting is null.
            initialRoot = snap.DefaultOutputDirectory ?? ReportOutputPaths.DefaultOutputRoot;
        }
        else
        {
            initialRoot = ReportOutputPaths.ResolveForWell(currentWell, snap.DefaultOutputDirectory);
        }

        OutputFolderPath = initialRoot;
        // The resolved folder is pushed to the active session together with the current well and
        // report.
        PushSessionContext();
    }
}
