/*
 * Runs an interactive Excel import in this order: the user picks a file, the service previews it,
 * and the user chooses between spreadsheet dates and today's date. An optional session hook can
 * then cancel the import. After that the service commits it, overlays close and the session
 * refreshes. IsBusy blocks overlapping runs. The `committed` flag lets the error handler tell
 * failures before the commit from failures after it.
 */
namespace App.Client.Maui.Services;

public sealed class ExcelImportWorkflow(IExcelImportService service, ActiveReportSession session, IShellOverlayService overlay, global::App.Client.Maui.Localization.ILocalizationService loc)
{
    public bool IsBusy { get; private set; }

    public async Task StartAsync(string mode)
    {
        // A second call while a run is in progress returns at once and does nothing.
        if (IsBusy)
        {return;}
        IsBusy = true;
        // This flag is set only once CommitAsync has returned. Errors after that point happen when
        // data is already written, so their message gets a prefix.
        var committed = false;
        try
        {
            // Any mode string other than "data", including null, means a new-reports import.
            var importMode = mode == "data" ? ExcelImportMode.DataOnly : ExcelImportMode.NewReports;
            var activeWell = session.Well;
            if (importMode == ExcelImportMode.DataOnly && activeWell is null)
            {
                throw new InvalidDataException(loc.Get("ExcelImportRequiresWell"));
            }

            var file = await FilePicker.Default.PickAsync(new PickOptions
            {
                FileTypes = FilePickerTypes.ExcelImport,
                PickerTitle = loc.Get("Choose")
            });
            // If the user cancels the picker, the method returns quietly and the finally block
            // clears IsBusy.
            if (file is null)
            {return;}

            await using var stream = await file.OpenReadAsync();
            var preview = await service.PreviewAsync(stream, file.FileName);
            if (!preview.CanOfferAutomaticImport)
            {
                throw new InvalidDataException(loc.Get("ExcelImportPreviewFailed"));
            }

            // A single date is shown on its own; otherwise the first and last dates are shown. For
            // example, a sorted list of three dates prints as "first - third".
            static string DateRange(List<DateOnly> dates) => dates.Count == 1
                ? dates[0].ToString("d")
                : $"{dates[0]:d} - {dates[^1]:d}";

            // The dates of the selected reports are de-duplicated and sorted ascending. This lets
            // DateRange take the earliest date at index 0 and the latest at ^1.
            var importDates = preview.Reports
                .Where(report => report.Selected)
                .Select(report => ExcelImportMapping.Materialize(report, preview.FileName).Report.ReportDate)
                .Distinct()
                .Order()
                .ToList();
            var today = DateOnly.FromDateTime(DateTime.Today);
            var message =
                $"{string.Format(loc.Get("ExcelImportDateOptionMessage"), today.ToString("d"))}{Environment.NewLine}{DateRange(importDates)}";
            var useSpreadsheetDates = await global::App.Bootstrap.ShellDialogs.ShowConfirm(
                loc.Get("Choose"),
                message,
                loc.Get("ExcelImportDateOptionFile"),
                loc.Get("ExcelImportDateOptionCurrent"));
            // The session may veto the import. A false result stops the run before anything is
            // committed.
            if (session.PrepareForImportAsync is not null)
            {
                var started = await session.PrepareForImportAsync();
                if (!started)
                {
                    return;
                }
            }

            // When the spreadsheet-dates answer is false, every report date is overridden with
            // today.
            var result = await service.CommitAsync(new()
            {
                Preview = preview,
                Mode = importMode,
                WellId = activeWell?.Id,
                AddCatalogProducts = true,
                CreateNewReports = importMode == ExcelImportMode.DataOnly,
                ReportDateOverride = useSpreadsheetDates ? null : today
            });
            committed = true;
            await overlay.CloseAllAsync();
            if (session.RefreshAfterExcelImportAsync is not null)
            {await session.RefreshAfterExcelImportAsync(result.WellId, result.ReportIds.LastOrDefault());}
        }
        catch (Exception exception)
        {
            // Every exception in this method is traced and shown in the same way. This includes
            // the InvalidDataExceptions thrown above for a missing well or a failed preview.
            System.Diagnostics.Trace.TraceError($"EXCEL IMPORT FAILED: {exception}");
            await global::App.Bootstrap.ShellDialogs.ShowAlert(
                loc.Get("Choose"),
                committed ? $"{(global::Resources.StringTable.LookupString6740())}{exception.Message}" : exception.Message,
                loc.Get("OK"));
        }
        finally { IsBusy = false; }
    }
}
