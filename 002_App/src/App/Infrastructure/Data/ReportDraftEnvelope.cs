/*
 * Carries a saved draft of a daily report: the well and report entities, their IDs, the selected
 * tab, the save time and an optional database-update time.
 */
using System;
using System.Text.Json;

namespace App.Infrastructure.Data;

internal sealed class ReportDraftEnvelope
{
    public DateTime SavedAtUtc { get; set; }

    public Guid WellId { get; set; }

    public Guid ReportId { get; set; }

    public string? SelectedTab { get; set; }

    public DateTime? LastDbUpdatedAtUtc { get; set; }

    public VeldaNex.Core.Entities.Well Well { get; set; } = null!;

    public VeldaNex.Core.Entities.DailyReport Report { get; set; } = null!;
}
