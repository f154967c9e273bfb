/*
 * Immutable data types that carry a recap over a set of drilling-fluid reports, with RecapSummary
 * as the root holding headline totals plus nested cost, mud-tracking, interval, trend, BOL,
 * treatment, inventory and concentration data. Every property is init-only, so values are set once
 * in an object initializer and fixed afterwards. Each list property defaults to an empty array,
 * and the nested cost, mud-tracking and BOL objects default to fresh instances, so a partly filled
 * summary reads as empty rather than null. The types hold no logic of their own; whatever builds
 * the summary computes every value.
 */
namespace VeldaNex.Core.Services;

/// <summary>一段时间内所有钻井液报告的汇总信息。</summary>
public sealed class RecapSummary
{
    /// <summary>
    /// Defaults to an empty string rather than null when an initializer leaves it out.
    /// </summary>
    public string WellName { get; init; } = "";
    /// <summary>所选时间过滤器的人类可读描述。</summary>
    public string FilterDescription { get; init; } = "全部报告";
    public int ReportCount { get; init; }
    public int TotalReportCount { get; init; }
    public decimal TotalDepthDrilledFt { get; init; }
    public decimal TotalDailyCost { get; init; }
    public decimal FinalCumulativeCost { get; init; }
    public IReadOnlyList<string> AvailableIntervals { get; init; } = Array.Empty<string>();
    public IReadOnlyList<RecapReportRow> Rows { get; init; } = Array.Empty<RecapReportRow>();
    public RecapCostSummary CostSummary { get; init; } = new();
    public RecapMudTracking MudTracking { get; init; } = new();
    public IReadOnlyList<RecapIntervalSummaryRow> IntervalSummaries { get; init; } = Array.Empty<RecapIntervalSummaryRow>();
    public IReadOnlyList<RecapTrendSeries> Trends { get; init; } = Array.Empty<RecapTrendSeries>();
    public RecapBolSummary Bol { get; init; } = new();
    public IReadOnlyList<RecapTourTreatmentRow> TourTreatments { get; init; } = Array.Empty<RecapTourTreatmentRow>();
    public IReadOnlyList<RecapInventoryProductRow> InventoryProducts { get; init; } = Array.Empty<RecapInventoryProductRow>();
    public IReadOnlyList<RecapConcentrationRow> ConcentrationProducts { get; init; } = Array.Empty<RecapConcentrationRow>();
}

public sealed class RecapBolSummary
{
    public decimal TotalLeasedReceivedBbl { get; init; }
    public decimal TotalLeasedReturnedBbl { get; init; }
    public decimal TotalNonLeasedReceivedBbl { get; init; }
    public decimal TotalNonLeasedReturnedBbl { get; init; }
    /// <summary>
    /// Unlike the four totals above, which read 0 when unset, the per-report values are nullable,
    /// so a report with no entry stays distinct from one with a recorded zero.
    /// </summary>
    public IReadOnlyList<RecapBolReportRow> ByReport { get; init; } = Array.Empty<RecapBolReportRow>();
}

public sealed class RecapBolReportRow
{
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    public decimal? LeasedReceivedBbl { get; init; }
    public decimal? LeasedReturnedBbl { get; init; }
    public decimal? NonLeasedReceivedBbl { get; init; }
    public decimal? NonLeasedReturnedBbl { get; init; }
}

public sealed class RecapTourTreatmentRow
{
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    public string Text { get; init; }
}

public sealed class RecapInventoryProductRow
{
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public decimal TotalUsed { get; init; }
    public decimal TotalCost { get; init; }
}

public sealed class RecapConcentrationRow
{
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public decimal TotalUsed { get; init; }
    /// <summary>
    /// Nullable while TotalUsed is not, so a product with usage but no recorded concentration
    /// carries null here instead of 0.
    /// </summary>
    public decimal? FinalConc { get; init; }
}

public sealed class RecapTrendSeries
{
    public string Metric { get; init; } = "";
    public string Unit { get; init; } = "";
    public IReadOnlyList<RecapTrendPoint> Points { get; init; } = Array.Empty<RecapTrendPoint>();
}

public sealed class RecapTrendPoint
{
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    /// <summary>
    /// A null Value lets a series keep a point for a report that has no reading for the metric,
    /// instead of dropping it or plotting zero.
    /// </summary>
    public decimal? Value { get; init; }
}

public sealed class RecapIntervalSummaryRow
{
    public string Interval { get; init; } = "";
    public int ReportCount { get; init; }
    public decimal TotalDepthDrilledFt { get; init; }
    public decimal TotalCost { get; init; }
    /// <summary>
    /// Depth bounds and average mud weight are nullable, while count and totals default to 0, so an
    /// interval with no readings shows missing values rather than zeros.
    /// </summary>
    public decimal? StartMdFt { get; init; }
    public decimal? EndMdFt { get; init; }
    public decimal? AvgMudWeightPpg { get; init; }
}

public sealed class RecapMudTracking
{
    /// <summary>
    /// The totals are stored separately from the rows, and nothing in this type ties them to the
    /// sum of the rows' TotalBbl.
    /// </summary>
    public decimal TotalAdditionsBbl { get; init; }
    public decimal TotalLossesBbl { get; init; }
    public IReadOnlyList<RecapMudTrackingRow> Additions { get; init; } = Array.Empty<RecapMudTrackingRow>();
    public IReadOnlyList<RecapMudTrackingRow> Losses { get; init; } = Array.Empty<RecapMudTrackingRow>();
}

public sealed class RecapMudTrackingRow
{
    public string Label { get; init; } = "";
    public decimal TotalBbl { get; init; }
}

public sealed class RecapCostSummary
{
    public decimal TotalProductCost { get; init; }
    public decimal TotalPackageCost { get; init; }
    public decimal TotalServiceCost { get; init; }
    public decimal TotalEngineeringCost { get; init; }
    /// <summary>
    /// A stored value; nothing here derives it from the four category totals, so the code that
    /// builds the summary must set it.
    /// </summary>
    public decimal GrandTotal { get; init; }
    public IReadOnlyList<RecapCostItemRow> Items { get; init; } = Array.Empty<RecapCostItemRow>();
}
