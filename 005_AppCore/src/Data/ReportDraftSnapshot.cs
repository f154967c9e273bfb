/*
 * Holds a saved draft of a daily report with its well, the selected tab and the save time, plus an
 * optional last database update time.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public sealed class ReportDraftSnapshot
{
    public System.DateTime SavedAtUtc
    {
        get; init;
    }

    public System.Guid WellId
    {
        get; init;
    }

    public System.Guid ReportId
    {
        get; init;
    }

    public required Well Well
    {
        get; init;
    }

    public required DailyReport Report
    {
        get; init;
    }

    /// <summary>
    /// Has no real default, so callers must set it in the initializer.
    /// </summary>
    public string SelectedTab
    {
        get; init;
    } = null!;

    public System.DateTime? LastDbUpdatedAtUtc
    {
        get; init;
    }
}
