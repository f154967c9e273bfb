/*
 * Part of a view model that exposes bindable status fields and commands for unloading the active
 * report and opening an importer page. It also has thin wrappers that forward Word, PowerPoint and
 * WITSML exports and file-name suggestions to reportExportService. Closing a report checks that
 * one is active and asks for confirmation. It then unloads the report, starts a manifest write,
 * clears both active flags and refreshes the header.
 */
using System.Threading.Tasks;
using App.Core.Export;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
    /// <summary>
    /// The toolkit source generator turns each of these fields into a public property that raises
    /// change notifications when set.
    /// </summary>
    [ObservableProperty]
    private string headerSubtitle;

    [ObservableProperty]
    private string outputFolder;

    [ObservableProperty]
    private string statusText;

    [ObservableProperty]
    private bool hasActiveReport;

    [ObservableProperty]
    private bool hasActiveWell;

    [ObservableProperty]
    private string fromDateText;

    [ObservableProperty]
    private string toDateText;

    [RelayCommand]
    private async Task CloseAsync()
    {
        if (AppServices.ActiveReport == null)
        {
            await ShowAlertAsync("Close report", "No report is active.");
            return;
        }
        if (!await ConfirmAsync(
            "Close report",
            "Unload this report from the folder list? The report and well will remain in the database but will be removed from the list. This does not delete any file on disk.",
            "Continue",
            "Cancel"))
        {
            return;
        }

        // The id is read before UnloadActiveReport runs, so the final alert can still name the
        // report.
        var unloadedReportId = AppServices.ActiveReport.Id;
        AppServices.UnloadActiveReport();
        // The write is started but not awaited, so the flags and header update without waiting for
        // it.
        _ = AppServices.Coordinator.WriteManifestAsync();

        HasActiveReport = false;
        HasActiveWell = false;
        RefreshHeader();
        await ShowAlertAsync("Close report", $"Unloaded report {unloadedReportId} from the folder list.");
    }

    [RelayCommand]
    private async Task OpenImportTextAsync()
    {
        // The importer view is placed in a new ContentPage and shown modally on the first window's
        // navigation stack.
        var importerView = new Importer();
        var page = new ContentPage { Title = "Import SoldeVan Suite project package" };
        page.Content = importerView;
        await Application.Current!.Windows[0]!.Navigation.PushModalAsync(page);
    }

    /// <summary>
    /// Each export wrapper passes default as the final argument to the service.
    /// </summary>
    private Task<ExportResult> ExportWord(DailyReport report, Well well, string path) =>
        reportExportService.ExportWordAsync(report, well, path, default);

    /// <summary>
    /// Suggested names come from reportSession's well and report, not from the arguments passed to
    /// the export wrappers.
    /// </summary>
    private string SuggestWordFileName() =>
        reportExportService.SuggestWordFileName(reportSession.Well, reportSession.Report);

    private Task<ExportResult> ExportPowerPoint(DailyReport report, Well well, string path) =>
        reportExportService.ExportPowerPointAsync(report, well, path, default);

    private string SuggestPowerPointFileName() =>
        reportExportService.SuggestPowerPointFileName(reportSession.Well, reportSession.Report);

    private Task<ExportResult> ExportWitsml(DailyReport report, Well well, string path) =>
        reportExportService.ExportWitsmlAsync(report, well, path, default);

    private string SuggestWitsmlFileName() =>
        reportExportService.SuggestWitsmlFileName(reportSession.Well, reportSession.Report);
}
