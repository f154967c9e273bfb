/*
 * Backs an output screen: it holds injected services, mirrors the shared active report session
 * into bindable properties, and exposes commands that start Excel imports or open the output
 * folder. The constructor only stores references, so the bound properties keep their empty
 * defaults until Refresh copies the session's well, report and output folder into them. The
 * commands read OutputFolder as Refresh last set it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Settings;
using VeldaNex.Core.Services;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;

namespace App.Client.Maui.ViewModels;

using Strings = LocalizationKeys.OutputHub;

public partial class OutputHubViewModel : ObservableObject
{
    private readonly ActiveReportSession reportSession;
    private readonly ExcelImportWorkflow excelImportWorkflow;
    private readonly IWellRepository wellRepository;
    private readonly IReportRepository reportRepository;
    private readonly IReportExportService reportExportService;
    private readonly IMultiDailyExportService multiDailyExportService;
    private readonly ICalvorixImportService calvorixImportService;
    private readonly IWellExchangeService wellExchangeService;
    private readonly IAppSettingsStore appSettingsStore;
    private readonly IFolderPickerService folderPickerService;
    private readonly IDataBackupService dataBackupService;
    private readonly IShellOverlayService shellOverlayService;
    private readonly OverlayPickerService overlayPickerService;
    private readonly ILocalizationService localizationService;

    /// <summary>
    /// The toolkit generates public HasActiveReport and HasActiveWell properties from these fields,
    /// which raise change notifications when set.
    /// </summary>
    [ObservableProperty] private bool hasActiveReport;
    [ObservableProperty] private bool hasActiveWell;

    [ObservableProperty] private string headerSubtitle = "";
    [ObservableProperty] private string outputFolder = "";
    [ObservableProperty] private string statusText = "";
    [ObservableProperty] private string fromDateText = "";
    [ObservableProperty] private string toDateText = "";

    public OutputHubViewModel(
        ActiveReportSession session,
        ExcelImportWorkflow excelImport,
        IWellRepository wells,
        IReportRepository reports,
        IReportExportService export,
        IMultiDailyExportService multiDaily,
        ICalvorixImportService calvorixImport,
        IWellExchangeService wellExchange,
        IAppSettingsStore settings,
        IFolderPickerService folderPicker,
        IDataBackupService backup,
        IShellOverlayService overlay,
        OverlayPickerService picker,
        ILocalizationService localization)
    {
        // No session data is read here, so the screen shows blank text until Refresh runs.
        reportSession = session;
        excelImportWorkflow = excelImport;
        wellRepository = wells;
        reportRepository = reports;
        reportExportService = export;
        multiDailyExportService = multiDaily;
        calvorixImportService = calvorixImport;
        wellExchangeService = wellExchange;
        appSettingsStore = settings;
        folderPickerService = folderPicker;
        dataBackupService = backup;
        shellOverlayService = overlay;
        overlayPickerService = picker;
        localizationService = localization;
    }

    public void Refresh()
    {
        HasActiveReport = reportSession.HasActiveReport;
        HasActiveWell = reportSession.HasActiveWell;
        OutputFolder = reportSession.OutputFolder;
        // With no well, the localized no-report text is shown; otherwise the localized summary
        // format is filled with the well's name.
        HeaderSubtitle = reportSession.Well is null ? localizationService.Get(Strings.NoReportSelected) : string.Format(localizationService.Get(Strings.ActiveSummaryFormat), reportSession.Well.Name);
        // When there is no report, FromDateText and ToDateText keep whatever they held before;
        // they are not cleared.
        if (reportSession.Report is not null)
        {
            // Both bounds start at the report's own day in year-month-day form, so the initial
            // range covers that single date.
            FromDateText = reportSession.Report.ReportDate.ToString("yyyy-MM-dd");
            ToDateText = reportSession.Report.ReportDate.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// Both import commands hand off to the same workflow and differ only in the mode constant
    /// passed to StartAsync.
    /// </summary>
    [RelayCommand] private Task ImportWells() => excelImportWorkflow.StartAsync(ExcelImportWorkflow.ExcelMode);

    [RelayCommand] private Task ImportReport() => excelImportWorkflow.StartAsync(ExcelImportWorkflow.MudProMode);

    [RelayCommand]
    private Task OpenOutputFolder()
    {
        // A blank or whitespace folder gets a status message and no disk access.
        if (string.IsNullOrWhiteSpace(OutputFolder))
        {
            StatusText = localizationService.Get(Strings.NoOutputFolderAvailable);
            return Task.CompletedTask;
        }

        // The folder is created first, so opening it does not target a missing directory.
        ReportOutputPaths.EnsureExists(OutputFolder);
        ReportOutputPaths.OpenFolder(OutputFolder);
        return Task.CompletedTask;
    }
}
