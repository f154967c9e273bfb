/*
 * Recomputes a check-in inventory bill in place and returns the same object. Product and package
 * rows get usage, final quantity and cost, and service and engineering rows get cost from their
 * usage. The totals block then sums the Cost fields just written, so the row passes must run
 * first. Tax applies only to taxable rows.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Deterministic check-in recalculation. Usage is derived (or counted directly),
/// final = initial + received − returned + adjust − used,
/// cost = usage × price, and the daily/tax/cumulative totals on the bill fall out.
/// </summary>
public static class InventoryCostEngine
{
    public static InventoryReportData Recalculate(
        InventoryReportData data, decimal previousCumulative = 0m)
    {
        foreach (var row in data.Products.Concat(data.Packages))
        {
            var initial = row.Initial ?? 0m;
            var received = row.Received ?? 0m;
            var returned = row.Returned ?? 0m;
            var adjusted = row.Adjusted ?? 0m;

            var available = initial + received - returned + adjusted;

            // When not counting by usage and a Final is entered, usage is derived: initial 10,
            // received 5, returned 2, adjusted 0 gives available 13, and a Final of 8 gives a
            // usage of 5.
            decimal used = data.CountByUsed
                ? row.Used ?? 0m
                : (row.Final.HasValue
                    ? available - row.Final.Value
                    : row.Used ?? 0m);

            if (!data.CountByUsed)
                row.Used = used;

            // A counted Final reproduces itself here, while in count-by-used mode Final is
            // overwritten from usage.
            row.Final = available - used;
            row.Cost = (row.Price ?? 0m) * used;
        }

        foreach (var svc in data.Services)
        {
            // Adjusted overrides Usage for costing, but Usage is filled from Adjusted only when it
            // is null.
            decimal usage = svc.Adjusted ?? svc.Usage ?? 0m;
            if (svc.Usage == null) svc.Usage = svc.Adjusted;
            svc.Cost = (svc.Price ?? 0m) * usage;
        }
        foreach (var svc in data.Engineering)
        {
            decimal usage = svc.Adjusted ?? svc.Usage ?? 0m;
            if (svc.Usage == null) svc.Usage = svc.Adjusted;
            svc.Cost = (svc.Price ?? 0m) * usage;
        }

        var t = data.Totals;
        t.ProductCost     = data.Products.Sum(c => c.Cost ?? 0m);
        t.PackageCost     = data.Packages.Sum(c => c.Cost ?? 0m);
        t.ServiceCost     = data.Services.Sum(c => c.Cost ?? 0m);
        t.EngineeringCost = data.Engineering.Sum(c => c.Cost ?? 0m);

        t.Subtotal = t.ProductCost + t.PackageCost + t.ServiceCost + t.EngineeringCost;

        decimal taxable =
            data.Products.Where(c => c.Taxable).Sum(c => c.Cost ?? 0m)
            + data.Packages.Where(c => c.Taxable).Sum(c => c.Cost ?? 0m)
            + data.Services.Where(c => c.Taxable).Sum(c => c.Cost ?? 0m)
            + data.Engineering.Where(c => c.Taxable).Sum(c => c.Cost ?? 0m);

        // For example, a taxable 200 at 8.25 percent gives a tax of 16.50.
        t.Tax = Math.Round(taxable * t.TaxRatePercent / 100m, 2);
        t.DailyTotal = t.Subtotal + t.Tax;
        t.PreviousTotal = previousCumulative;
        // With the default of zero, the first report's cumulative equals its daily total.
        t.CumulativeTotal = previousCumulative + t.DailyTotal;

        return data;
    }
}
