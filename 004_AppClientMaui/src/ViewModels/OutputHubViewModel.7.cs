/*
 * Drives the output hub's navigation, import and output-folder actions. Most actions first check
 * the shared reportSession (active report or selected well) and set StatusText instead of
 * proceeding when a check fails. Export data comes from the repository and is merged with the
 * session's in-memory report. Suite imports go through one wrapper that turns every failure into a
 * status message before the result is applied. Picking an output folder saves it to app settings
 * and copies it to both the view model and the session.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using VeldaNex.Core.WellFiles;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Core.Import;
using App.Core.Settings;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
    private async Task<List<DailyReport>?> GetDailyReportsAsync()
    {
        // A null return tells callers that validation failed and they should stop.
        if (!await ValidateInputsAsync())
        {
            return null;
        }

        // Well is dereferenced with ! only after ValidateInputsAsync has returned true.
        var loaded = await reportRepository.ListFullByWellAsync(reportSession.Well!.Id);
        // Combines the stored reports with the session's current report, so edits not yet saved
        // are included in the export.
        return VeldaNex.Core.Export.ActiveReportExportMerge.Merge(loaded, reportSession.Report);
    }

    /// <summary>
    /// 选井 picker。
    /// </summary>
    private async Task<VeldaNex.Core.Import.MudProWellListItem?> PickWellAsync(IReadOnlyList<VeldaNex.Core.Import.MudProWellListItem> wells)
    {
        var options = wells.Select(x => x.PickerDisplay).ToList();
        var picked = await overlayPickerService.PickOptionAsync(localizationService.Get(global::Resources.StringTable.aXi()), options);
        if (string.IsNullOrEmpty(picked))
        {
            return null;
        }

        // The options list is built from wells in the same order, so the index of the chosen
        // string is the well's index. If two wells share a PickerDisplay, IndexOf returns the
        // first one, so picking either gives the earlier well.
        var idx = options.IndexOf(picked);
        return idx >= 0 && idx < wells.Count ? wells[idx] : null;
    }

    private async Task OpenPrintPreviewAsync()
    {
        if (!reportSession.HasActiveReport)
        {
            StatusText = localizationService.Get(global::Resources.StringTable.aXj());
            return;
        }

        if (!await ValidateInputsAsync())
        {
            return;
        }

        // Print preview requires both an active report and valid inputs. The well comparison page
        // below opens with no checks.
        await shellOverlayService.PushAsync<PrintPreviewPage>();
    }

    private async Task OpenWellComparisonAsync()
    {
        await shellOverlayService.PushAsync<WellComparisonPage>();
    }

    private async Task OpenImportTextAsync()
    {
        if (!reportSession.HasActiveReport)
        {
            StatusText = localizationService.Get(global::Resources.StringTable.aXj());
            return;
        }

        await shellOverlayService.PushAsync<ImportTextPage>();
    }

    private async Task OpenRecapAsync()
    {
        // Recap needs only a selected well, not an active report. The well id is passed to the
        // page as a string parameter.
        if (reportSession.Well is null)
        {
            StatusText = localizationService.Get(global::Resources.StringTable.aXk());
            return;
        }

        await shellOverlayService.PushAsync<RecapPage>(new Dictionary<string, object> { [global::Resources.StringTable.TM()] = reportSession.Well.Id.ToString(), });
    }

    private async Task<WellImportConflictAction> ResolveImportConflictAsync(string wellName)
    {
        var localWells = await wellRepository.ListAsync();
        // Names are matched ignoring case, and the first local well found wins.
        var match = localWells.FirstOrDefault(w => string.Equals(w.WellName, wellName, StringComparison.OrdinalIgnoreCase));
        if (match is null)
        {
            // When no local well has that name, the import goes ahead as new without asking the
            // user.
            return WellImportConflictAction.UseNew;
        }

        var reportCount = await wellRepository.ReportCountAsync(match.Id);
        // The prompt shows the well name and how many reports the existing well already holds.
        return await overlayPickerService.PickImportConflictAsync(
            global::Resources.StringTable.BkL() + wellName + global::Resources.StringTable.Bkl() + reportCount + global::Resources.StringTable.BkM()
        );
    }

    private async Task LoadImportResultAsync(Func<Task<VeldaNexImportResult?>> importFunc)
    {
        VeldaNexImportResult? imp;
        // Import errors are caught here and shown in StatusText, so they never reach the command
        // caller.
        try
        {
            imp = await importFunc();
        }
        catch (global::VeldaNex.Core.Import.MudProImportException mpe)
        {
            StatusText = mpe.Message;
            return;
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
            return;
        }

        // A null result sets a status message and skips ApplyImportResultAsync.
        if (imp == null)
        {
            StatusText = global::Resources.StringTable.BLx();
            return;
        }

        await ApplyImportResultAsync(imp);
    }

    private async Task RunSuiteFileImportAsync()
    {
        await LoadImportResultAsync(ImportSuiteFileAsync);
    }

    private async Task RunSuiteFolderImportAsync()
    {
        await LoadImportResultAsync(ImportSuiteFolderAsync);
    }

    [RelayCommand]
    private async Task BrowseOutput()
    {
        var folder = await folderPickerService.PickFolderAsync();
        // Validation can clear the picked folder. A null or blank result leaves the settings and
        // current folder unchanged.
        folder = await ExportPathHelper.ValidatePickedFolderAsync(folder);
        if (string.IsNullOrWhiteSpace(folder))
        {
            return;
        }

        // The folder is saved first, then copied to OutputFolder and the session so both use the
        // same path.
        var snap = appSettingsStore.Load();
        snap.DefaultOutputDirectory = folder;
        appSettingsStore.Save(snap);
        OutputFolder = folder;
        reportSession.OutputFolder = folder;
        StatusText = localizationService.Get(global::Resources.StringTable.aww()) + global::Resources.StringTable.gq() + folder;
    }
}
