using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Export;

/// <summary>Builds the report list passed to export helpers: persisted list for the well, with <paramref name="active"/> merged in by Id when provided.</summary>
public static class ActiveReportExportMerge
{
    /// <summary>
    /// The stored order is kept; a new active report goes last, and a matched one keeps its old
    /// position.
    /// </summary>
    public static List<DailyReport> Merge(IEnumerable<DailyReport> stored, DailyReport active)
    {
        var list = stored.ToList();
        if (active == null) return list;

        var ix = list.FindIndex(r => r.Id == active.Id);
        // Replacing by Id means unsaved edits in the open report win over the persisted copy; only
        // the first match is replaced if Ids repeat.
        if (ix >= 0) list[ix] = active;
        else list.Add(active);
        return list;
    }
}
