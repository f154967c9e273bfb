/*
 * Connects the shell's export commands and its menu to the rest of the view model. Each export
 * command checks that a report and a well are active, then awaits PrepareOpenReportForExportAsync,
 * which can stop the export by returning false. CALVORIX and PDF also ask for a readiness
 * confirmation. Word, PowerPoint and WITSML share ExportAsync, which resolves the well's output
 * folder from saved settings, builds the target path from a suggested name and reveals the written
 * file. Failures go through ReportExportErrorAsync, which sets ExportStatus and shows an alert,
 * and MenuActionAsync maps a text action key from the menu to one of these commands or another
 * view model method.
 */
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.Views;
using App.Core.Export;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;
using VeldaNex.Core.AI;
using App.Core.Settings;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using Microsoft.Extensions.DependencyInjection;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Writes the CALVORIX workbook. The file name comes from CalvorixTemplatePaths, not from a suggested
    /// name as the other file exports do. The finished file is opened rather than revealed in its
    /// folder.
    /// </summary>
    [RelayCommand]
    private async Task ExportCalvorixAsync()
    {
        // Both the report and the well must be set. This message goes only to ExportStatus and
        // raises no alert.
        if (_activeReport is null || _activeWell is null)
        {
            ExportStatus = "Select a report first.";
            return;
        }

        // A false result ends the command here, before the user is asked to confirm readiness, and
        // leaves ExportStatus unchanged.
        if (!await PrepareOpenReportForExportAsync())
        {
            return;
        }

        // The CALVORIX and print-preview paths ask for this readiness confirmation. The Word,
        // PowerPoint and WITSML exports in ExportAsync do not.
        if (!await Services.CalvorixExportReadiness.ConfirmExportAsync(_activeWell, _activeReport))
        {
            // Declining the confirmation ends the command without changing ExportStatus.
            return;
        }

        // Settings are read again on every export rather than kept in a field, so the current
        // default output directory is used each time.
        var settings = _settings.Load();
        // The folder is resolved per well from the default directory. EnsureExists is called
        // before the output path is built and handed to the exporter.
        var folder = ReportOutputPaths.ResolveForWell(_activeWell, settings.DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(folder);
        var path = CalvorixTemplatePaths.BuildOutputPath(folder, _activeWell, _activeReport);

        var result = await _export.ExportCalvorixExcelAsync(_activeReport, _activeWell, path);
        // Success alone is not enough: a null FilePath also sends the result to the error branch,
        // and there a null Error becomes the generic "Export failed".
        if (result.Success && result.FilePath is not null)
        {
            ExportStatus = $"Exported: {result.FilePath}";
            ReportOutputPaths.OpenFile(result.FilePath);
        }
        else
        {
            // The second argument replaces the default alert title, so this alert heading differs
            // from the one used by the other file exports.
            await ReportExportErrorAsync(result.Error ?? "Export failed", "CALVORIX export failed");
        }
    }

    /// <summary>
    /// Uses the same guard, preparation and readiness steps as the CALVORIX export but writes no
    /// file itself. After the checks it updates the report session and opens PrintPreviewPage as an
    /// overlay.
    /// </summary>
    [RelayCommand]
    private async Task ExportPdfAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            ExportStatus = "Select a report first.";
            return;
        }

        if (!await PrepareOpenReportForExportAsync())
        {
            return;
        }

        if (!await Services.CalvorixExportReadiness.ConfirmExportAsync(_activeWell, _activeReport))
        {
            return;
        }

        // UpdateActiveReportSession runs only after every check has passed, and it finishes before
        // the preview page is pushed.
        UpdateActiveReportSession();
        await _overlay.PushAsync<PrintPreviewPage>();
    }

    /// <summary>
    /// Each of the three file exports supplies only an exporter and a name suggester. The suggester
    /// lambdas read _activeWell and _activeReport when ExportAsync invokes them, which happens
    /// after its null guard.
    /// </summary>
    [RelayCommand]
    private Task ExportWordAsync() => ExportAsync(
        (r, w, p) => _export.ExportWordAsync(r, w, p),
        () => _export.SuggestWordFileName(_activeWell, _activeReport));

    [RelayCommand]
    private Task ExportPptAsync() => ExportAsync(
        (r, w, p) => _export.ExportPowerPointAsync(r, w, p),
        () => _export.SuggestPowerPointFileName(_activeWell, _activeReport));

    [RelayCommand]
    private Task ExportWitsmlAsync() => ExportAsync(
        (r, w, p) => _export.ExportWitsmlAsync(r, w, p),
        () => _export.SuggestWitsmlFileName(_activeWell, _activeReport));

    /// <summary>
    /// Common path for the Word, PowerPoint and WITSML exports. export receives the report, the
    /// well and the full target path and returns an ExportResult. suggestFileName supplies only a
    /// file name, which is joined onto the well's output folder.
    /// </summary>
    private async Task ExportAsync(
        Func<DailyReport, Well, string, Task<ExportResult>> export,
        Func<string> suggestFileName)
    {
        if (_activeReport is null || _activeWell is null)
        {
            ExportStatus = "Select a report first.";
            return;
        }

        if (!await PrepareOpenReportForExportAsync())
        {
            return;
        }

        // As in the CALVORIX export, settings are loaded fresh and the per-well folder is ensured
        // before any path is built.
        var settings = _settings.Load();
        var folder = ReportOutputPaths.ResolveForWell(_activeWell, settings.DefaultOutputDirectory);
        ReportOutputPaths.EnsureExists(folder);

        // suggestFileName is called only here, after the guard and preparation have passed. For
        // example, a folder C:\Out\WellA and a suggested name Report.docx give
        // C:\Out\WellA\Report.docx.
        var path = Path.Combine(folder, suggestFileName());

        var result = await export(_activeReport, _activeWell, path);
        // The same success rule applies here: a null FilePath counts as a failure even when
        // Success is true.
        if (result.Success && result.FilePath is not null)
        {
            ExportStatus = $"Exported: {result.FilePath}";
            ReportOutputPaths.RevealFile(result.FilePath);
        }
        else
        {
            // No title is passed, so the alert uses the default "Export failed" heading.
            await ReportExportErrorAsync(result.Error ?? "Export failed");
        }
    }

    /// <summary>
    /// The status text is set before the alert is awaited, so ExportStatus still holds the message
    /// after the alert closes.
    /// </summary>
    private async Task ReportExportErrorAsync(string message, string title = "Export failed")
    {
        ExportStatus = message;
        await ShellUi.AlertAsync(title, message);
    }

    [RelayCommand]
    private async Task MenuActionAsync(object? parameter)
    {
        // CommandArg.Text turns the command parameter into an action key. A key that comes back
        // null, empty or whitespace is ignored.
        var action = CommandArg.Text(parameter);
        if (string.IsNullOrWhiteSpace(action))
        {
            return;
        }

        // Keys are matched exactly and case-sensitively, and an unknown key falls through the
        // switch and does nothing. Several keys share a target: report.output and output.goto both
        // call GoToOutput, report.input and output.input call GoToInput, output.options and
        // output.hub open the output hub, help.guide and help.shortcuts show the user guide, and
        // analytics.witsml runs the same export as output.export.witsml.
        switch (action)
        {
            case "well.edit":
                await EditCurrentWellAsync();
                break;
            case "well.select":
                await OpenWellSelectorAsync();
                break;
            case "well.tubular":
                await _overlay.PushAsync<TubularDatabasePage>();
                break;
            case "well.import":
                await ImportWellAsync();
                break;
            case "well.import.mudpro":
                await ImportMudProAsync();
                break;
            case "well.import.witsml":
                await ImportWitsmlAsync();
                break;
            // Both Excel import keys go through the same method, and the text argument picks
            // whether a well or a report is imported.
            case "well.import.excel.well":
                await OpenExcelImportAsync("well");
                break;
            case "well.import.excel.report":
                await OpenExcelImportAsync("report");
                break;
            case "well.export":
                await ExportWellAsync();
                break;
            case "report.new":
                await NewReportAsync();
                break;
            case "report.save":
                await SaveReportAsync();
                break;
            case "report.output":
                GoToOutput();
                break;
            case "report.input":
                GoToInput();
                break;
            case "report.carryover":
                await CarryOverAsync();
                break;
            case "report.export.excel":
                // The report.export keys act on SelectedReportItem from the report list, not on
                // the active report. The second argument names the format.
                await ExportListedReportAsync(SelectedReportItem, "excel");
                break;
            case "report.export.pdf":
                await ExportListedReportAsync(SelectedReportItem, "pdf");
                break;
            case "report.export.file":
                await ExportListedReportAsync(SelectedReportItem, "file");
                break;
            case "report.prev":
                GoToPreviousReport();
                break;
            case "report.next":
                GoToNextReport();
                break;
            case "report.lock":
                await ToggleLockAsync();
                break;
            case "report.delete":
                // Delete also targets the list selection rather than the active report.
                await DeleteReportAsync(SelectedReportItem);
                break;
            case "output.goto":
                GoToOutput();
                break;
            case "output.input":
                GoToInput();
                break;
            case "output.options":
                await OpenOutputHubAsync();
                break;
            case "output.hub":
                await OpenOutputHubAsync();
                break;
            case "output.backup":
                await BackupDatabaseAsync();
                break;
            case "output.folder":
                await OpenOutputFolderAsync();
                break;
            case "output.setfolder":
                await SetOutputFolderAsync();
                break;
            case "output.export.calvorix":
                // The output.export keys call the same commands that the bound export buttons use,
                // so the guards and confirmations above apply to them too.
                await ExportCalvorixAsync();
                break;
            case "output.export.pdf":
                await ExportPdfAsync();
                break;
            case "output.export.word":
                await ExportWordAsync();
                break;
            case "output.export.ppt":
                await ExportPptAsync();
                break;
            case "output.export.witsml":
                await ExportWitsmlAsync();
                break;
            case "output.export.hydraulics":
                await ExportHydraulicsAsync();
                break;
            case "output.export.interval.detail":
                await ExportIntervalDetailAsync();
                break;
            case "output.export.interval.summary":
                await ExportIntervalSummaryAsync();
                break;
            case "output.export.volume.accounting":
                await ExportVolumeAccountingAsync();
                break;
            case "output.export.two.page.daily":
                await ExportTwoPageDailyAsync();
                break;
            case "output.print":
                await OpenPrintPreviewAsync();
                break;
            case "home.dashboard":
                await OpenDashboardAsync();
                break;
            case "home.signout":
                // If the user does not confirm leaving the active report, the method returns
                // before signing out. In this switch, return and break both end the method.
                if (!await ConfirmLeaveActiveReportAsync())
                {
                    return;
                }
                await _signOut.SignOutToActivationAsync(openRegistrationPortal: false);
                break;
            case "home.subscribe":
                if (!await ConfirmLeaveActiveReportAsync())
                {
                    return;
                }
                // Same sign-out as above. The registration-portal flag is true here, so the user lands in
                // the subscription path of activation.
                await _signOut.SignOutToActivationAsync(openRegistrationPortal: true);
                break;
            case "output.import.calvorix":
                await ImportCalvorixAsync();
                break;
            case "tools.hub":
                await OpenToolsAsync(null);
                break;
            case "tools.units":
                await OpenToolsAsync("units");
                break;
            case "tools.calculator":
                // These two keys start Windows programs by executable name instead of pushing an
                // overlay page.
                LaunchWindowsTool("calc.exe");
                break;
            case "tools.notepad":
                LaunchWindowsTool("notepad.exe");
                break;
            case "tools.hydraulics":
                // The calculator keys pass a text id to OpenCalculatorAsync, while salt and fluids
                // push their own pages directly.
                await OpenCalculatorAsync("well-hydraulics");
                break;
            case "tools.rheology":
                await OpenCalculatorAsync("rheology");
                break;
            case "tools.barite":
                await OpenCalculatorAsync("barite");
                break;
            case "tools.salt":
                await _overlay.PushAsync<SaltTablePage>();
                break;
            case "tools.foam":
                await OpenCalculatorAsync("foam");
                break;
            case "tools.fluids":
                await _overlay.PushAsync<FluidDatabasePage>();
                break;
            case "ai.hub":
                await OpenMudAiHubAsync();
                break;
            case "ai.analyze":
                await ShowAiAnalysisAsync();
                break;
            case "ai.draft.treatments":
                // Each draft key passes a MudAiDraftKind that selects which draft is produced.
                await ApplyAiDraftAsync(MudAiDraftKind.TourTreatments);
                break;
            case "ai.draft.remarks":
                await ApplyAiDraftAsync(MudAiDraftKind.DailyRemarks);
                break;
            // CALVORIX summary and output summary drafts are only shown. The treatment and remarks
            // drafts above are applied to the report.
            case "ai.draft.calvorix":
                await ShowAiDraftAsync(MudAiDraftKind.CalvorixReadinessBrief);
                break;
            case "ai.draft.handover":
                // Handover notes use their own method rather than a draft kind.
                await OpenHandoverNotesAsync();
                break;
            case "ai.draft.output":
                await ShowAiDraftAsync(MudAiDraftKind.OutputSummary);
                break;
            case "analytics.recap":
                await OpenRecapAsync();
                break;
            case "analytics.compare":
                await _overlay.PushAsync<WellComparisonPage>();
                break;
            case "analytics.compare.export":
                await ExportWellComparisonAsync();
                break;
            case "analytics.export.recap.bol":
                await ExportRecapBolAsync();
                break;
            case "analytics.export.recap.tour":
                await ExportRecapTourAsync();
                break;
            case "analytics.export.recap.inventory":
                await ExportRecapInventoryAsync();
                break;
            case "analytics.export.recap.concentration":
                await ExportRecapConcentrationAsync();
                break;
            case "analytics.witsml":
                // Same WITSML export as output.export.witsml, reached from the analytics menu.
                await ExportWitsmlAsync();
                break;
            case "analytics.trajectory3d":
                await OpenTrajectory3DAsync();
                break;
            case "tools.import.text":
                await OpenImportTextAsync();
                break;
            case "options.settings":
                await OpenSettingsAsync();
                break;
            case "options.datafolder":
                await ShowDataFolderAsync();
                break;
            case "help.guide":
                await ShowUserGuideAsync();
                break;
            case "help.shortcuts":
                await ShowUserGuideAsync();
                break;
            case "help.online":
                await OpenOnlineHelpAsync();
                break;
            case "help.about":
                await ShowAboutAsync();
                break;
        }
    }

}
