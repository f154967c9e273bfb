/*
 * Converts a workbook to PDF by driving an installed Excel through late-bound COM reflection
 * calls. Convert checks the platform, the input file and Excel's registration, then creates the
 * output directory. It runs the COM work through StaThreadRunner and finally confirms that the PDF
 * exists. On that thread Excel is started hidden with alerts off, the workbook is opened and a
 * report sheet is chosen. The CalvorixPdfLayout page setup is applied and the sheet is exported.
 * Whether the export succeeds or fails, the finally block closes the workbook without saving,
 * quits Excel and releases the COM references.
 */
using System.Runtime.InteropServices;
using VeldaNex.Core.Interop;

namespace VeldaNex.Core.Excel;

/// <summary>Excel → PDF via Microsoft Excel COM (Windows).</summary>
public static class CalvorixExcelToPdfConverter
{
    /// <summary>
    /// Passed as the format-type argument to ExportAsFixedFormat.
    /// </summary>
    private const int XlTypePdf = 0;

    public static void Convert(string excelPath, string pdfPath, string? worksheetName = null)
    {
        if (!OperatingSystem.IsWindows())
            throw new PlatformNotSupportedException("PDF export requires Windows and Microsoft Excel.");

        if (!File.Exists(excelPath))
            throw new FileNotFoundException("Excel file not found for PDF conversion.", excelPath);

        // A null ProgID lookup means Excel is not registered. This check fails before any
        // directory is created or any thread is started.
        var excelType = Type.GetTypeFromProgID("Excel.Application")
                        ?? throw new InvalidOperationException(
                            "Microsoft Excel is not installed. Install Excel 2010 or newer, then retry PDF export.");

        // Paths are made absolute on the calling thread, so the worker and Excel receive full
        // paths that do not depend on any current directory.
        var absoluteExcel = Path.GetFullPath(excelPath);
        var absolutePdf = Path.GetFullPath(pdfPath);
        var dir = Path.GetDirectoryName(absolutePdf);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        StaThreadRunner.Run(() =>
            ConvertOnStaThread(excelType, absoluteExcel, absolutePdf, worksheetName));

        // A missing output file after the COM run is reported as an exception instead of a silent
        // success.
        if (!File.Exists(absolutePdf))
            throw new InvalidOperationException("Excel did not write the PDF file.");
    }

    private static void ConvertOnStaThread(Type excelType, string excelPath, string pdfPath, string? worksheetName)
    {
        object? excel = null;
        object? workbook = null;
        object? worksheet = null;

        try
        {
            excel = Activator.CreateInstance(excelType)!;
            // Keeping Excel invisible and suppressing alerts keeps any window or prompt from
            // appearing during the conversion.
            SetProperty(excel, "Visible", false);
            SetProperty(excel, "DisplayAlerts", false);

            var workbooks = GetProperty(excel, "Workbooks");
            // Open receives only the file name. A null result throws, and the finally block still
            // quits Excel.
            workbook = InvokeMethod(workbooks, "Open", excelPath)
                       ?? throw new InvalidOperationException("Could not open workbook for PDF export.");

            worksheet = GetSheetOrDefault(workbook, worksheetName);
            CalvorixPdfLayout.ApplyCalvorixPdfToComSheet(worksheet);
            // Positional arguments: first the format type, then the target file name.
            InvokeMethod(worksheet, "ExportAsFixedFormat", XlTypePdf, pdfPath);
        }
        finally
        {
            if (workbook != null)
            {
                try
                {
                    // Closing with SaveChanges false keeps the page-setup changes made above from
                    // being written back to the source workbook.
                    InvokeMethod(workbook, "Close", false);
                }
                catch
                {
                    /* already closed */
                }

                TryRelease(workbook);
            }

            if (excel != null)
            {
                try
                {
                    InvokeMethod(excel, "Quit");
                }
                catch
                {
                    /* already closed */
                }

                TryRelease(excel);
            }

            // The worksheet reference is released last, after the workbook and the application
            // have been closed.
            TryRelease(worksheet);
        }
    }

    private static object GetSheetOrDefault(object workbook, string? worksheetName)
    {
        var sheets = GetProperty(workbook, "Worksheets");
        // An explicit worksheet name is tried before the standard report sheet names. Each lookup
        // that fails throws and is caught, and index 1 (the first sheet, since COM indexing is
        // 1-based) is the last resort.
        var candidates = worksheetName != null
            ? new[] { worksheetName }.Concat(CalvorixWorkbookSheets.ReportSheetCandidates)
            : CalvorixWorkbookSheets.ReportSheetCandidates;
        foreach (var candidate in candidates)
        {
            try
            {
                return GetIndexedProperty(sheets, "Item", candidate);
            }
            catch
            {
                /* try next */
            }
        }

        return GetIndexedProperty(sheets, "Item", 1);
    }

    private static object GetIndexedProperty(object target, string name, params object?[] args)
        => target.GetType().InvokeMember(name, System.Reflection.BindingFlags.GetProperty, null, target, args)!;

    private static object? InvokeMethod(object? target, string name, params object?[] args)
    {
        // A null target returns null so that cleanup can call this without checks. Reflection
        // wraps COM errors in TargetInvocationException, and the inner error is rethrown in its
        // place.
        if (target == null)
            return null;
        try
        {
            return target.GetType().InvokeMember(name, System.Reflection.BindingFlags.InvokeMethod, null, target, args);
        }
        catch (System.Reflection.TargetInvocationException ex) when (ex.InnerException != null)
        {
            throw ex.InnerException;
        }
    }

    private static object GetProperty(object target, string name)
        => target.GetType().InvokeMember(name, System.Reflection.BindingFlags.GetProperty, null, target, null)!;

    private static void SetProperty(object target, string name, object value)
        => target.GetType().InvokeMember(name, System.Reflection.BindingFlags.SetProperty, null, target, new[] { value });

    private static void TryRelease(object? comObject)
    {
        // Null and non-COM objects are skipped. FinalReleaseComObject drops every reference the
        // wrapper holds, and any error is swallowed so the remaining cleanup still runs.
        if (comObject == null || !Marshal.IsComObject(comObject))
            return;
        try
        {
            Marshal.FinalReleaseComObject(comObject);
        }
        catch
        {
            /* ignore */
        }
    }
}
