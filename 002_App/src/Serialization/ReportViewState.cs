/*
 * Holds a saved report-view snapshot: save time, well and report IDs, selected tab, and optional
 * well and report entities.
 */
using VeldaNex.Core.Entities;

namespace Serialization;

internal sealed class ReportViewState
{
    public DateTime SavedAtUtc { get; set; }
    public Guid WellId { get; set; }
    public Guid ReportId { get; set; }
    public string SelectedTab { get; set; }
    /// <summary>
    /// Null when no database update time is stored.
    /// </summary>
    public DateTime? LastDbUpdatedAtUtc { get; set; }
    public Well? Well { get; set; }
    public DailyReport? Report { get; set; }
}
