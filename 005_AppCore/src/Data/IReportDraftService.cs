/*
 * Keeps an in-progress report draft snapshot, marks session start and end, and exposes an
 * unclean-shutdown flag; loading a draft may yield null.
 */
namespace App.Core.Data;

public interface IReportDraftService
{
    bool HasUncleanShutdown { get; }
    ReportDraftSnapshot? TryLoadDraft();
    Task SaveDraftAsync(ReportDraftSnapshot snapshot, CancellationToken cancellationToken = default);
    Task ClearDraftAsync(CancellationToken cancellationToken = default);
    void MarkSessionStarted();
    void MarkSessionEnded();
}
