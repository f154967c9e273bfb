/*
 * Builds an HTML preview of the active report by exporting it into a temporary Excel workbook from
 * a bundled template and then rendering that workbook. RefreshAsync resets all preview state and
 * lets the session apply pending report changes. It then runs the export and render together on a
 * background thread. The workbook path is kept in a field so CleanupPreviewFile can delete the
 * file on the next refresh or when the overlay closes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Interop;

namespace App.Client.Maui.ViewModels;

public partial class PrintPreviewViewModel(ActiveReportSession session, IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    private readonly ActiveReportSession _session = session;
    private readonly IShellOverlayService _overlay = overlay;
    private string? _previewWorkbookPath;

    [ObservableProperty] private string _title = "Print preview";
    [ObservableProperty] private string _statusText = "";
    [ObservableProperty] private bool _isLoading;
    [ObservableProperty] private bool _hasPreview;
    [ObservableProperty] private string? _previewUrl;
    [ObservableProperty] private string? _previewHtml;
    [ObservableProperty] private string? _previewError;
    [ObservableProperty] private bool _showPreviewError;

    public async Task RefreshAsync()
    {
        // Removing the previous workbook and resetting every flag first means a skipped or failed
        // refresh never leaves stale preview content or an orphaned file from the last run.
        CleanupPreviewFile();
        HasPreview = false;
        PreviewUrl = null;
        PreviewHtml = null;
        PreviewError = null;
        ShowPreviewError = false;
        IsLoading = false;

        if (!_session.HasActiveReport)
        {
            Title = "Print preview";
            StatusText = "Select a report to preview.";
            return;
        }

        var well = _session.Well;
        var report = _session.Report;
        Title = $"CALVORIX print preview — Report #{report.ReportNumber} — {well.Name}";
        IsLoading = true;
        StatusText = "Building Excel-style CALVORIX print preview…";

        // The callback is optional; when it is set and returns false, no workbook is built and the
        // loading state is cleared before returning.
        if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
        {
            IsLoading = false;
            StatusText = "Correct the inventory entries before building a preview.";
            return;
        }

        try
        {
            var templatePath = CalvorixTemplatePaths.ResolveTemplate();
            if (!File.Exists(templatePath))
                throw new FileNotFoundException("The bundled CALVORIX worksheet template could not be found.", templatePath);

            // A new GUID in the file name gives each refresh its own cache file.
            _previewWorkbookPath = Path.Combine(
                Microsoft.Maui.Storage.FileSystem.CacheDirectory,
                $"VeldaNex-CalvorixPreview-{Guid.NewGuid():N}.xlsx");

            // The background lambda works from locals because CleanupPreviewFile can set the field
            // to null while the export is still running.
            var reportCopy = report;
            var wellCopy = well;
            var workbookPath = _previewWorkbookPath!;
            PreviewHtml = await Task.Run(() =>
            {
                CalvorixTemplateExporter.Export(reportCopy, wellCopy, templatePath, workbookPath, (DisplayUnits?)null);
                return CalvorixHtmlPreviewExporter.Render(workbookPath);
            });
            HasPreview = true;
            StatusText = $"{report.ReportDate:d} · CALVORIX worksheet · Legal portrait";
        }
        catch (System.Exception ex)
        {
            global::App.Infrastructure.Diagnostics.AppDiagnostics.Warn("PrintPreview", "CALVORIX worksheet preview generation failed.", ex);
            // The readable message goes to the view, and the full exception goes to diagnostics.
            PreviewError = ExceptionMessages.Describe(ex);
            ShowPreviewError = true;
            StatusText = "CALVORIX worksheet preview unavailable.";
        }
        finally
        {
            // Runs on success and on failure alike, so the spinner is always cleared.
            IsLoading = false;
        }
    }

    public void OnOverlayClosing() => CleanupPreviewFile();

    /// <summary>
    /// The delete is best-effort: errors are swallowed and the path is forgotten anyway, so a
    /// locked file stays in the cache directory and is not retried.
    /// </summary>
    private void CleanupPreviewFile()
    {
        if (_previewWorkbookPath is null)
            return;
        try
        {
            if (File.Exists(_previewWorkbookPath))
                File.Delete(_previewWorkbookPath);
        }
        catch
        {
        }

        _previewWorkbookPath = null;
    }

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();
}
