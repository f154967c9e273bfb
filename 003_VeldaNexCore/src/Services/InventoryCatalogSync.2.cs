/*
 * Builds the inventory shown on a daily chart by laying a report's saved rows onto a fresh copy of
 * the well's catalog, and writes price edits from a chart back into that catalog.
 * EnsureReportInventory fills in empty catalog lists, restores missing product names from the
 * report, expands the catalog into blank rows, then hands both to MergeWithTemplateFloor, which
 * copies saved numbers into matching slots and appends saved rows the catalog lacks.
 * ShouldApplyCatalogPrices decides whether catalog prices override saved ones, both when merging
 * and when pushing edits back. Rows are paired by positive id or reference id first, then by
 * case-insensitive name, with unit also required for services. The catalog object passed in is
 * changed in place.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Reconciles the well's canonical <see cref="WellInventoryData"/> with a chart's pinned
/// <see cref="InventoryReportData"/>, and pushes daily-chart edits back to the well catalog.
/// </summary>
public static partial class InventoryCatalogSync
{
    /// <summary>Seed empty dynamic lists from legacy report fallback.</summary>
    public static WellInventoryData NormalizeTemplate(WellInventoryData template, InventoryReportData? reportFallback = null)
    {
        // A null template is replaced by a new one; otherwise the caller's object itself is filled
        // in and returned, so the caller's instance changes too.
        var t = template ?? new WellInventoryData();
        // Products are reseeded when the list is empty, and also when every catalog entry has a
        // blank name and the report has a named product; report rows win over the built-in
        // defaults whenever the report has any.
        if (ShouldSeedProductsFromReport(t.Products, reportFallback?.Products))
            t.Products = reportFallback?.Products.Count > 0
                ? CloneProductsFromReport(reportFallback.Products)
                : WellCatalogProduct.DefaultProducts();
        // Services and engineering lines are seeded only when their lists are empty; a list
        // holding blank entries is left alone, unlike products.
        if (t.Services.Count == 0)
            t.Services = reportFallback?.Services.Count > 0
                ? CloneServicesFromReport(reportFallback.Services)
                : WellCatalogService.DefaultServices();
        if (t.Engineering.Count == 0)
            t.Engineering = reportFallback?.Engineering.Count > 0
                ? CloneServicesFromReport(reportFallback.Engineering)
                : WellCatalogService.DefaultEngineering();
        return t;
    }

    /// <summary>
    /// Prices roll forward from a specific date (or always). Historical charts before
    /// that date keep the prices already stamped on the pinned report.
    /// </summary>
    /// <summary>Whether price from the well template applies on <paramref name="reportDate"/>.</summary>
    public static bool ShouldApplyCatalogPrices(WellInventoryData template, DateOnly reportDate, DateOnly? appliedOn = null)
    {
        // A missing mode counts as apply-now; the mode is trimmed and compared case-insensitively,
        // and any value that is neither from-date nor next-save also falls through to true.
        var mode = template.PriceApplyMode?.Trim() ?? WellInventoryData.PriceApplyNow;
        if (string.Equals(mode, WellInventoryData.PriceApplyFromDate, StringComparison.OrdinalIgnoreCase))
        {
            // In from-date mode without a stored date, the catalog price applies to every report
            // date.
            if (template.PriceApplyFromDate is { } from)
                return reportDate >= from;
            return true;
        }

        if (string.Equals(mode, WellInventoryData.PriceApplyNextSave, StringComparison.OrdinalIgnoreCase))
        {
            // In next-save mode the stored date wins, then appliedOn, then today. Callers in this
            // class never pass appliedOn, so with no stored date a report dated yesterday gets
            // false and today's report gets true.
            var effective = template.PriceApplyFromDate ?? appliedOn ?? DateOnly.FromDateTime(DateTime.Today);
            return reportDate >= effective;
        }

        return true;
    }


    /// <summary>Merge current well defaults with persisted daily-chart numbers.</summary>
    /// <param name="reportDate">
    /// Report date used to decide whether catalog prices apply; today when omitted.
    /// </param>
    public static InventoryReportData EnsureReportInventory(
        Well well,
        InventoryReportData? existing,
        DateOnly? reportDate = null)
    {
        // Normalizing guarantees non-empty catalog lists, and healing restores names before
        // ToReportInventory expands the catalog, so the blank rows carry the ids and names the
        // merge matches on.
        var template = NormalizeTemplate(well.InventoryTemplate, existing);
        HealTemplateCatalogNamesFromReport(template, existing);

        var blank = template.ToReportInventory();
        // With no saved report the plain catalog rows are returned and no price decision is
        // needed.
        if (existing == null)
            return blank;

        // Without a report date the decision is made for today, which in next-save mode with no
        // stored date always yields true.
        var applyPrice = reportDate is { } rd
            ? ShouldApplyCatalogPrices(template, rd)
            : ShouldApplyCatalogPrices(template, DateOnly.FromDateTime(DateTime.Today));

        return MergeWithTemplateFloor(blank, existing, applyPrice, template.Products);
    }

    /// <summary>Push well-default edits made on a daily chart back to the catalog.</summary>
    public static bool PushDailyEditsToCatalog(WellInventoryData template, InventoryReportData daily, DateOnly reportDate)
    {
        // Eligibility is decided once per call; when it is false no catalog field changes and the
        // method returns false.
        var priceEligible = ShouldApplyCatalogPrices(template, reportDate);
        var changed = false;

        // Only price is pushed back; quantities stay on the chart. Rows that match no catalog
        // entry are skipped, so this never adds catalog entries.
        foreach (var row in daily.Products)
        {
            var catalog = MatchProductRow<WellCatalogProduct>(
                template.Products,
                row.Id,
                row.Product,
                row.Unit,
                p => p.Id,
                p => p.Product,
                p => p.Unit);
            if (catalog == null)
                continue;

            if (priceEligible && catalog.Price != row.Price)
            {
                catalog.Price = row.Price;
                changed = true;
            }
        }

        foreach (var row in daily.Packages)
        {
            // Package rows are looked up by their reference id, a missing one passed as 0, against
            // catalog package ids.
            var catalog = MatchProductRow<WellCatalogPackage>(
                template.Packages,
                row.ReferenceId ?? 0,
                row.Product,
                row.Unit,
                p => p.Id,
                p => p.Package,
                p => p.Unit);
            if (catalog == null)
                continue;

            if (priceEligible && catalog.Price != row.Price)
            {
                catalog.Price = row.Price;
                changed = true;
            }
        }

        if (priceEligible)
        {
            // The compound OR keeps changed true once set, and both syncs still run.
            changed |= SyncServices(template.Services, daily.Services);
            changed |= SyncServices(template.Engineering, daily.Engineering);
        }

        return changed;
    }

    /// <summary>Update catalog service prices matched by name and unit.</summary>
    private static bool SyncServices(List<WellCatalogService> catalog, IEnumerable<ServiceRow> reportRows)
    {
        // For each report line the first catalog entry with the same name and unit takes its
        // price; later duplicates in the catalog are never updated, and lines with no catalog
        // match are ignored.
        var changed = false;
        foreach (var row in reportRows)
        {
            var match = catalog.FirstOrDefault(c =>
                NamesMatch(c.Name, row.Name)
                && NamesMatch(c.Unit, row.Unit));
            if (match == null)
                continue;
            if (match.Price == row.Price)
                continue;
            match.Price = row.Price;
            changed = true;
        }

        return changed;
    }

    /// <summary>
    /// Null, empty and whitespace-only values all compare equal, so a null catalog unit matches a
    /// blank report unit.
    /// </summary>
    private static bool NamesMatch(string? a, string? b) =>
        string.Equals(a?.Trim() ?? string.Empty, b?.Trim() ?? string.Empty, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// blank holds the catalog-derived rows and is filled in place and returned; existing is only
    /// read.
    /// </summary>
    private static InventoryReportData MergeWithTemplateFloor(
        InventoryReportData blank,
        InventoryReportData existing,
        bool useCatalogPrices,
        IReadOnlyList<WellCatalogProduct> templateProducts)
    {
        // Saved rows are looked up per catalog slot, so if two saved rows share an id only the
        // first is copied, and the second then counts as matched in the append pass below and is
        // dropped.
        foreach (var fromBlank in blank.Products)
        {
            var from = MatchProductRow(existing.Products, fromBlank);
            if (from != null)
                CopyRowData(from, fromBlank, applyPrice: useCatalogPrices);
        }

        foreach (var fromBlank in blank.Packages)
        {
            var from = MatchPackageRow(existing.Packages, fromBlank);
            if (from != null)
            {
                CopyRowData(from, fromBlank, applyPrice: useCatalogPrices);
                // Packages take the saved row's id, and its reference id when set, so the merged
                // row keeps pointing at the same saved package.
                fromBlank.Id = from.Id;
                fromBlank.ReferenceId = from.ReferenceId ?? fromBlank.ReferenceId;
            }
        }

        // The append passes run after the slot-filling passes so every catalog row is already in
        // blank; a saved row that matched a slot is skipped, as is one for which HasRowValues
        // finds nothing.
        foreach (var from in existing.Products)
        {
            if (MatchProductRow(blank.Products, from) != null || !HasRowValues(from))
                continue;
            // A saved product that matches a hidden catalog entry by id or name is dropped unless
            // it carries a nonzero number, so hiding a product removes it from charts where its
            // numbers are all zero or empty.
            if (MatchesCatalogIdentity(templateProducts, from) && !HasProductNumbers(from))
                continue;
            var copy = CloneProductRow(from);
            blank.Products.Add(copy);
        }

        foreach (var from in existing.Packages)
        {
            if (MatchPackageRow(blank.Packages, from) != null || !HasRowValues(from))
                continue;
            blank.Packages.Add(CloneProductRow(from));
        }

        // Services and engineering lines are paired by trimmed name and unit; saved lines the
        // catalog lacks are appended afterwards if they carry numbers.
        foreach (var fromBlank in blank.Services)
        {
            var from = MatchServiceRow(existing.Services, fromBlank);
            if (from != null)
                CopyServiceData(from, fromBlank, applyPrice: useCatalogPrices);
        }

        foreach (var fromBlank in blank.Engineering)
        {
            var from = MatchServiceRow(existing.Engineering, fromBlank);
            if (from != null)
                CopyServiceData(from, fromBlank, applyPrice: useCatalogPrices);
        }

        MergeLinesFromReport(blank.Services, existing.Services);
        MergeLinesFromReport(blank.Engineering, existing.Engineering);

        // When catalog prices do not apply, keep the tax rate persisted on the daily chart.
        if (!useCatalogPrices)
            blank.Totals.TaxRatePercent = existing.Totals.TaxRatePercent;

        // Keep the carried-forward previous total and recalculate against the current plan.
        blank.Totals.PreviousTotal = existing.Totals.PreviousTotal;
        // Recalculate runs last so totals reflect the merged rows and the carried previous total.
        InventoryCostEngine.Recalculate(blank, blank.Totals.PreviousTotal);

        return blank;
    }

    private static void HealTemplateCatalogNamesFromReport(
        WellInventoryData template,
        InventoryReportData? existing)
    {
        // Nothing to heal without a saved report.
        if (existing == null)
            return;

        // Working list of named report rows; each row is removed once claimed, so it can name at
        // most one catalog entry.
        var prodRows = existing.Products.Where(r => !string.IsNullOrWhiteSpace(r.Product)).ToList();
        foreach (var catalog in template.Products)
        {
            // A named catalog entry only consumes its matching report row, by positive id or
            // case-insensitive name, which keeps that row from naming another entry.
            if (!string.IsNullOrWhiteSpace(catalog.Product))
            {
                var match = prodRows.FirstOrDefault(r =>
                    (catalog.Id > 0 && r.Id == catalog.Id)
                    || string.Equals(r.Product, catalog.Product, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                    prodRows.Remove(match);
                continue;
            }

            // A blank entry is named only from a report row with the same positive id; an entry
            // with id 0 stays blank. Example: catalog id 7 with no name and report row id 7 named
            // " Barite " becomes "Barite", also taking the row's unit if its own is blank.
            var pos = prodRows.FirstOrDefault(r => catalog.Id > 0 && r.Id == catalog.Id);
            if (pos == null)
                continue;

            catalog.Product = pos.Product.Trim();
            if (string.IsNullOrWhiteSpace(catalog.Unit))
                catalog.Unit = pos.Unit;
            prodRows.Remove(pos);
        }
    }

    private static bool ShouldSeedProductsFromReport(
        IReadOnlyList<WellCatalogProduct> templateProducts,
        IReadOnlyList<ProductInventoryRow>? reportProducts)
    {
        // An empty catalog is always seeded, even with no report rows, since the caller then falls
        // back to defaults.
        if (templateProducts.Count == 0)
            return true;

        var hasVisibleCatalog = templateProducts.Any(p => !string.IsNullOrWhiteSpace(p.Product));
        if (hasVisibleCatalog)
            return false;

        // A catalog of only blank names is reseeded only when the report has at least one named
        // product to offer.
        return reportProducts != null
            && reportProducts.Any(p => !string.IsNullOrWhiteSpace(p.Product));
    }

    /// <summary>
    /// Only identity, price, initial quantity and specific gravity come over, and every seeded
    /// product is visible.
    /// </summary>
    private static List<WellCatalogProduct> CloneProductsFromReport(IEnumerable<ProductInventoryRow> rows) =>
        rows.Select(r => new WellCatalogProduct
        {
            Id = r.Id,
            Product = r.Product,
            Unit = r.Unit,
            Price = r.Price,
            Initial = r.Initial,
            SpecificGravity = r.SpecificGravity,
            Display = true
        }).ToList();

    /// <summary>
    /// Taxable is not copied, so seeded services keep whatever a new WellCatalogService starts
    /// with.
    /// </summary>
    private static List<WellCatalogService> CloneServicesFromReport(IEnumerable<ServiceRow> rows) =>
        rows.Select(r => new WellCatalogService
        {
            Name = r.Name,
            Unit = r.Unit,
            Price = r.Price
        }).ToList();

    /// <summary>
    /// A positive id on the slot is tried first; name matching is used only when the id finds
    /// nothing and the slot has a non-blank name. Names are compared without trimming.
    /// </summary>
    private static ProductInventoryRow? MatchProductRow(IReadOnlyList<ProductInventoryRow> rows, ProductInventoryRow fromBlank) =>
        rows.FirstOrDefault(r => r.Id == fromBlank.Id && fromBlank.Id > 0)
        ?? rows.FirstOrDefault(r =>
            !string.IsNullOrWhiteSpace(fromBlank.Product)
            && string.Equals(r.Product, fromBlank.Product, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Packages try a positive reference id first, then fall back to the product id and name rules.
    /// </summary>
    private static ProductInventoryRow? MatchPackageRow(IReadOnlyList<ProductInventoryRow> rows, ProductInventoryRow fromBlank) =>
        rows.FirstOrDefault(r =>
            r.ReferenceId == fromBlank.ReferenceId
            && fromBlank.ReferenceId > 0)
        ?? MatchProductRow(rows, fromBlank);

    /// <summary>
    /// Name and unit must both agree after trimming, ignoring case, so the same service in two
    /// units stays as two lines.
    /// </summary>
    private static ServiceRow? MatchServiceRow(IReadOnlyList<ServiceRow> rows, ServiceRow fromBlank) =>
        rows.FirstOrDefault(r =>
            string.Equals(r.Name.Trim(), fromBlank.Name.Trim(), StringComparison.OrdinalIgnoreCase)
            && string.Equals(r.Unit.Trim(), fromBlank.Unit.Trim(), StringComparison.OrdinalIgnoreCase));

    private static void MergeLinesFromReport(List<ServiceRow> target, IEnumerable<ServiceRow> reportRows)
    {
        foreach (var row in reportRows)
        {
            if (MatchServiceRow(target, row) != null)
                continue;
            // Null counts as zero; a report line carrying only a name and price is not added to
            // the chart.
            if (row.Usage.GetValueOrDefault() == 0
                && row.Adjusted.GetValueOrDefault() == 0
                && row.Cumulative.GetValueOrDefault() == 0
                && row.Cost.GetValueOrDefault() == 0)
                continue;
            // The row is added before the next iteration checks, so a later duplicate line in the
            // report matches it and is skipped.
            target.Add(new ServiceRow
            {
                Name = row.Name, Unit = row.Unit, Price = row.Price, Taxable = row.Taxable
            });
            // Copying with applyPrice false leaves the report's price on the new line.
            CopyServiceData(row, target[^1], applyPrice: false);
        }
    }

    private static bool MatchesCatalogIdentity(IReadOnlyList<WellCatalogProduct> catalog, ProductInventoryRow from) =>
        catalog.Any(p => !p.Display
            && ((from.Id > 0 && p.Id == from.Id)
                || (!string.IsNullOrWhiteSpace(from.Product)
                    && string.Equals(p.Product?.Trim(), from.Product.Trim(), StringComparison.OrdinalIgnoreCase))));

    /// <summary>
    /// Unlike HasRowValues, this ignores the name and does check Cumulative.
    /// </summary>
    private static bool HasProductNumbers(ProductInventoryRow r) =>
        r.Initial is { } ini && ini != 0
        || r.Received is { } rec && rec != 0
        || r.Returned is { } ret && ret != 0
        || r.Adjusted is { } adj && adj != 0
        || r.Used is { } use && use != 0
        || r.Final is { } fin && fin != 0
        || r.Cumulative is { } cum && cum != 0
        || r.Cost is { } cst && cst != 0;

    /// <summary>
    /// Names and units are trimmed and nulls become empty strings; all numbers are copied
    /// unchanged.
    /// </summary>
    private static ProductInventoryRow CloneProductRow(ProductInventoryRow from) => new()
    {
        Id = from.Id,
        ReferenceId = from.ReferenceId,
        Product = from.Product?.Trim() ?? string.Empty,
        Unit = from.Unit?.Trim() ?? string.Empty,
        Price = from.Price,
        Initial = from.Initial,
        Received = from.Received,
        Returned = from.Returned,
        Adjusted = from.Adjusted,
        Used = from.Used,
        Final = from.Final,
        Cumulative = from.Cumulative,
        Cost = from.Cost,
        SpecificGravity = from.SpecificGravity,
        Taxable = from.Taxable,
    };

    /// <summary>Copy prior quantities; the prior price wins unless <paramref name="applyPrice"/> and the slot already has one.</summary>
    private static void CopyRowData(ProductInventoryRow from, ProductInventoryRow to, bool applyPrice)
    {
        // Example: catalog slot price 12, saved price 10. With applyPrice false the row shows 10;
        // with true it keeps 12; if the slot had no price it takes 10 either way, and a null saved
        // price never clears the slot's price.
        if (!applyPrice || to.Price == null)
            to.Price = from.Price ?? to.Price;

        // Quantities are overwritten even when the saved value is null, so the saved row alone
        // decides them.
        to.Initial = from.Initial;
        to.Received = from.Received;
        to.Returned = from.Returned;
        to.Adjusted = from.Adjusted;
        to.Used = from.Used;
        to.Final = from.Final;
        to.Cumulative = from.Cumulative;
        to.Cost = from.Cost;
        // Specific gravity falls back to the catalog's value when the saved row has none.
        to.SpecificGravity = from.SpecificGravity ?? to.SpecificGravity;

        // Names and units are filled only where the catalog slot is blank, never overwritten.
        if (string.IsNullOrWhiteSpace(to.Product) && !string.IsNullOrWhiteSpace(from.Product))
            to.Product = from.Product.Trim();
        if (string.IsNullOrWhiteSpace(to.Unit) && !string.IsNullOrWhiteSpace(from.Unit))
            to.Unit = from.Unit.Trim();
    }

    private static void CopyServiceData(ServiceRow? from, ServiceRow to, bool applyPrice)
    {
        // A null source leaves the target untouched.
        if (from == null)
            return;

        // Same price rule as CopyRowData; Taxable stays as the target has it.
        if (!applyPrice || to.Price == null)
            to.Price = from.Price ?? to.Price;

        to.Adjusted = from.Adjusted;
        to.Usage = from.Usage;
        to.Cumulative = from.Cumulative;
        to.Cost = from.Cost;

        if (string.IsNullOrWhiteSpace(to.Name) && !string.IsNullOrWhiteSpace(from.Name))
            to.Name = from.Name.Trim();
        if (string.IsNullOrWhiteSpace(to.Unit) && !string.IsNullOrWhiteSpace(from.Unit))
            to.Unit = from.Unit.Trim();
    }

    /// <summary>
    /// A non-blank name alone counts as a value; Cumulative is not checked, so an unnamed row whose
    /// only nonzero field is Cumulative is not appended.
    /// </summary>
    private static bool HasRowValues(ProductInventoryRow r) =>
        !string.IsNullOrWhiteSpace(r.Product)
        || r.Initial is { } i && i != 0
        || r.Received is { } rc && rc != 0
        || r.Returned is { } ret && ret != 0
        || r.Adjusted is { } a && a != 0
        || r.Used is { } u && u != 0
        || r.Final is { } f && f != 0
        || r.Cost is { } cost && cost != 0;
}
