/*
 * Holds static file-picker filters, each mapping a platform to the identifiers its picker matches:
 * extensions on Windows, type identifiers or extensions on Mac Catalyst and iOS, and MIME types on
 * Android. Each filter is built once, the first time the class is used, and is then shared by
 * every caller. Where a platform has no specific type for a format, the filter falls back to a
 * broad one such as any file or any data. On those platforms, files in other formats can be
 * picked.
 */
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Services;

/// <summary>
/// Platform file-picker filters.
/// </summary>
public static class FilePickerTypes
{
    /// <summary>
    /// This filter is used by the Excel import workflow. It accepts macro-enabled and legacy .xls
    /// workbooks as well as .xlsx on every listed platform, unlike Excel below.
    /// </summary>
    public static FilePickerFileType ExcelImport { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".xlsx", ".xlsm", ".xls" },
        [DevicePlatform.MacCatalyst] = new[]
        {
            "org.openxmlformats.spreadsheetml.sheet",
            "org.openxmlformats.spreadsheetml.sheet.macroenabled",
            "com.microsoft.excel.xls",
            "xlsx",
            "xlsm",
            "xls",
        },
        [DevicePlatform.Android] = new[]
        {
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            "application/vnd.ms-excel.sheet.macroEnabled.12",
            "application/vnd.ms-excel",
        },
        [DevicePlatform.iOS] = new[]
        {
            "org.openxmlformats.spreadsheetml.sheet",
            "org.openxmlformats.spreadsheetml.sheet.macroenabled",
            "com.microsoft.excel.xls",
        },
    });

    /// <summary>
    /// This filter is narrower than ExcelImport: it matches only the .xlsx workbook type on each
    /// listed platform.
    /// </summary>
    public static FilePickerFileType Excel { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".xlsx" },
        [DevicePlatform.MacCatalyst] = new[]
        {
            "xlsx",
            "org.openxmlformats.spreadsheetml.sheet",
        },
        [DevicePlatform.Android] = new[]
        {
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
        },
        [DevicePlatform.iOS] = new[]
        {
            "org.openxmlformats.spreadsheetml.sheet",
        },
    });

    /// <summary>
    /// XML and the program's own .witsml package files; Android and iOS have no type for .witsml,
    /// so they allow any file or any data file.
    /// </summary>
    public static FilePickerFileType Witsml { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".xml", ".witsml" },
        [DevicePlatform.MacCatalyst] = new[] { "xml", "witsml", "public.xml" },
        [DevicePlatform.Android] = new[] { "text/xml", "application/xml", "*/*" },
        [DevicePlatform.iOS] = new[] { "public.xml", "public.data" },
    });

    /// <summary>
    /// Windows and Mac filter by these four extensions. Android accepts any file, and iOS accepts
    /// any data file.
    /// </summary>
    public static FilePickerFileType MudPro { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".sdf", ".mud1", ".mud2", ".bak" },
        [DevicePlatform.MacCatalyst] = new[] { "sdf", "mud1", "mud2", "bak" },
        [DevicePlatform.Android] = new[] { "*/*" },
        [DevicePlatform.iOS] = new[] { "public.data" },
    });

    /// <summary>MudWell export files (.mud1 / .mud2).</summary>
    public static FilePickerFileType MudWell { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".mud1", ".mud2" },
        [DevicePlatform.MacCatalyst] = new[] { "mud1", "mud2" },
        [DevicePlatform.Android] = new[] { "*/*" },
        [DevicePlatform.iOS] = new[] { "public.data" },
    });

    public static FilePickerFileType SurveyCsv { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".csv", ".txt" },
        [DevicePlatform.MacCatalyst] = new[] { "csv", "txt", "public.comma-separated-values-text" },
        [DevicePlatform.Android] = new[] { "text/csv", "text/plain", "*/*" },
        [DevicePlatform.iOS] = new[] { "public.comma-separated-values-text", "public.plain-text" },
    });

    /// <summary>Logo images (MAUI's own <c>FilePickerFileType.Images</c> has no plain net10.0 build).</summary>
    public static FilePickerFileType Images { get; } = new(new Dictionary<DevicePlatform, IEnumerable<string>>
    {
        [DevicePlatform.WinUI] = new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif" },
        [DevicePlatform.MacCatalyst] = new[] { "public.image", "png", "jpg", "jpeg", "bmp", "gif" },
        [DevicePlatform.Android] = new[] { "image/*" },
        [DevicePlatform.iOS] = new[] { "public.image" },
    });
}
