/*
 * Runs the output hub's export and import commands. It builds a comparison chart from the first
 * two wells in the repository, writes WITSML and Word exports through RunExportAsync, and writes a
 * WITSML package for the active report. It also pulls a fluids report from the configured WITSML
 * server and imports Calvorix Excel or MudPro files. The active well and report come from
 * reportSession, and outcomes are reported through StatusText. Fetched and MudPro payloads both go
 * to ApplyImportResultAsync, and a successful Calvorix import asks the shell to refresh.
 */
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Import;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Reports;
using VeldaNex.Core.Services;
using VeldaNex.Core.WellFiles;
using VeldaNex.Core.WellFiles.Units;
using VeldaNex.Core.Witsml;
using VeldaNex.Data.Repositories;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
    private async Task CompareWellDataAsync()
    {
        // The repository list is loaded on every call, and its order decides which wells are
        // compared.
        var wells = await wellRepository.ListAsync();
        // With fewer than two wells nothing can be compared. With more than two, only the first
        // two entries are used.
        if (wells.Count < 2)
        {
            StatusText = LocalizationStrings.WellComparisonNeedTwoWells;
            return;
        }

        var filePath = await FileExportHelper.PromptSavePathAsync(
            LocalizationStrings.WellComparisonReportTitle,
            localizationService.Get(LocalizationStrings.WellComparisonReportDefaultFileName));
        // A null path means the save dialog was dismissed, so the method returns quietly.
        if (filePath is null) return;

        try
        {
            var wellA = wells[0];
            var wellB = wells[1];
            // Full reports are loaded for each well separately, so the chart gets each well's own
            // history.
            var reportsA = await reportRepository.ListFullByWellAsync(wellA.Id);
            var reportsB = await reportRepository.ListFullByWellAsync(wellB.Id);
            WellComparisonChartExporter.Export(wellA, reportsA, wellB, reportsB, filePath);

            StatusText = LocalizationStrings.ExportSuccess + filePath;
            ReportOutputPaths.RevealFile(filePath);
        }
        catch (Exception ex)
        {
            // Any failure while loading or writing is shown as the status message instead of
            // propagating out of the command.
            StatusText = ex.Message;
        }
    }

    private async Task ExportWitsmlReportAsync()
    {
        // The file-name suggester and the writer are passed as delegates, so the prompt-and-write
        // flow lives only in RunExportAsync.
        await RunExportAsync(SuggestWitsmlFileName, ExportWitsml);
    }

    private async Task ExportWordReportAsync()
    {
        await RunExportAsync(SuggestWordFileName, ExportWord);
    }

    [RelayCommand]
    private async Task WitsmlPackageExportAsync()
    {
        // The package is built from the session's current well and report, so without an active
        // report there is nothing to export.
        if (!reportSession.HasActiveReport)
        {
            StatusText = localizationService.Get(LocalizationStrings.NoActiveReport);
            return;
        }

        // A false result from validation stops the export before any folder is created.
        if (!await ValidateInputsAsync())
            return;

        ReportOutputPaths.EnsureExists(OutputFolder);
        // The folder name is the well name followed by the report date as eight digits in yyyyMMdd
        // form. The well name is inserted unchanged.
        var outDir = Path.Combine(
            OutputFolder,
            $"WITSML_{reportSession.Well.Name}_{reportSession.Report.ReportDate:yyyyMMdd}");
        try
        {
            var writtenPaths = WitsmlExportService.ExportWellPackage(
                reportSession.Well,
                reportSession.Report,
                outDir);
            // The count of written XML files decides both the message and whether the folder is
            // revealed.
            StatusText = writtenPaths.Count > 0
                ? $"WITSML 发送包已生成 {writtenPaths.Count} 个 XML：{outDir}"
                : "没有可导出的 WITSML 记录";
            if (writtenPaths.Count > 0)
                ReportOutputPaths.RevealFile(outDir);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task WitsmlFetchAsync()
    {
        // Settings are reloaded on each fetch, so server changes take effect without restarting.
        var settings = appSettingsStore.Load();
        if (!settings.WitsmlServer.IsConfigured)
        {
            StatusText = LocalizationStrings.WitsmlNotConfigured;
            // The alert is only shown when a Shell exists, but the status text is set either way.
            if (Shell.Current is not null)
            {
                await ShellDialogs.ShowAlert(
                    LocalizationStrings.WitsmlFetchTitle,
                    StatusText,
                    LocalizationStrings.StandardDialogOk);
            }
            return;
        }

        // The session's well name is used when present. Otherwise the user is prompted, and a
        // blank answer or cancel aborts the fetch.
        var wellName = reportSession.Well?.Name;
        if (string.IsNullOrWhiteSpace(wellName))
        {
            wellName = await ShellDialogs.ShowPrompt(
                LocalizationStrings.WitsmlFetchWellNamePrompt,
                LocalizationStrings.WitsmlFetchWellNameMessage,
                LocalizationStrings.StandardDialogOk,
                LocalizationStrings.StandardDialogCancel,
                null,
                120,
                null,
                LocalizationStrings.WitsmlFetchWellNameInitialValue);

            if (string.IsNullOrWhiteSpace(wellName))
            {
                StatusText = LocalizationStrings.WitsmlFetchWellNameRequired;
                return;
            }
        }

        // The rig falls back to a default when there is no session well or it has no rig.
        var rigName = reportSession.Well?.Rig ?? LocalizationStrings.WitsmlFetchDefaultRig;

        StatusText = LocalizationStrings.WitsmlFetchInProgress;

        // CancellationToken.None means the fetch cannot be cancelled from here.
        var (success, result, message) = await WitsmlRemoteFetchService.FetchFluidsReportAsync(
            settings.WitsmlServer,
            wellName,
            rigName,
            CancellationToken.None);

        // Both a failure flag and a missing result are treated as failure. The service message is
        // shown if it has one, otherwise a generic failure string.
        if (!success || result is null)
        {
            StatusText = message ?? LocalizationStrings.WitsmlFetchFailed;
            return;
        }

        await ApplyImportResultAsync(result);
    }

    [RelayCommand]
    private async Task ImportCalvorixAsync()
    {
        // The import is tied to the selected well's Id, so a well must be chosen first.
        if (reportSession.Well is null)
        {
            StatusText = localizationService.Get(LocalizationStrings.SelectWellFirst);
            return;
        }

        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.Excel,
            PickerTitle = localizationService.Get(LocalizationStrings.ImportCalvorixPickerTitle)
        });
        if (file is null) return;

        var outcome = await calvorixImportService.ImportAsync(reportSession.Well.Id, file.FullPath);
        StatusText = outcome.Success
            ? (outcome.WasMerge
                ? LocalizationStrings.ImportCalvorixSuccessMerged
                : LocalizationStrings.ImportCalvorixSuccessCreated)
            : (outcome.Error ?? LocalizationStrings.ImportCalvorixFailed);
        // The shell is refreshed only after a successful import and only when a refresh callback
        // has been set. It receives the well and the imported report's Id.
        if (outcome.Success && reportSession.RefreshShellAfterImportAsync is not null)
            await reportSession.RefreshShellAfterImportAsync(reportSession.Well.Id, outcome.ReportId);
    }

    [RelayCommand]
    private async Task ImportMudProAsync()
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudPro,
            PickerTitle = localizationService.Get(LocalizationStrings.ImportMudProTitle)
        });

        if (file is null)
            return;

        // The payload is declared outside the try block so that it can be applied after both catch
        // blocks have returned.
        VeldaNexImportResult payload;
        try
        {
            // PickWellAsync is handed over as a callback, so the import service can ask the user
            // which well receives the data.
            payload = await MudProImportService.ImportFileWithWellPickerAsync(
                file.FullPath,
                PickWellAsync);
        }
        catch (MudProImportException ex)
        {
            StatusText = ex.Message;

            // 用户在选井对话框中点「取消」属预期操作，不再弹出额外的
            // 「导入 MudPro」失败弹窗。
            var isUserCancel = string.Equals(
                ex.Message,
                VeldaNexImportService.UserCancelledWellSelectionMessage,
                StringComparison.Ordinal);
            if (!isUserCancel)
            {
                await ShellDialogs.ShowAlert(
                    localizationService.Get(LocalizationStrings.ImportMudProTitle),
                    ex.Message,
                    LocalizationStrings.StandardDialogOk);
            }
            return;
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
            await ShellDialogs.ShowAlert(
                localizationService.Get(LocalizationStrings.ImportMudProTitle),
                ex.Message,
                LocalizationStrings.StandardDialogOk);
            return;
        }

        await ApplyImportResultAsync(payload);
    }
}
