/*
 * Offers the parts of an Excel import: preview a stream, list a well's existing reports, save a
 * preview as a named profile, and commit an import request.
 */
namespace App.Core.Import;

public interface IExcelImportService
{
    Task<VeldaNex.Core.Import.ExcelImportPreview> PreviewAsync(Stream stream, string fileName, CancellationToken ct = default);
    Task<IReadOnlyList<ExcelExistingReport>> ExistingAsync(Guid wellId, CancellationToken ct = default);
    Task SaveProfileAsync(VeldaNex.Core.Import.ExcelReportPreview preview, string name, CancellationToken ct = default);
    Task<ExcelCommitResult> CommitAsync(ExcelImportCommit request, CancellationToken ct = default);
}
