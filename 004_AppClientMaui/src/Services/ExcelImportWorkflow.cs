/*
 * Runs one toolbar Excel import from start to finish. A guard flag stops overlapping runs. The
 * user picks a workbook, the import service previews it, the user chooses between the workbook's
 * own report dates and today, and the service commits the selected reports. The shared report
 * session supplies the target well and two optional hooks: one can stop the import before the
 * commit, and the other reloads the view afterwards. Any failure ends in an alert, and its wording
 * depends on whether the commit had already gone through.
 */
using App.Client.Maui.Localization;
using App.Core.Import;
using App.Client.Maui.Ui;
using VeldaNex.Core.Import;

namespace App.Client.Maui.Services;

/// <summary>
/// Orchestrates Excel import from the toolbar: pick a workbook, preview it, choose whether
/// to keep the source report dates, and commit into the open well or as a full workbook.
/// </summary>
public sealed class ExcelImportWorkflow
{
    private readonly IExcelImportService _excelService;
    private readonly ActiveReportSession _session;
    private readonly IShellOverlayService _overlay;
    private readonly ILocalizationService _loc;

    public ExcelImportWorkflow(
        IExcelImportService service,
        ActiveReportSession session,
        IShellOverlayService overlay,
        ILocalizationService loc)
    {
        _excelService = service;
        _session = session;
        _overlay = overlay;
        _loc = loc;
    }

    public bool IsBusy { get; private set; }

    public async Task StartAsync(string mode)
    {
        // A second call while a run is in progress returns at once instead of waiting. IsBusy is
        // cleared in finally, so an early return or an exception also frees the workflow.
        if (IsBusy)
            return;

        IsBusy = true;
        bool committed = false;
        try
        {
            // Only the exact string "report" selects report mode, and that mode needs an open
            // well. Any other value imports into a whole well.
            var importMode = mode == "report" ? ExcelImportMode.Reports : ExcelImportMode.Well;
            var targetWell = _session.Well;

            if (importMode == ExcelImportMode.Reports && targetWell is null)
                throw new System.IO.InvalidDataException(_loc.Get("Hub_SelectWell"));

            var picked = await Microsoft.Maui.Storage.FilePicker.Default.PickAsync(new Microsoft.Maui.Storage.PickOptions
            {
                FileTypes = FilePickerTypes.ExcelImport,
                PickerTitle = _loc.Get("Menu_ImportExcel"),
            });
            if (picked is null)
                return;

            await using var stream = await picked.OpenReadAsync();
            var preview = await _excelService.PreviewAsync(stream, picked.FileName);

            if (!preview.CanOfferAutomaticImport)
                throw new System.IO.InvalidDataException(_loc.Get("Excel_UnsupportedLayout"));

            // The distinct, sorted dates of the selected reports feed the prompt text. A single
            // date is shown alone, and several dates are shown as earliest - latest.
            var mappedDates = preview.Reports
                .Where(r => r.Selected)
                .Select(r => ExcelImportMapping.Materialize(r, preview.FileName).Report.ReportDate)
                .Distinct()
                .Order()
                .ToList();
            var dateRange = mappedDates.Count == 1
                ? $"{mappedDates[0]:yyyy-MM-dd}"
                : $"{mappedDates[0]:yyyy-MM-dd} - {mappedDates[^1]:yyyy-MM-dd}";

            var today = DateOnly.FromDateTime(DateTime.Today);
            // Answering yes keeps each report's own date. Answering no sets ReportDateOverride to
            // today for every imported report.
            var useSourceDates = await ShellUi.ConfirmAsync(
                _loc.Get("Menu_ImportExcel"),
                string.Format(_loc.Get("Excel_UseReportDates"), today.ToString("yyyy-MM-dd")) + Environment.NewLine + dateRange,
                _loc.Get("Excel_DateYes"),
                _loc.Get("Excel_DateNo"));

            // A false answer from the optional session hook ends the run quietly before anything
            // is committed.
            if (_session.PrepareForImportAsync is not null && !await _session.PrepareForImportAsync())
                return;

            var result = await _excelService.CommitAsync(new ExcelImportCommit
            {
                Preview = preview,
                Mode = importMode,
                WellId = targetWell?.Id,
                AddCatalogProducts = true,
                ReportDateOverride = useSourceDates ? null : today,
                CreateNewReports = importMode == ExcelImportMode.Reports,
            });
            // This is set right after the commit, so the catch can tell the user the data was
            // saved even if closing the overlays or refreshing fails.
            committed = true;
            await _overlay.CloseAllAsync();
            // The refresh receives the committed well id and the last returned report id, or the
            // default id when the list is empty.
            if (_session.RefreshAfterExcelImportAsync is not null)
                await _session.RefreshAfterExcelImportAsync(result.WellId, result.ReportIds.LastOrDefault());
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError($"Excel import: {ex}");
            await ShellUi.AlertAsync(
                _loc.Get("Menu_ImportExcel"),
                committed
                    ? "The import was saved, but the display could not be refreshed. Reopen the well. " + ex.Message
                    : ex.Message,
                _loc.Get("Btn_OK"));
        }
        finally
        {
            IsBusy = false;
        }
    }
}
