using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class SolidsControlEngine
{
    /// <summary>Low-screen callout threshold.</summary>
    public const decimal LowScreenWarning = 2m;

    /// <summary>Clamps negative hours and screen counts to zero.</summary>
    public static void Apply(PumpReportData data)
    {
        foreach (var row in data.SolidsEquipment)
        {
            // Only negatives are clamped; nulls are left as they are.
            if (row.Hours is < 0) row.Hours = 0;
            if (row.ScreensUsed is < 0) row.ScreensUsed = 0;
            if (row.ScreensRemaining is < 0) row.ScreensRemaining = 0;
        }
    }

    /// <summary>Running cumulative hours plus today's hours.</summary>
    public static decimal DisplayCumulativeHours(SolidsEquipmentRow row) =>
        row.CumulativeHours.GetValueOrDefault() + row.Hours.GetValueOrDefault();

    /// <summary>Sum of today's hours across shakers only.</summary>
    public static decimal TodayShakerHours(IEnumerable<SolidsEquipmentRow> rows) =>
        rows.Where(r => SolidsEquipmentRow.IsShaker(r.Equipment)).Sum(r => r.Hours ?? 0m);

    /// <summary>
    /// Rows with unknown screens remaining are skipped; with no candidates the result is null.
    /// </summary>
    public static SolidsEquipmentRow? LowestRemainingShaker(IEnumerable<SolidsEquipmentRow> rows) =>
        rows.Where(r => SolidsEquipmentRow.IsShaker(r.Equipment) && r.ScreensRemaining.HasValue)
            .MinBy(r => r.ScreensRemaining);

    /// <summary>New calendar day: roll Today hours into running cumulative; clear daily inputs.</summary>
    public static void RollForNewReportDay(PumpReportData pump)
    {
        foreach (var eq in pump.SolidsEquipment)
        {
            // This must run before Hours is cleared because it reads today's hours. Running it
            // twice on the same day adds nothing more, because Hours is already null.
            eq.CumulativeHours = DisplayCumulativeHours(eq);
            eq.Hours = null;
            // ScreensRemaining carries over to the next day; only daily usage is cleared.
            eq.ScreensUsed = null;
        }
    }
}
