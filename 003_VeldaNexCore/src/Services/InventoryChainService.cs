using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Chains the daily inventory of a well. A report's initial stock is the previous report's final stock,
/// matched by product and unit, and its cumulative cost carries forward from the previous report.
/// </summary>
public static class InventoryChainService
{
    /// <summary>Re-chains the well's reports up to and including the given report.</summary>
    public static void RechainThrough(IReadOnlyList<DailyReport> reports, DailyReport through, WellInventoryData? catalog = null)
    {
        if (reports.Count == 0) return;
        var ordered = OrderWell(reports, through.WellId);
        var idx = ordered.FindIndex(r => r.Id == through.Id);
        // A report that is not part of this well changes nothing.
        if (idx < 0) return;
        // The opening cost always comes from the first report of the well, whichever report the
        // chain stops at.
        var cumulative = OpeningCost(ordered.FirstOrDefault());
        for (var i = 0; i <= idx; i++)
            cumulative = ChainDay(ordered, i, cumulative, catalog);
    }

    /// <summary>Re-chains every report of the well and returns the final cumulative cost.</summary>
    public static decimal RechainAll(IReadOnlyList<DailyReport> reports, Guid wellId, WellInventoryData? catalog = null)
    {
        var ordered = OrderWell(reports, wellId);
        var cumulative = OpeningCost(ordered.FirstOrDefault());
        for (var i = 0; i < ordered.Count; i++)
            cumulative = ChainDay(ordered, i, cumulative, catalog);
        return cumulative;
    }

    /// <summary>
    /// Re-chains from the given report to the last report of the well, starting from the
    /// cumulative total of the report before it.
    /// </summary>
    public static void RechainForwardFrom(IReadOnlyList<DailyReport> reports, DailyReport from, WellInventoryData? catalog = null)
    {
        if (reports.Count == 0) return;
        var ordered = OrderWell(reports, from.WellId);
        var fi = ordered.FindIndex(r => r.Id == from.Id);
        if (fi < 0) return;

        decimal cumulative;
        if (fi == 0)
        {
            // The first report starts from the well's imported opening cost, not from zero.
            cumulative = OpeningCost(ordered.FirstOrDefault());
        }
        else
        {
            var prev = ordered[fi - 1];
            prev.Inventory ??= new InventoryReportData();
            // Recalculate the previous report against its own stored starting total first, so the
            // cumulative carried forward is current rather than stale.
            InventoryCostEngine.Recalculate(prev.Inventory, prev.Inventory.Totals.PreviousTotal);
            cumulative = prev.Inventory.Totals.CumulativeTotal;
        }

        for (var i = fi; i < ordered.Count; i++)
            cumulative = ChainDay(ordered, i, cumulative, catalog);
    }

    /// <summary>Cumulative cost of the well before the first report selected by the filter.</summary>
    public static decimal CumulativeBefore(IReadOnlyList<DailyReport> allWellReports, Guid wellId, RecapFilter filter)
    {
        var ordered = OrderWell(allWellReports, wellId);
        var excluded = RecapEngine.ApplyFilter(ordered, filter).ToHashSet();
        var cumulative = OpeningCost(ordered.FirstOrDefault());
        foreach (var r in ordered)
        {
            // The loop stops at the first report the filter selects. Later reports are never
            // counted, even ones the filter leaves out.
            if (excluded.Contains(r)) break;
            // This uses the overload without a catalog, so opening stock is not re-chained here;
            // only costs are recalculated.
            cumulative = ChainDay(r, cumulative);
        }
        return cumulative;
    }

    public static void SyncReportForDisplay(DailyReport report, DailyReport? previous)
    {
        report.Inventory ??= new InventoryReportData();
        // Without a previous report, the carry starts from this report's own imported opening
        // cost.
        var carry = OpeningCost(report);
        if (previous?.Inventory is { } p)
        {
            InventoryCostEngine.Recalculate(p, p.Totals.PreviousTotal);
            carry = p.Totals.CumulativeTotal;
        }
        InventoryCostEngine.Recalculate(report.Inventory, carry);
    }

    public static void ChainOpeningStock(InventoryReportData? target, InventoryReportData? previous, WellInventoryData? catalog)
    {
        if (previous != null)
        {
            // The previous report's Final values must be recalculated before they become this
            // report's Initial values.
            InventoryCostEngine.Recalculate(previous, previous.Totals.PreviousTotal);
            foreach (var row in target.Products)
            {
                var prev = FindBaselineRow(previous.Products, row);
                SetInitialIfDeltaNonZero(row, prev?.Final);
            }
            foreach (var row in target.Packages)
            {
                var prev = FindBaselineRow(previous.Packages, row);
                SetInitialIfDeltaNonZero(row, prev?.Final);
            }
            return;
        }

        // With neither a previous report nor a catalog, the opening stock is left as it is.
        if (catalog == null) return;
        foreach (var row in target.Products)
        {
            // An id match also needs the same product, so a reused id on a different product falls
            // through to the product-and-unit match.
            var cp = catalog.Products.FirstOrDefault(x => row.Id > 0 && x.Id == row.Id && Same(x.Product, row.Product))
                     ?? catalog.Products.FirstOrDefault(x => Same(x.Product, row.Product) && Same(x.Unit, row.Unit));
            if (cp != null) SetInitialIfChanged(row, cp.Initial);
        }
        foreach (var row in target.Packages)
        {
            // A package is matched by its reference id, then by package name and unit.
            var cp = catalog.Packages.FirstOrDefault(x =>
                        row.ReferenceId is > 0 && x.Id == row.ReferenceId)
                     ?? catalog.Packages.FirstOrDefault(x => Same(x.Package, row.Product) && Same(x.Unit, row.Unit));
            if (cp != null) SetInitialIfChanged(row, cp.Initial);
        }
    }

    private static void SetInitialIfChanged(ProductInventoryRow row, decimal? next)
    {
        // Null and zero count as equal here. For example, Initial null with a catalog value of 0
        // is left as null.
        if (row.Initial.GetValueOrDefault() == next.GetValueOrDefault()) return;
        row.Initial = next;
    }

    /// <summary>Ignores a missing value and leaves an empty initial stock empty when the new value is zero.</summary>
    private static void SetInitialIfDeltaNonZero(ProductInventoryRow row, decimal? next)
    {
        // A missing previous Final leaves the row untouched, because no baseline row matched it.
        if (!next.HasValue || row.Initial == next) return;
        // A row with no initial stock stays empty when the carried value is zero, so new rows do
        // not show a 0.
        if (row.Initial == null && next.Value == 0) return;
        row.Initial = next;
    }

    /// <summary>Matches by reference id, then by id and product, then by product and unit, then by product alone.</summary>
    private static ProductInventoryRow? FindBaselineRow(IReadOnlyList<ProductInventoryRow> prevRows, ProductInventoryRow target) =>
        prevRows.FirstOrDefault(r => target.ReferenceId is > 0 && r.ReferenceId == target.ReferenceId)
        ?? prevRows.FirstOrDefault(r => target.Id > 0 && r.Id == target.Id && Same(r.Product, target.Product))
        ?? prevRows.FirstOrDefault(r => Same(r.Product, target.Product) && Same(r.Unit, target.Unit))
        ?? prevRows.FirstOrDefault(r => !string.IsNullOrWhiteSpace(target.Product) && Same(r.Product, target.Product));

    /// <summary>
    /// The comparison trims and ignores case. Null, empty and whitespace all count as equal.
    /// </summary>
    private static bool Same(string? a, string? b) =>
        string.Equals(a?.Trim() ?? "", b?.Trim() ?? "", StringComparison.OrdinalIgnoreCase);

    private static List<DailyReport> OrderWell(IEnumerable<DailyReport> reports, Guid wellId) =>
        reports.Where(r => r.WellId == wellId).OrderBy(r => r.ReportNumber).ThenBy(r => r.ReportDate).ToList();

    /// <summary>Opening inventory cost stored by the Excel import on the first report, or 0.</summary>
    private static decimal OpeningCost(DailyReport? first)
    {
        var stored = first?.CalvorixMeta?.ExcelImport?.InventoryOpeningCost;
        return stored ?? 0;
    }

    private static decimal ChainDay(List<DailyReport> days, int index, decimal cumulative, WellInventoryData? catalog)
    {
        var day = days[index];
        day.Inventory ??= new InventoryReportData();
        // The first report has no previous inventory, so its opening stock comes from the catalog
        // instead.
        var prev = index > 0 ? days[index - 1].Inventory : null;
        ChainOpeningStock(day.Inventory, prev, catalog);
        return ChainDay(day, cumulative);
    }

    private static decimal ChainDay(DailyReport day, decimal cumulative)
    {
        day.Inventory ??= new InventoryReportData();
        InventoryCostEngine.Recalculate(day.Inventory, cumulative);
        return day.Inventory.Totals.CumulativeTotal;
    }
}
