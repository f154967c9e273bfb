/*
 * Drives a preview overlay for the session's active report. RefreshAsync first clears the previous
 * preview, then saves pending edits through the session's optional ApplyReportChangesAsync
 * delegate. It renders the report to a PDF file on a worker thread and exposes that file's URI for
 * display. The export and print commands repeat the active-report check and the save step before
 * handing off to their services. The preview file belongs to this object and is deleted on the
 * next refresh or when the overlay closes.
 */
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Export;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

/// <summary>Print-ready preview before export or print.</summary>
public partial class PrintPreviewViewModel(
    ActiveReportSession session,
    IReportExportService export,
    IReportPrintService print,
    IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    private readonly ActiveReportSession _session = session;
    private readonly IReportExportService _export = export;
    private readonly IReportPrintService _print = print;
    private readonly IShellOverlayService _overlay = overlay;
    private string? _previewPath;

    [ObservableProperty]
    public partial string Title { get; set; } = Strings.Tr("Preview.DefaultTitle");

    [ObservableProperty]
    public partial string StatusText { get; set; } = Strings.Tr("Preview.StatusReady");

    /// <summary>
    /// Read once from the print service at construction and not re-queried on refresh.
    /// </summary>
    [ObservableProperty]
    public partial bool CanPrint { get; set; } = print.CanPrint;

    [ObservableProperty]
    public partial bool IsLoading { get; set; }

    [ObservableProperty]
    public partial bool HasPreview { get; set; }

    [ObservableProperty]
    public partial string? PreviewUrl { get; set; }

    [ObservableProperty]
    public partial string? PreviewError { get; set; }

    [ObservableProperty]
    public partial bool ShowPreviewError { get; set; }

    public async Task RefreshAsync()
    {
        // Resetting first means an early exit or a failure never leaves a stale preview or error
        // visible. The old preview file is deleted before a new path is created.
        CleanupPreview();
        HasPreview = false;
        PreviewUrl = null;
        PreviewError = null;
        ShowPreviewError = false;
        IsLoading = false;

        if (!_session.HasActiveReport)
        {
            Title = Strings.Tr("Preview.DefaultTitle");
            StatusText = Strings.Tr("Preview.StatusNoReport");
            return;
        }

        var well = _session.Well;
        var report = _session.Report;
        Title = $"{Strings.Tr("Preview.ReportN")} {report.ReportNumber} — {well.Name}";
        IsLoading = true;
        StatusText = Strings.Tr("Preview.StatusGenerating");

        // A null delegate means there is nothing to save. A false result aborts before the try
        // block, so IsLoading must be cleared here by hand.
        if (_session.ApplyReportChangesAsync is not null)
        {
            if (!await _session.ApplyReportChangesAsync())
            {
                IsLoading = false;
                StatusText = Strings.Tr("Preview.ErrorApply");
                return;
            }
        }

        try
        {
            var template = CalvorixTemplatePaths.ResolveTemplate();
            // Returning here still runs the finally block, which clears IsLoading.
            if (!File.Exists(template))
            {
                PreviewError = Strings.Tr("Preview.ErrorMissingTemplate");
                ShowPreviewError = true;
                StatusText = PreviewError;
                return;
            }

            var cacheDir = OperatingSystem.IsMacCatalyst()
                ? Microsoft.Maui.Storage.FileSystem.CacheDirectory
                : null;
            // The path is stored before export, so CleanupPreview can remove a partly written file
            // if generation throws.
            _previewPath = CalvorixPdfExporter.CreatePreviewFilePath(cacheDir);

            // Task.Run keeps PDF generation off the UI thread while the loading flag is shown.
            await Task.Run(() => CalvorixPdfExporter.Export(report, well, template, _previewPath));

            PreviewUrl = CalvorixPdfExporter.ToFileUri(_previewPath);
            HasPreview = true;
            StatusText = Strings.Format("Preview.StatusReadyForReport", report.ReportDate.ToString(Strings.DateFormat()));
        }
        catch (Exception ex)
        {
            // The detailed message goes to the preview error area, while the status line gets a
            // generic text.
            PreviewError = VeldaNex.Core.Interop.ExceptionMessages.Describe(ex);
            ShowPreviewError = true;
            StatusText = Strings.Tr("Preview.ErrorGenerate");
        }
        finally
        {
            IsLoading = false;
        }
    }

    public void OnOverlayClosing() => CleanupPreview();

    private void CleanupPreview()
    {
        // Does nothing when no preview was generated. The path is cleared even if deletion fails,
        // so a locked file is not retried.
        if (_previewPath is null)
            return;
        try
        {
            if (File.Exists(_previewPath))
                File.Delete(_previewPath);
        }
        catch
        {
            // best effort
        }

        _previewPath = null;
    }

    [RelayCommand]
    private async Task ExportPdfAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = Strings.Tr("Preview.StatusNoReport");
            return;
        }

        if (_session.ApplyReportChangesAsync is not null)
        {
            // A failed save ends the command silently and leaves the status line unchanged.
            if (!await _session.ApplyReportChangesAsync())
                return;
        }

        var outputFolder = _session.OutputFolder;
        // A null, empty or whitespace folder falls back to the default root, and EnsureExists is
        // called on whichever folder is chosen.
        if (string.IsNullOrWhiteSpace(outputFolder))
            outputFolder = ReportOutputPaths.DefaultOutputRoot;
        ReportOutputPaths.EnsureExists(outputFolder);

        var pdfPath = CalvorixTemplatePaths.BuildPdfOutputPath(
            outputFolder, _session.Well, _session.Report);

        var result = await _export.ExportPdfAsync(_session.Report, _session.Well, pdfPath, true);

        // Success alone is not enough: a null FilePath is treated as failure. A missing service
        // error falls back to the generic generation text.
        if (result.Success && result.FilePath is not null)
        {
            StatusText = Strings.Tr("Preview.StatusExported") + result.FilePath;
            ReportOutputPaths.OpenFile(result.FilePath);
        }
        else
        {
            var error = result.Error ?? Strings.Tr("Preview.ErrorGenerate");
            StatusText = error;
            await ShellDialogs.ShowAlert(
                Strings.Tr("Preview.ExportPdfTitle"), error, Strings.Tr("Alert.Ok"));
        }
    }

    [RelayCommand]
    private async Task PrintAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = Strings.Tr("Preview.StatusNoReport");
            return;
        }

        if (_session.ApplyReportChangesAsync is not null)
        {
            if (!await _session.ApplyReportChangesAsync())
                return;
        }

        var result = await _print.PrintAsync(_session.Well, _session.Report);
        // The status reflects only what the print service returns, with a generic text when it
        // gives no error message.
        StatusText = result.Success
            ? Strings.Tr("Preview.StatusPrintStarted")
            : result.Error ?? Strings.Tr("Preview.ErrorPrint");
    }

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();
}
