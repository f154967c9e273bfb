using App.Shared.Services;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

/// <summary>
/// Shared in-memory context for the currently open report.
/// </summary>
public sealed class ActiveReportSession
{
    /// <summary>
    /// Well and Report are only set together through SetContext.
    /// </summary>
    public Well? Well { get; private set; }
    public DailyReport? Report { get; private set; }
    public string OutputFolder { get; set; } = AppShare.AppText.OutputFolderDefault;

    /// <summary>
    /// True only after SetContext has supplied both a well and a report.
    /// </summary>
    public bool HasActiveReport => Well is not null && Report is not null;
    public bool HasActiveWell => Well is not null;

    /// <summary>
    /// Lưu các thay đổi của bài hiện tại.
    /// </summary>
    public Func<Task<bool>>? ApplyReportChangesAsync { get; set; }

    /// <summary>
    /// Tải lại dữ liệu của các tab báo cáo.
    /// </summary>
    public Func<Task>? ReloadReportTabsAsync { get; set; }

    /// <summary>
    /// Làm mới sau khi danh mục giếng thay đổi.
    /// </summary>
    public Func<Task>? RefreshAfterWellCatalogChangeAsync { get; set; }

    /// <summary>
    /// Làm mới shell sau Import Excel.
    /// </summary>
    public Func<Guid?, Guid?, Task>? RefreshShellAfterImportAsync { get; set; }

    /// <summary>
    /// Chuẩn bị trước khi Import Excel.
    /// </summary>
    public Func<Task<bool>>? PrepareForImportAsync { get; set; }

    /// <summary>
    /// Làm mới sau khi Import Excel xong.
    /// </summary>
    public Func<Guid?, Guid?, Task>? RefreshAfterExcelImportAsync { get; set; }

    /// <summary>
    /// Replaces the whole context at once, including the output folder, so the three values always
    /// belong to the same report.
    /// </summary>
    public void SetContext(Well well, DailyReport report, string outputFolder)
    {
        Well = well;
        Report = report;
        OutputFolder = outputFolder;
    }
}
