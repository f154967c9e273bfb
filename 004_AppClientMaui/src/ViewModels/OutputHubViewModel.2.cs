/*
 * Backs an output hub page by copying the active report session (well, report, output folder) into
 * bindable properties and exposing commands that export, import, back up and open overlay pages.
 * Most export commands run the same checks in order: is a report or well open, then
 * ApplyChangesAsync to commit pending tab edits, then the output folder, then the write, and they
 * finish by setting StatusText and revealing or opening the result. Whole-well exports read their
 * reports through LoadReportsMergingActiveAsync, which combines stored reports with the in-memory
 * active report. File, MudPro, WITSML and server imports all end in CompleteWellImportAsync, which
 * settles a well-name clash before saving and refreshing the shell. The properties show the
 * session only as of the last Refresh call, apart from the output folder, which SetFolderAsync
 * also updates.
 */
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Settings;
using Microsoft.Maui.Storage;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Services;
using VeldaNex.Core.WellFiles;
using VeldaNex.Core.Witsml;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
    /// <summary>
    /// Shared session state: the active well, report and output folder, plus optional callbacks
    /// (apply changes, reload tabs, refresh shell). Each callback is checked for null before it is
    /// called.
    /// </summary>
    private readonly ActiveReportSession _session;
    private readonly ExcelImportWorkflow _excelImport;
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IReportExportService _export;
    private readonly IMultiDailyExportService _multiDaily;
    private readonly ICalvorixImportService _calvorixImport;
    private readonly IWellExchangeService _wellExchange;
    private readonly IAppSettingsStore _settings;
    private readonly IFolderPickerService _folderPicker;
    private readonly IDataBackupService _backup;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// In-overlay pickers used to choose a MudPro well and to resolve an import name clash.
    /// </summary>
    private readonly OverlayPickerService _picker;
    private readonly ILocalizationService _localization;

    /// <summary>
    /// Set by Refresh to either the localized select-well text or the formatted active-well text.
    /// </summary>
    [ObservableProperty]
    private string _headerSubtitle = "";

    /// <summary>The active well's name beside the hub's "Active Well:" caption; null while none is open.</summary>
    [ObservableProperty]
    private string? _activeWellLabel;

    /// <summary>
    /// Target for single and batch exports. While it is blank or whitespace, OutputFolderMissing
    /// blocks those exports. Only SetFolderAsync writes it back into the session.
    /// </summary>
    [ObservableProperty]
    private string _outputFolder = "";

    [ObservableProperty]
    private string _statusText = "";

    [ObservableProperty]
    private bool _hasActiveReport;

    [ObservableProperty]
    private bool _hasActiveWell;

    /// <summary>
    /// Parsed with DateOnly.TryParse by ExportMultiDailyAsync. Refresh seeds both ends with the
    /// active report's date in yyyy-MM-dd format, so the default range covers a single day.
    /// </summary>
    [ObservableProperty]
    private string _fromDateText = "";

    [ObservableProperty]
    private string _toDateText = "";

    /// <summary>
    /// Two-way bound. Every change passes through OnRigNameChanged, which persists it to the active
    /// well.
    /// </summary>
    [ObservableProperty]
    private string _rigName = "";

    [ObservableProperty]
    private string _logoStatusText = "";

    [ObservableProperty]
    private string _preparedByStatusText = "";

    /// <summary>
    /// Refresh appends the report's drilling interval to this default.
    /// </summary>
    [ObservableProperty]
    private string _intervalExportHeaderText = "INTERVAL EXPORTS";

    /// <summary>Shown under the interval exports while no report is open (Volume Accounting needs one).</summary>
    public string IntervalNoReportMessage => _localization.Get("Hub_StatusNoReport");

    /// <summary>
    /// Only stores the dependencies and reads nothing from the session, so the properties stay at
    /// their defaults until Refresh runs.
    /// </summary>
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
        _session = session;
        _excelImport = excelImport;
        _wells = wells;
        _reports = reports;
        _export = export;
        _multiDaily = multiDaily;
        _calvorixImport = calvorixImport;
        _wellExchange = wellExchange;
        _settings = settings;
        _folderPicker = folderPicker;
        _backup = backup;
        _overlay = overlay;
        _picker = picker;
        _localization = localization;
    }

    /// <summary>
    /// Pulls session state into the properties. Call it after the well, report or folder changes,
    /// or after edits made here.
    /// </summary>
    public void Refresh()
    {
        HasActiveReport = _session.HasActiveReport;
        HasActiveWell = _session.HasActiveWell;
        OutputFolder = _session.OutputFolder;
        HeaderSubtitle = _session.Well is null
            ? _localization.Get("Hub_SelectWell")
            : string.Format(_localization.Get("Hub_ActiveWell"), _session.Well.Name);
        ActiveWellLabel = _session.Well?.Name;

        // With no report open, both date texts keep their previous values rather than being
        // cleared, so a range typed earlier survives.
        if (_session.Report is not null)
        {
            FromDateText = _session.Report.ReportDate.ToString("yyyy-MM-dd");
            ToDateText = _session.Report.ReportDate.ToString("yyyy-MM-dd");
        }

        // Setting RigName here triggers OnRigNameChanged. That handler sees the value already
        // equals the well's rig and returns without saving.
        RigName = _session.Well?.Rig ?? "";
        // The well's mud company logo, as Well edit sets it; a path whose file is gone counts as none.
        var logo = _session.Well?.MudCompanyLogoPath;
        LogoStatusText = !string.IsNullOrWhiteSpace(logo) && File.Exists(logo) ? "Logo: " + Path.GetFileName(logo) : "No logo";
        // Prefers the well sheet's engineer and falls back to the CALVORIX import metadata.
        // CapturePreparedByAsync seeds its prompt in the same order.
        var engineer = _session.Report?.WellSheet?.General.Engineer ?? _session.Report?.CalvorixMeta?.EngineerName;
        PreparedByStatusText = string.IsNullOrWhiteSpace(engineer) ? "Prepared by: —" : "Prepared by: " + engineer;
        var interval = _session.Report?.WellSheet?.General.DrillingInterval;
        // For example, the interval "12 1/4 in" gives "INTERVAL EXPORTS · 12 1/4 in"; a blank
        // interval keeps the bare header.
        IntervalExportHeaderText = string.IsNullOrWhiteSpace(interval) ? "INTERVAL EXPORTS" : "INTERVAL EXPORTS · " + interval;
    }

    /// <summary>The rig name goes onto the active well and is stored with it.</summary>
    partial void OnRigNameChanged(string value)
    {
        var well = _session.Well;
        // A null rig is compared as "", so clearing the box on a well that has no rig does not
        // save.
        if (well is null || (well.Rig ?? "") == value)
            return;
        well.Rig = value;
        // The save is started and not awaited, so typing is not blocked and errors from SaveAsync
        // are not observed here. Each changed keystroke starts its own save.
        _ = _wells.SaveAsync(well);
    }

    /// <summary>
    /// Re-reads the session on demand.
    /// </summary>
    [RelayCommand]
    private void ScanWell() => Refresh();

    /// <summary>Picks an image and makes it the active well's mud company logo, stored as Well edit stores it.</summary>
    [RelayCommand]
    private async Task CaptureLogoAsync()
    {
        var well = _session.Well;
        if (well is null)
        {
            StatusText = _localization.Get("Hub_StatusNoWell");
            return;
        }

        try
        {
            // Passes the well name plus "-mudco" as the base name. A null result means the pick
            // was cancelled, and the well is left unchanged.
            var savedPath = await LogoPicker.PickAndSaveAsync(well.Name + "-mudco");
            if (savedPath is null)
                return;

            well.MudCompanyLogoPath = savedPath;
            await _wells.SaveAsync(well);
            // Refresh repeats the file-exists check, so the logo status then shows the new file
            // name.
            Refresh();
        }
        catch (Exception ex)
        {
            // Failures from the pick, the copy or the save are reported only in the status line.
            StatusText = $"Logo pick failed: {ex.Message}";
        }
    }

    /// <summary>Asks for the name the open report is prepared by and stores it as the report's engineer.</summary>
    [RelayCommand]
    private async Task CapturePreparedByAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        // Commits pending tab edits first. A false result aborts, so the prompt is not seeded from
        // stale data.
        if (!await ApplyChangesAsync())
            return;

        var report = _session.Report!;
        var current = report.WellSheet?.General.Engineer ?? report.CalvorixMeta?.EngineerName ?? "";
        var name = await ShellUi.PromptAsync("Prepared By", "Engineer who prepared this report", initialValue: current);
        // Null means the prompt was dismissed. An empty answer is still stored, and because "" is
        // not null the fallback to the CALVORIX engineer no longer applies, so the status reads
        // "Prepared by: —".
        if (name is null)
            return;

        // A report that carries only CALVORIX metadata gets a well sheet created so the engineer
        // has somewhere to go.
        report.WellSheet ??= new WellReportData();
        report.WellSheet.General.Engineer = name.Trim();
        await _reports.SaveAsync(report);
        // Reloads the report tabs so the editors show the new engineer, then Refresh updates the
        // status line here.
        if (_session.ReloadReportTabsAsync is not null)
            await _session.ReloadReportTabsAsync();
        Refresh();
    }

    /// <summary>
    /// The string argument tells the workflow whether a well or a report is imported.
    /// </summary>
    [RelayCommand]
    private Task ImportExcelWellAsync() => _excelImport.StartAsync("well");

    [RelayCommand]
    private Task ImportExcelReportAsync() => _excelImport.StartAsync("report");

    [RelayCommand]
    private Task GoToFolderAsync()
    {
        // Blank folder: the status is set and the command finishes with nothing opened.
        if (OutputFolderMissing())
            return Task.CompletedTask;

        // Creates the folder first, so opening a well folder that has not been written to yet
        // still works.
        ReportOutputPaths.EnsureExists(OutputFolder);
        ReportOutputPaths.OpenFolder(OutputFolder);
        return Task.CompletedTask;
    }

    [RelayCommand]
    private async Task SetFolderAsync()
    {
        // The picked folder is validated by ExportPathHelper. A null or blank result covers both
        // cancel and rejection.
        var picked = await ExportPathHelper.ValidatePickedFolderAsync(await _folderPicker.PickFolderAsync());
        if (string.IsNullOrWhiteSpace(picked))
            return;

        // Load, modify, save: the picked root becomes the default output directory in the app
        // settings.
        var snap = _settings.Load();
        snap.DefaultOutputDirectory = picked;
        _settings.Save(snap);
        // The well's own folder, as everything else resolves it (<folder>/<well> unless the well sets one).
        OutputFolder = _session.Well is null ? picked : ReportOutputPaths.ResolveForWell(_session.Well, picked);
        // Written back into the session so other pages resolve the same folder.
        _session.OutputFolder = OutputFolder;
        StatusText = _localization.Get("Hub_OutputFolder") + ": " + picked;
    }

    /// <summary>Shows the no-folder status and returns true while the output folder is blank.</summary>
    private bool OutputFolderMissing()
    {
        // A whitespace-only path counts as missing.
        if (!string.IsNullOrWhiteSpace(OutputFolder))
            return false;
        StatusText = _localization.Get("Hub_StatusNoFolder");
        return true;
    }

    [RelayCommand]
    private async Task ExportCalvorixAsync()
    {
        // Order matters: the report check, then committing edits, then the readiness confirmation,
        // then the folder check. As a result, the missing-folder message appears only after the
        // user has confirmed.
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        if (!await ApplyChangesAsync())
            return;

        // Shows the CALVORIX readiness dialog for the well and report. Declining ends the export
        // with no status change.
        if (!await CalvorixExportReadiness.ConfirmExportAsync(_session.Well, _session.Report))
            return;

        if (OutputFolderMissing())
            return;

        ReportOutputPaths.EnsureExists(OutputFolder);
        // The file name and location are derived from the folder, the well and the report by
        // CalvorixTemplatePaths.
        var path = CalvorixTemplatePaths.BuildOutputPath(OutputFolder, _session.Well, _session.Report);

        var result = await _export.ExportCalvorixExcelAsync(_session.Report, _session.Well, path);
        if (result.Success && result.FilePath is not null)
        {
            StatusText = "Exported: " + result.FilePath;
            // The CALVORIX workbook is opened directly, while the other single exports only reveal the
            // file in the folder.
            ReportOutputPaths.OpenFile(result.FilePath);
        }
        else
        {
            // A null error falls back to a generic text. Failures appear in both the status line
            // and an alert.
            var error = result.Error ?? "Export failed.";
            StatusText = error;
            await ShellUi.AlertAsync("CALVORIX export failed", error);
        }
    }

    [RelayCommand]
    private async Task ExportPdfAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        if (!await ApplyChangesAsync())
            return;

        if (!await CalvorixExportReadiness.ConfirmExportAsync(_session.Well, _session.Report))
            return;

        // No file is written here. The print preview page takes over, as in PrintPreviewAsync, but
        // only after the readiness confirmation.
        await _overlay.PushAsync<Views.PrintPreviewPage>();
    }

    /// <summary>
    /// The file-name lambda runs only after ExportSingleAsync has passed its HasActiveReport check,
    /// and the ! operators depend on that.
    /// </summary>
    [RelayCommand]
    private Task ExportWordAsync() => ExportSingleAsync(
        (r, w, p) => _export.ExportWordAsync(r, w, p),
        () => _export.SuggestWordFileName(_session.Well!, _session.Report!));

    [RelayCommand]
    private Task ExportPptAsync() => ExportSingleAsync(
        (r, w, p) => _export.ExportPowerPointAsync(r, w, p),
        () => _export.SuggestPowerPointFileName(_session.Well!, _session.Report!));

    [RelayCommand]
    private Task ExportWitsmlAsync() => ExportSingleAsync(
        (r, w, p) => _export.ExportWitsmlAsync(r, w, p),
        () => _export.SuggestWitsmlFileName(_session.Well!, _session.Report!));

    /// <summary>
    /// Writes one folder of WITSML objects for the active well and report, unlike
    /// ExportWitsmlAsync, which writes a single file.
    /// </summary>
    [RelayCommand]
    private async Task ExportWitsmlPackageAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        if (!await ApplyChangesAsync())
            return;

        if (OutputFolderMissing())
            return;

        ReportOutputPaths.EnsureExists(OutputFolder);
        // The folder name is WITSML_, the well name, an underscore, and the report date as
        // yyyyMMdd. For example, well A-1 gives WITSML_A-1_ followed by eight digits.
        var folder = Path.Combine(
            OutputFolder,
            $"WITSML_{_session.Well!.Name}_{_session.Report!.ReportDate:yyyyMMdd}");
        try
        {
            // This synchronous call runs inside the try, so any exception it throws ends up in the
            // status line.
            var files = WitsmlExportService.ExportWellPackage(_session.Well!, _session.Report!, folder);
            StatusText = files.Count > 0
                ? $"Exported {files.Count} WITSML file(s) → {folder}"
                : "No WITSML objects to export.";
            // The folder is revealed only when at least one file was written.
            if (files.Count > 0)
                ReportOutputPaths.RevealFile(folder);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ImportCalvorixAsync()
    {
        // A well is required because the import is attached to the session well's id.
        if (_session.Well is null)
        {
            StatusText = _localization.Get("Hub_StatusNoWell");
            return;
        }

        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.Excel,
            PickerTitle = _localization.Get("Menu_ImportCalvorix")
        });
        if (file is null)
            return;

        // The outcome either adds a new report or merges into an existing one; WasMerge picks the
        // status text.
        var outcome = await _calvorixImport.ImportAsync(_session.Well.Id, file.FullPath);
        StatusText = outcome.Success
            ? outcome.WasMerge ? "CALVORIX data merged into existing report." : "CALVORIX report imported."
            : outcome.Error ?? "Import failed.";

        // The shell reloads onto the well and the imported report id, and only after a successful
        // import.
        if (outcome.Success && _session.RefreshShellAfterImportAsync is not null)
            await _session.RefreshShellAfterImportAsync(_session.Well.Id, outcome.ReportId);
    }

    [RelayCommand]
    private async Task ExportHydraulicsAsync()
    {
        // Returns silently with no status when no report or well is open, unlike the single
        // exports.
        if (_session.Report is null || _session.Well is null)
            return;

        // The save path is asked for before edits are committed. Cancelling here leaves pending
        // edits untouched.
        var path = await FileExportHelper.PromptSavePathAsync(
            $"Hydraulics-{_session.Well.Name}-R{_session.Report.ReportNumber}.xlsx",
            _localization.Get("Menu_ExportHydraulics"));
        if (path is null)
            return;

        try
        {
            // Committing edits inside the try lets an exception from the commit land in the status
            // line.
            if (!await ApplyChangesAsync())
                return;

            HydraulicsReportExporter.Export(_session.Well, _session.Report, path);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportIntervalDetailAsync()
    {
        // Only a well is needed, because every report of the well is exported.
        if (_session.Well is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(
            "IntervalDetail-" + _session.Well.Name + ".xlsx",
            _localization.Get("Menu_ExportIntervalDetail"));
        if (path is null)
            return;

        try
        {
            // Null means committing the active report's edits failed, and the export stops.
            var reports = await LoadReportsMergingActiveAsync();
            if (reports is null)
                return;

            // Passes null as the last argument as it stands.
            IntervalDetailExporter.Export(_session.Well, reports, path, null);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportIntervalSummaryAsync()
    {
        // Same flow as the interval detail export, with the summary exporter.
        if (_session.Well is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(
            "IntervalSummary-" + _session.Well.Name + ".xlsx",
            _localization.Get("Menu_ExportIntervalSummary"));
        if (path is null)
            return;

        try
        {
            var reports = await LoadReportsMergingActiveAsync();
            if (reports is null)
                return;

            IntervalSummaryExporter.Export(_session.Well, reports, path, null);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportVolumeAccountingAsync()
    {
        // Needs both a report and a well, because only the active report's volumes are exported.
        if (_session.Report is null || _session.Well is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(
            $"VolumeAccounting-{_session.Well.Name}-R{_session.Report.ReportNumber}.xlsx",
            _localization.Get("Menu_ExportVolumeAccounting"));
        if (path is null)
            return;

        try
        {
            // Edits are committed after the path prompt and inside the try, as in the hydraulics
            // export.
            if (!await ApplyChangesAsync())
                return;

            MudVolumeAccountingExporter.Export(_session.Well, _session.Report, path);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportTwoPageDailyAsync()
    {
        // Exports every merged report of the well into one workbook.
        if (_session.Well is null)
            return;

        var path = await FileExportHelper.PromptSavePathAsync(
            "TwoPageDaily-" + _session.Well.Name + ".xlsx",
            _localization.Get("Menu_ExportTwoPageDaily"));
        if (path is null)
            return;

        try
        {
            var reports = await LoadReportsMergingActiveAsync();
            if (reports is null)
                return;

            TwoPageDailyExporter.Export(_session.Well, reports, path);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task ExportWellAsync()
    {
        // Unlike the other whole-well exports, a missing well sets a status message.
        if (_session.Well is null)
        {
            StatusText = _localization.Get("Export_WellNeedWell");
            return;
        }

        var reports = await LoadReportsMergingActiveAsync();
        if (reports is null)
            return;

        // A well with no reports is not exported.
        if (reports.Count == 0)
        {
            StatusText = _localization.Get("Export_WellNeedReports");
            return;
        }

        // A null operator concatenates as "". For example, operator null and name "A/1" give "
        // A/1", which trims to "A/1" and becomes "A_1" because '/' is an invalid file-name
        // character.
        var defaultName = (_session.Well.Operator + " " + _session.Well.Name).Trim();
        foreach (var ch in Path.GetInvalidFileNameChars())
            defaultName = defaultName.Replace(ch, '_');

        var path = await WellFileExportUi.PromptAsync(_localization, defaultName + ".MUD2");
        if (path is null)
            return;

        // The service writes the well together with the merged report list to the chosen .MUD2
        // path.
        var outcome = await _wellExchange.ExportAsync(_session.Well, reports, path);
        StatusText = outcome.Success ? "Exported well to " + path : outcome.Error ?? "Export failed.";
        if (!outcome.Success)
            return;

        // On success, the save is announced with the report count and the file is revealed.
        await WellFileExportUi.AnnounceSavedAsync(_localization, path, reports.Count);
        ReportOutputPaths.RevealFile(path);
    }

    /// <summary>
    /// The loader returns null on cancel, which ImportParsedWellAsync reports as "Import
    /// cancelled." Parse exceptions are caught there as well.
    /// </summary>
    [RelayCommand]
    private Task ImportWellAsync() => ImportParsedWellAsync(async () =>
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudWell,
            PickerTitle = _localization.Get("Menu_ImportWell")
        });
        if (file is null)
            return null;

        return VeldaNexExchangeService.ImportFile(file.FullPath);
    });

    /// <summary>
    /// MudPro takes its own path because files can hold several wells, which PickMudProWellAsync
    /// chooses between, and because errors also raise alerts.
    /// </summary>
    [RelayCommand]
    private async Task ImportMudProAsync()
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudPro,
            PickerTitle = _localization.Get("Menu_ImportMudPro")
        });
        if (file is null)
            return;

        VeldaNexImportResult? imported;
        try
        {
            imported = await MudProImportService.ImportFileWithWellPickerAsync(
                file.FullPath,
                PickMudProWellAsync);
        }
        catch (MudProImportException ex)
        {
            StatusText = ex.Message;
            // An exact ordinal match on the cancel message suppresses the alert when the user
            // cancelled in the well picker. Any other MudPro error is shown in an alert.
            if (!string.Equals(ex.Message, "Import cancelled.", StringComparison.Ordinal))
                await ShellUi.AlertAsync(_localization.Get("Menu_ImportMudPro"), ex.Message);
            return;
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
            await ShellUi.AlertAsync(_localization.Get("Menu_ImportMudPro"), ex.Message);
            return;
        }

        await CompleteWellImportAsync(imported);
    }

    /// <summary>
    /// Same shape as ImportWellAsync, with the WITSML file filter and parser.
    /// </summary>
    [RelayCommand]
    private Task ImportWitsmlAsync() => ImportParsedWellAsync(async () =>
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.Witsml,
            PickerTitle = _localization.Get("Menu_ImportWitsml")
        });
        if (file is null)
            return null;

        return WitsmlImportService.Import(file.FullPath);
    });

    [RelayCommand]
    private async Task FetchWitsmlFromServerAsync()
    {
        var prefs = _settings.Load();
        // An unconfigured server sets the status, and the alert appears only when a Shell is
        // current.
        if (!prefs.WitsmlServer.IsConfigured)
        {
            StatusText = "Configure WITSML server in Options → WITSML.";
            if (Shell.Current is not null)
                await ShellUi.AlertAsync("WITSML server", StatusText);
            return;
        }

        // Uses the active well's name. With no well open, or a blank name, the user is prompted,
        // and a blank answer cancels.
        var wellName = _session.Well?.Name;
        if (string.IsNullOrWhiteSpace(wellName))
        {
            wellName = await ShellUi.PromptAsync("Fetch from WITSML server", "Well name on the WITSML server:", initialValue: "");
            if (string.IsNullOrWhiteSpace(wellName))
            {
                StatusText = "Fetch cancelled.";
                return;
            }
        }

        // The rig name is used as the wellbore name, with "Wellbore" when there is no well or the
        // rig is null.
        var wellboreName = _session.Well?.Rig ?? "Wellbore";
        StatusText = "Fetching fluids report from WITSML server…";
        var (ok, imported, error) = await WitsmlRemoteFetchService.FetchFluidsReportAsync(
            prefs.WitsmlServer,
            wellName,
            wellboreName);

        // A false flag or a null result both count as failure. The service's error text is
        // preferred.
        if (!ok || imported is null)
        {
            StatusText = error ?? "WITSML fetch failed.";
            return;
        }

        await CompleteWellImportAsync(imported);
    }

    /// <summary>
    /// Shared by the file and WITSML imports: it runs the loader, turns exceptions into status text
    /// and a null result into a cancel, then completes the import.
    /// </summary>
    private async Task ImportParsedWellAsync(Func<Task<VeldaNexImportResult?>> loadImport)
    {
        VeldaNexImportResult? imported;
        try
        {
            imported = await loadImport();
        }
        catch (MudProImportException ex)
        {
            StatusText = ex.Message;
            return;
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
            return;
        }

        if (imported is null)
        {
            StatusText = "Import cancelled.";
            return;
        }

        await CompleteWellImportAsync(imported);
    }

    private async Task CompleteWellImportAsync(VeldaNexImportResult imported)
    {
        // The parsed well name is trimmed before it is matched against existing wells.
        var conflict = await ResolveWellImportConflictAsync(imported.Well.Name.Trim());
        if (conflict == WellImportConflictAction.Cancel)
        {
            StatusText = "Import cancelled.";
            return;
        }

        // The chosen action is passed through, and Rename is used when there was no clash.
        var outcome = await _wellExchange.ImportParsedAsync(imported, conflict);
        StatusText = outcome.Success && outcome.Well is not null
            ? $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} reports."
            : outcome.Error ?? "Import failed.";

        // The shell is refreshed onto the imported well with no specific report.
        if (outcome.Success && outcome.Well is not null && _session.RefreshShellAfterImportAsync is not null)
            await _session.RefreshShellAfterImportAsync(outcome.Well.Id, null);
    }

    private async Task<MudProWellListItem?> PickMudProWellAsync(IReadOnlyList<MudProWellListItem> wells)
    {
        // Options are the well names. Choosing an empty string or dismissing the picker gives
        // null, which ends the import.
        var labels = wells.Select(w => w.Name).ToList();
        var selected = await _picker.PickOptionAsync(_localization.Get("Hub_PickMudProWell"), labels);
        if (string.IsNullOrEmpty(selected))
            return null;

        // IndexOf finds the first match, so duplicate names resolve to the earliest well. For
        // example, wells "A", "B", "A" and the choice "A" give index 0.
        var index = labels.IndexOf(selected);
        return index >= 0 && index < wells.Count ? wells[index] : null;
    }

    [RelayCommand]
    private async Task BackupDatabaseAsync()
    {
        // The backup's location and naming are left to the backup service; this command only
        // reports the result path or error.
        var result = await _backup.CreateBackupAsync();
        StatusText = result.Success ? "Backup saved: " + result.FilePath : result.Error ?? "Backup failed.";
    }

    [RelayCommand]
    private Task ExportMultiDailyCalvorixAsync() => ExportMultiDailyAsync(MultiDailyExportFormat.CalvorixExcel);

    [RelayCommand]
    private Task ExportMultiDailyPdfAsync() => ExportMultiDailyAsync(MultiDailyExportFormat.Pdf);

    [RelayCommand]
    private async Task PrintPreviewAsync()
    {
        // Unlike ExportPdfAsync, there is no readiness confirmation before the preview opens.
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        if (!await ApplyChangesAsync())
            return;

        await _overlay.PushAsync<Views.PrintPreviewPage>();
    }

    [RelayCommand]
    private async Task OpenRecapAsync()
    {
        if (_session.Well is null)
        {
            StatusText = _localization.Get("Hub_StatusNoWell");
            return;
        }

        // The well id is handed to the recap page as the string parameter "wellId".
        await _overlay.PushAsync<Views.RecapPage>(
            new Dictionary<string, object?>
            {
                ["wellId"] = _session.Well.Id.ToString()
            });
    }

    [RelayCommand]
    private Task OpenWellComparisonAsync() => _overlay.PushAsync<Views.WellComparisonPage>();

    [RelayCommand]
    private async Task ExportWellComparisonAsync()
    {
        // Compares the first two wells in list order; any further wells are ignored.
        var wells = await _wells.ListAsync();
        if (wells.Count < 2)
        {
            StatusText = "Need at least two wells.";
            return;
        }

        var path = await FileExportHelper.PromptSavePathAsync(
            "WellComparison.xlsx",
            _localization.Get("Menu_ExportWellCompare"));
        if (path is null)
            return;

        try
        {
            var wellA = wells[0];
            var wellB = wells[1];
            // Full report lists are loaded straight from the repository. Unsaved edits to the
            // active report are not merged in here.
            var reportsA = await _reports.ListFullByWellAsync(wellA.Id);
            var reportsB = await _reports.ListFullByWellAsync(wellB.Id);
            WellComparisonChartExporter.Export(wellA, reportsA, wellB, reportsB, path);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    /// <summary>
    /// Each recap command picks one RecapExcelExporter sheet, a file-name prefix and a dialog
    /// title; ExportRecapSliceAsync does the rest.
    /// </summary>
    [RelayCommand]
    private Task ExportRecapBolAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportBol,
        "Recap-BOL",
        _localization.Get("Menu_ExportRecapBol"));

    [RelayCommand]
    private Task ExportRecapTourAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportTourTreatments,
        "Recap-Tour",
        _localization.Get("Menu_ExportRecapTour"));

    [RelayCommand]
    private Task ExportRecapInventoryAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportInventoryRecap,
        "Recap-Inventory",
        _localization.Get("Menu_ExportRecapInventory"));

    [RelayCommand]
    private Task ExportRecapConcentrationAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportConcentrationRecap,
        "Recap-Concentration",
        _localization.Get("Menu_ExportRecapConcentration"));

    [RelayCommand]
    private Task ExportRecapCostGroupAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportCostGroup,
        "Recap-CostGroup",
        _localization.Get("Hub_ExportRecapCostGroup"));

    [RelayCommand]
    private Task ExportRecapCostProductAsync() => ExportRecapSliceAsync(
        RecapExcelExporter.ExportCostProduct,
        "Recap-CostProduct",
        _localization.Get("Hub_ExportRecapCostProduct"));

    [RelayCommand]
    private async Task OpenImportTextAsync()
    {
        // The import-text page needs an open report to import into.
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        await _overlay.PushAsync<Views.ImportTextPage>();
    }

    [RelayCommand]
    private async Task CloseAsync() => await _overlay.PopAsync();

    /// <summary>
    /// Shared by the Word, PowerPoint and WITSML file exports. Unlike the CALVORIX export, there is
    /// no readiness confirmation, and the result is revealed rather than opened.
    /// </summary>
    private async Task ExportSingleAsync(
        Func<DailyReport, Well, string, Task<ExportResult>> export,
        Func<string> suggestFileName)
    {
        if (!_session.HasActiveReport)
        {
            StatusText = _localization.Get("Hub_StatusNoReport");
            return;
        }

        if (!await ApplyChangesAsync())
            return;

        if (OutputFolderMissing())
            return;

        ReportOutputPaths.EnsureExists(OutputFolder);
        // The path joins the output folder with the name suggested by the export service.
        var path = Path.Combine(OutputFolder, suggestFileName());
        var result = await export(_session.Report!, _session.Well!, path);
        if (result.Success && result.FilePath is not null)
        {
            StatusText = "Exported: " + result.FilePath;
            ReportOutputPaths.RevealFile(result.FilePath);
        }
        else
        {
            var error = result.Error ?? "Export failed.";
            StatusText = error;
            // A failure goes to both the status line and an alert.
            await ShellUi.AlertAsync("Export failed", error);
        }
    }

    private async Task ExportMultiDailyAsync(MultiDailyExportFormat format)
    {
        if (_session.Well is null)
        {
            StatusText = _localization.Get("Hub_StatusNoWell");
            return;
        }

        // Both texts are parsed with the current culture. If either fails, the range is invalid.
        if (!DateOnly.TryParse(FromDateText, out var from) || !DateOnly.TryParse(ToDateText, out var to))
        {
            StatusText = _localization.Get("Hub_InvalidDateRange");
            return;
        }

        // Equal dates are allowed and give a single-day range.
        if (from > to)
        {
            StatusText = _localization.Get("Hub_InvalidDateOrder");
            return;
        }

        var all = await LoadReportsMergingActiveAsync();
        if (all is null)
            return;

        // Inclusive at both ends and sorted by date, so the batch runs oldest first.
        var reports = all
            .Where(r => r.ReportDate >= from && r.ReportDate <= to)
            .OrderBy(r => r.ReportDate)
            .ToList();
        if (reports.Count == 0)
        {
            StatusText = _localization.Get("Hub_NoReportsInRange");
            return;
        }

        // An unlisted format falls back to the generic batch title and kind.
        var (confirmTitle, confirmKind) = format switch
        {
            MultiDailyExportFormat.CalvorixExcel => (_localization.Get("Hub_ExportCalvorixBatch"), "CALVORIX batch"),
            MultiDailyExportFormat.Pdf => (_localization.Get("Hub_ExportPdfBatch"), "PDF batch"),
            _ => ("Export batch", "batch")
        };
        if (!await CalvorixExportReadiness.ConfirmBatchExportAsync(_session.Well, reports, confirmTitle, confirmKind))
            return;

        if (OutputFolderMissing())
            return;

        // For example, well A-1 gives MultiDaily_A-1_, then the from date, an underscore and the
        // to date, each as yyyyMMdd. The service receives this directory without it being created
        // here.
        var outputDir = Path.Combine(OutputFolder, $"MultiDaily_{_session.Well.Name}_{from:yyyyMMdd}_{to:yyyyMMdd}");
        var result = await _multiDaily.ExportAsync(_session.Well, reports, from, to, format, outputDir);
        // For example, 5 exported and 2 skipped gives "Exported 5 report(s), skipped 2 → dir".
        // With 0 skipped, the skipped part is left out.
        StatusText = result.Success
            ? $"Exported {result.ExportedCount} report(s){(result.SkippedCount > 0 ? $", skipped {result.SkippedCount}" : "")} → {result.OutputDirectory}"
            : result.Error ?? "Multi-daily export failed.";
        if (result.Success && result.OutputDirectory is not null)
            ReportOutputPaths.RevealFile(result.OutputDirectory);
    }

    /// <summary>
    /// The recap is built from the merged reports before the save prompt, so cancelling the prompt
    /// discards the built recap.
    /// </summary>
    private async Task ExportRecapSliceAsync(Action<RecapSummary, string> export, string prefix, string dialogTitle)
    {
        if (_session.Well is null)
        {
            StatusText = _localization.Get("Hub_StatusNoWell");
            return;
        }

        var reports = await LoadReportsMergingActiveAsync();
        if (reports is null)
            return;

        var recap = RecapEngine.Build(_session.Well, reports);
        var path = await FileExportHelper.PromptSavePathAsync(
            prefix + "-" + _session.Well.Name + ".xlsx",
            dialogTitle);
        if (path is null)
            return;

        try
        {
            export(recap, path);
            StatusText = "Exported " + path;
            ReportOutputPaths.RevealFile(path);
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    /// <summary>
    /// Matches existing wells by name, ignoring case. With no match, Rename is returned
    /// without asking the user. Otherwise the user chooses, and the prompt shows the existing
    /// report count.
    /// </summary>
    private async Task<WellImportConflictAction> ResolveWellImportConflictAsync(string safeName)
    {
        // Only the first well whose name matches, ignoring case, is considered.
        var wells = await _wells.ListAsync();
        var existing = wells.FirstOrDefault(w =>
            string.Equals(w.Name, safeName, StringComparison.OrdinalIgnoreCase));
        if (existing is null)
            return WellImportConflictAction.Rename;

        // The report count is fetched only when there is a clash.
        var count = await _wells.ReportCountAsync(existing.Id);
        return await _picker.PickImportConflictAsync("Well \"" + safeName + "\" already exists (" + count + " reports).");
    }

    private async Task<List<DailyReport>?> LoadReportsMergingActiveAsync()
    {
        // Commits edits first. A false result yields null, and callers treat null as an abort.
        if (!await ApplyChangesAsync())
            return null;

        // The ! relies on every caller having checked that a well is open.
        var reports = await _reports.ListFullByWellAsync(_session.Well!.Id);
        // Combines the stored reports with the session's active report, which may be null.
        return ActiveReportExportMerge.Merge(reports, _session.Report);
    }

    private async Task<bool> ApplyChangesAsync()
    {
        // With no apply callback there is nothing to commit, so callers proceed.
        if (_session.ApplyReportChangesAsync is null)
            return true;

        return await _session.ApplyReportChangesAsync();
    }
}
