/*
 * Holds the main shell's export commands. Each command checks that a well (and for one, a report)
 * is selected, asks for a save path, writes the file through an exporter or service, then sets
 * ExportStatus to the path and reveals the file. Both recap commands share RunRecapAsync and pass
 * in their own export delegate and file-name prefix. Missing data or a cancelled save prompt ends
 * most commands silently, while exporter exceptions appear in an error dialog.
 */
using App.Client.Maui.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Alerts;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using System.IO;
using App.Core.Import;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using VeldaNex.Core.Export;
using App.Bootstrap;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    [RelayCommand]
    private async Task ExportRecapInventory()
    {
        await RunRecapAsync(ExportInventorySheet, StringTable.Bka());
    }

    /// <summary>
    /// The summary is built before the save prompt, so a null summary ends the command without
    /// showing a dialog. The file name is the prefix, a separator string, the well name and a
    /// suffix string. Only the export delegate and RevealFile sit inside the try, so failures in
    /// building the summary or in prompting are not caught here.
    /// </summary>
    private async Task RunRecapAsync(Action<RecapSummary, string> export, string fileNamePrefix)
    {
        if (currentWell is null) return;
        var summary = await BuildRecapAsync();
        if (summary is null) return;
        var path = await FileExportHelper.PromptSavePathAsync(
            string.Concat(fileNamePrefix, StringTable.BkB(), currentWell.Name, StringTable.uV()), StringTable.Bkb());
        if (path is null) return;
        try
        {
            export(summary, path);
            ExportStatus = $"{StringTable.BKw()}{path}";
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportRecapTour()
    {
        await RunRecapAsync(ExportTourSheet, StringTable.BkC());
    }

    [RelayCommand]
    private async Task ExportTwoPageDaily()
    {
        if (currentWell is null) return;
        // A null result ends the command, but an empty list is still passed to the exporter,
        // unlike in ExportWellExchange.
        var allReports = await LoadReportsAsync();
        if (allReports is null) return;
        var path = await FileExportHelper.PromptSavePathAsync(
            string.Concat(StringTable.Bkc(), currentWell.Name, StringTable.uV()), StringTable.BkD());
        if (path is null) return;
        try
        {
            TwoPageDailyExporter.Export(currentWell, allReports, path);
            ExportStatus = $"{StringTable.BKw()}{path}";
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportMudVolumeAccounting()
    {
        if (currentReport is null || currentWell is null) return;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"{StringTable.Bkd()}{currentWell.Name}{StringTable.BKv()}{currentReport.ReportNumber}{StringTable.uV()}", StringTable.BkE());
        if (path is null) return;
        try
        {
            // The report is saved only after a path is chosen and inside the try, so a failed save
            // stops the export and a thrown save error reaches the same error dialog.
            if (!await TrySaveAsync()) return;
            MudVolumeAccountingExporter.Export(currentWell, currentReport, path);
            ExportStatus = $"{StringTable.BKw()}{path}";
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            await ShowErrorAsync(ex.Message, StringTable.BKU());
        }
    }

    [RelayCommand]
    private async Task ExportWellExchange()
    {
        // This command alerts instead of returning silently when no well is selected or the well
        // has no reports.
        if (currentWell is null)
        {
            await ShellDialogs.ShowAlert(StringTable.Bke(), StringTable.aXL(), StringTable.uu());
            return;
        }
        var allReports = await LoadReportsAsync();
        if (allReports is null) return;
        if (allReports.Count == 0)
        {
            await ShellDialogs.ShowAlert(StringTable.Bke(), StringTable.BkF(), StringTable.uu());
            return;
        }
        // The operator and name are joined and trimmed, and each invalid file-name character is
        // replaced, so a '/' in the operator becomes '_'.
        var baseName = string.Concat(currentWell.Operator, StringTable.Ts(), currentWell.Name).Trim();
        foreach (var invalid in Path.GetInvalidFileNameChars())
        {
            baseName = baseName.Replace(invalid, '_');
        }
        var path = await FileExportHelper.PromptSavePathAsync(
            string.Concat(baseName, StringTable.Bkf()), StringTable.BkG());
        if (path is null) return;
        // There is no try here, so an exception from ExportAsync leaves the command. A failed
        // outcome with a null Error falls back to a string-table message.
        var outcome = await wellExchangeService.ExportAsync(currentWell, allReports, path);
        if (!outcome.Success)
        {
            await ShellDialogs.ShowAlert(StringTable.Bke(), outcome.Error ?? StringTable.Bkg(), StringTable.uu());
            return;
        }
        ExportStatus = $"{StringTable.BkH()}{path}";
        ReportOutputPaths.RevealFile(path);
    }

    [RelayCommand]
    private async Task OpenWellComparison()
    {
        await shellOverlayService.PushAsync<WellComparisonPage>(null);
    }

    [RelayCommand]
    private async Task ExportWitsml()
    {
        // Passes the writer and the file-name builder as delegates to the shared ExportReportAsync
        // path.
        await ExportReportAsync(ExportWitsmlReportAsync, GetWitsmlFileName);
    }
}
