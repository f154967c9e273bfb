using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>One report of a well comparison: mud weight and cumulative cost per foot of depth.</summary>
public sealed record WellComparisonPoint(int ReportNumber, DateOnly ReportDate, decimal? MudWeightPpg, decimal? CostPerFoot);

public sealed record WellComparisonSeries(string WellName, IReadOnlyList<WellComparisonPoint> Points);

/// <summary>Series of two wells side by side, in report order.</summary>
public static class WellComparisonEngine
{
    public static WellComparisonSeries BuildSeries(Well well, IReadOnlyList<DailyReport> reports) =>
        new(well.Name, reports.OrderBy(r => r.ReportNumber).Select(r =>
        {
            var md = r.MeasuredDepthFt ?? r.WellSheet?.General.MdFt;
            var cost = r.Inventory?.Totals.CumulativeTotal;
            var mw = r.Mud is null ? null : r.Mud.Samples.ElementAtOrDefault(r.Mud.CalculationSampleIndex)?.MudWeightPpg ?? r.Mud.MudWeightPpg;
            return new WellComparisonPoint(r.ReportNumber, r.ReportDate, mw, md is > 0m && cost is not null ? Math.Round(cost.Value / md.Value, 2) : null);
        }).ToList());
}
