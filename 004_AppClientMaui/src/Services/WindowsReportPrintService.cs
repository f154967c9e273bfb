/*
 * Prints a daily report by exporting it to a temporary PDF from the resolved template on a worker
 * thread, then handing that file to the shell with a verb read from the string table. Failures
 * come back as a ReportPrintResult rather than as exceptions. Once a PDF path exists, deleting the
 * file is scheduled for 30 seconds later, whether printing succeeded or not.
 */
using System.Diagnostics;
using App.Shared.Services;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Interop;

namespace App.Client.Maui.Services;

/// <summary>
/// Xuất PDF CalvoRix từ template ra tệp tạm rồi gửi tới máy in; tệp tạm được xóa sau 30 giây.
/// </summary>
public sealed class WindowsReportPrintService : IReportPrintService
{
    public bool CanPrint => true;

    public async Task<ReportPrintResult> PrintAsync(
        Well well,
        DailyReport report,
        CancellationToken cancellationToken = default)
    {
        string? pdfPath = null;
        try
        {
            var src = CalvorixTemplatePaths.ResolveTemplate();
            // A missing template returns before any path is created, so pdfPath stays null and no
            // deletion is scheduled.
            if (!File.Exists(src))
                return new ReportPrintResult(false, global::Resources.StringTable.LookupString7030());

            pdfPath = CalvorixPdfExporter.CreatePreviewFilePath();
            // The token only stops the export from starting; it does not interrupt an export
            // already running.
            await Task.Run(
                () => CalvorixPdfExporter.Export(report, well, src, pdfPath),
                cancellationToken);

            // Process.Start returns without waiting for the opened file, which is why the
            // temporary file's deletion is delayed.
            _ = Process.Start(new ProcessStartInfo(pdfPath)
            {
                Verb = global::Resources.StringTable.LookupString7031(),
                UseShellExecute = true,
                CreateNoWindow = true,
            });
            return new ReportPrintResult(true);
        }
        catch (Exception ex)
        {
            // Every exception, cancellation included, becomes a failure result.
            return new ReportPrintResult(false, ExceptionMessages.Describe(ex));
        }
        finally
        {
            if (pdfPath != null)
            {
                var toDelete = pdfPath;
                _ = Task.Run(async () =>
                {
                    await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
                    try
                    {
                        // Delete errors, such as the file still being open, are ignored.
                        if (File.Exists(toDelete))
                            File.Delete(toDelete);
                    }
                    catch
                    {
                        /* best-effort */
                    }
                }, cancellationToken);
            }
        }
    }
}
