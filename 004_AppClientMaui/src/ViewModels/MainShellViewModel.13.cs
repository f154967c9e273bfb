/*
 * Imports a picked WITSML or XML file as a well, starts up the main shell, and gathers the open
 * well's reports merged with the open report. The import parses the file first, asks how to
 * resolve a same-name well, then writes through the exchange service and reopens the workspace on
 * the result. Startup initializes the database, loads menu and workspace, reopens the last well,
 * and sets isEditingLocked so later calls take a short refresh path.
 */
using System.Text.RegularExpressions;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    [RelayCommand]
    public async Task ImportWitsmlOrXml()
    {
        var pick = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.Witsml,
            PickerTitle = Lang.T("dialog.importFileTitle")
        });
        // A null pick means the user cancelled the picker, so nothing is parsed.
        if (pick is null)
            return;

        VeldaNex.Core.WellFiles.VeldaNexImportResult parsed;
        try
        {
            // Parsing happens before any repository access, so a file that fails to parse is
            // reported in an alert and nothing is written.
            parsed = VeldaNex.Core.Import.WitsmlImportService.Import(pick.FullPath);
        }
        catch (VeldaNex.Core.Import.MudProImportException mex)
        {
            await ShellDialogs.ShowAlert(Lang.T("dialog.importFailedTitle"), mex.Message, Lang.T("dialog.ok"));
            return;
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert(Lang.T("dialog.importFailedTitle"), ex.Message, Lang.T("dialog.ok"));
            return;
        }

        var importWellName = parsed.Well.Name.Trim();
        var allWells = await wellRepository.ListAsync();
        // Names match whole and case-insensitively after trimming on both sides; the escaped
        // pattern keeps characters like dots literal, so " Well.A " matches "well.a" but not
        // "WellXA".
        var existing = allWells.FirstOrDefault(w =>
            Regex.IsMatch(w.Name.Trim(), $"^{Regex.Escape(importWellName)}$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        // ReplaceAll is only the default for when no same-name well exists; a match overwrites it
        // with the user's choice.
        var conflictAction = global::App.Core.Import.WellImportConflictAction.ReplaceAll;
        if (existing is not null)
        {
            var count = await wellRepository.ReportCountAsync(existing.Id);
            conflictAction = await overlayPickerService.PickImportConflictAsync(
                $"已存在同名井「{importWellName}」。\nWorkspace：{count} 份报告。\n\n点击「覆盖所有报告」按 Well 全量覆盖；点击「新建另存」另存为新井。");
            if (conflictAction == global::App.Core.Import.WellImportConflictAction.Cancel)
                return;
        }

        var outcome = await wellExchangeService.ImportParsedAsync(parsed, conflictAction);
        if (!outcome.Success || outcome.Well is null)
        {
            await ShellDialogs.ShowAlert(Lang.T("dialog.importFailedTitle"), outcome.Error ?? Lang.T("dialog.importUnknownError"), Lang.T("dialog.ok"));
            return;
        }

        // The workspace is reloaded first so Wells holds the imported well before it is looked up
        // by id and opened.
        await LoadWorkspaceAsync();
        var target = Wells.FirstOrDefault(w => w.Id == outcome.Well.Id);
        if (target is not null)
            await OpenWellAsync(target);
        await ShellDialogs.ShowAlert(
            Lang.T("dialog.importFileTitle"),
            string.Format(Lang.T("dialog.importDoneMessage"), outcome.Well.Name, outcome.ReportCount, outcome.SourceFormat),
            Lang.T("dialog.ok"));
    }

    public async Task InitializeUiAsync()
    {
        // The flag is set only at the end of a full run, so repeat calls just refresh the report
        // and offer; a corrupt database returns early and leaves the flag unset.
        if (isEditingLocked)
        {
            await RefreshSelectedReportAsync();
            await trialOfferPresenter.TryPresentAsync();
            return;
        }

        try
        {
            await databaseInitializer.InitializeAsync();
        }
        catch (DatabaseCorruptException ex)
        {
            StatusBarText = Lang.T("dbInitFailed");
            await ShellDialogs.ShowAlert(Lang.T("dialog.databaseCorruptTitle"), ex.Message, Lang.T("dialog.ok"));
            return;
        }

        await RefreshAfterSyncAsync();

        await CheckForUpdatesAsync();

        await LoadMenuAsync();

        await LoadWorkspaceAsync();

        var st = settingsStore.Load();
        WellListItem? pick = null;
        // Prefers the last well if it still exists, otherwise the first listed well.
        if (st.LastWellId is { } lw)
            pick = Wells.FirstOrDefault(w => w.Id == lw);
        pick ??= Wells.FirstOrDefault();

        if (pick is not null)
            await OpenWellAsync(pick);
        else
        {
            WellTitle = Lang.T("workspace.selectWell");
            MetaWell = Lang.T("workspace.selectWell");
            ClearReportSelection();
            // With no well to open, the saved last well and report ids are cleared so a later
            // start does not look for them.
            var s = settingsStore.Load();
            s.LastWellId = null;
            s.LastReportId = null;
            settingsStore.Save(s);
        }

        // Cloud sync is applied only when a well is open and the setting is enabled.
        if (currentWell is not null && settingsStore.Load().EnableCloudSync)
            await ApplyCloudSyncChangeAsync();

        RefreshSyncDisplay();
        isEditingLocked = true;

        await trialOfferPresenter.TryPresentAsync();
    }

    /// <summary>Saves the open report when needed, then lists the current well's full reports merged with it.</summary>
    private async Task<List<VeldaNex.Core.Entities.DailyReport>?> GetActiveFullReportsAsync()
    {
        // An empty list means no well is open; null means saving the open unlocked report failed,
        // so callers can tell the two apart.
        if (currentWell is null) return new List<VeldaNex.Core.Entities.DailyReport>();
        if (currentReport is not null && !IsReportLocked)
        {
            if (!await TrySaveAsync()) return null;
        }
        var all = await reportRepository.ListFullByWellAsync(currentWell.Id);
        return VeldaNex.Core.Export.ActiveReportExportMerge.Merge(all, currentReport);
    }
}
