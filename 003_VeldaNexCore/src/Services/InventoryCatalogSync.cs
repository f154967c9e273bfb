/*
 * Keeps a well's catalog template and its daily inventory reports consistent in both directions.
 * EnsureReportInventory first backfills the template from the existing report or from defaults,
 * then restores names on legacy catalog rows. It builds a fresh report from the template and
 * merges the existing report's figures into it, with ShouldApplyCatalogPrices deciding whose
 * prices win. PushDailyEditsToCatalog goes the other way and writes daily prices into matching
 * template rows. Rows are matched by positive id first, then by trimmed, case-insensitive name and
 * unit. Template and report objects are changed in place rather than copied.
 */
namespace VeldaNex.Core.Services;

using VeldaNex.Core.Entities;

/// <summary>
/// Keeps well inventory catalog copies in sync across reports:
/// template → newest daily entry (producto, unit, price) and daily → template (catalog price changes).
/// </summary>
public static partial class InventoryCatalogSync
{
    /// <summary>A well should always have products/services for reports; backfill from report or standard list.</summary>
    public static WellInventoryData NormalizeTemplate(
        WellInventoryData? template,
        InventoryReportData? reportFallback = null)
    {
        // A null template becomes a new empty one; a supplied template is changed in place and
        // returned, so the caller's object carries the backfill.
        var normalized = template ?? new WellInventoryData();
        // Products are replaced when the template has no rows, or has only unnamed rows while the
        // report has named ones. Report rows take priority over the default list; a null fallback
        // makes the comparison false and selects the defaults.
        if (TemplateHasNoProducts(normalized.Products, reportFallback?.Products))
            normalized.Products = reportFallback?.Products.Count > 0
                ? CloneProducts(reportFallback.Products)
                : WellCatalogProduct.DefaultProducts();

        // Services and engineering are backfilled only when their lists are empty; unlike
        // products, unnamed shell rows count as content here.
        if (normalized.Services.Count == 0)
            normalized.Services = reportFallback?.Services.Count > 0
                ? CloneServices(reportFallback.Services)
                : WellCatalogService.DefaultServices();

        if (normalized.Engineering.Count == 0)
            normalized.Engineering = reportFallback?.Engineering.Count > 0
                ? CloneServices(reportFallback.Engineering)
                : WellCatalogService.DefaultEngineering();

        return normalized;
    }

    /// <summary>When prices from the catalog should overwrite daily report rows (not for historical back-dates).</summary>
    public static bool ShouldApplyCatalogPrices(
        WellInventoryData template,
        DateOnly reportDate,
        DateOnly? appliedOn = null)
    {
        // A null mode falls back to OnDate; a mode that matches neither constant skips both
        // branches and reaches the final return true.
        var mode = template.PriceApplyMode?.Trim() ?? InventoryPriceApplyModes.OnDate;
        if (string.Equals(mode, InventoryPriceApplyModes.FromDate, StringComparison.OrdinalIgnoreCase))
        {
            // FromDate mode without a stored date applies catalog prices to every report.
            if (template.PriceApplyFromDate is null)
                return true;
            // The comparison is inclusive, so a report dated on the start day itself takes catalog
            // prices.
            return reportDate >= template.PriceApplyFromDate.Value;
        }

        if (string.Equals(mode, InventoryPriceApplyModes.OnDate, StringComparison.OrdinalIgnoreCase))
        {
            // The reference date is the stored date, else appliedOn, else today. For example, with
            // neither date set, a report dated yesterday gets false and keeps its own prices,
            // while today's report gets true.
            var todayRef = template.PriceApplyFromDate ?? appliedOn ?? DateOnly.FromDateTime(DateTime.Today);
            return reportDate >= todayRef;
        }

        // Legacy / "anytime": daily catalog price columns always follow the well.
        return true;
    }

    /// <summary>
    /// Builds the operative daily inventory: catalog template + historical unit fields when cells exist.
    /// </summary>
    public static InventoryReportData EnsureReportInventory(Well well, InventoryReportData? existing, DateOnly? reportDate = null)
    {
        // Normalization and legacy repair must run before ToReportInventory, so the fresh report
        // carries the backfilled rows and restored names.
        var template = NormalizeTemplate(well.InventoryTemplate, existing);
        ReconcileLegacyCatalogSeed(template, existing);

        var fresh = template.ToReportInventory();
        // When there is no existing report, the fresh template-based report is returned unmerged.
        if (existing == null)
            return fresh;

        // Without a report date, today is used. In OnDate mode this yields true unless the stored
        // date lies after today.
        var applyCatalogPrices = reportDate is { } d
            ? ShouldApplyCatalogPrices(template, d)
            : ShouldApplyCatalogPrices(template, DateOnly.FromDateTime(DateTime.Today));

        // The normalized template's products are passed along so MergeReports can tell which
        // products are hidden through Display.
        return MergeReports(fresh, existing, applyCatalogPrices, template.Products);
    }

    /// <summary>
    /// Copies daily price edits back to the matching rows of <paramref name="template"/> when catalog prices apply.
    /// </summary>
    public static bool PushDailyEditsToCatalog(WellInventoryData template, InventoryReportData daily, DateOnly reportDate)
    {
        // The price decision is made once for the report date; when it is false, the loops still
        // run but copy nothing and the method returns false.
        var applyCatalogPrices = ShouldApplyCatalogPrices(template, reportDate);
        var changed = false;

        foreach (var dailyRow in daily.Products)
        {
            // A product matches by its positive Id, otherwise by name and unit.
            var catalogRow = FindCatalogEntry(
                template.Products, dailyRow.Id, dailyRow.Product, dailyRow.Unit,
                p => p.Id, p => p.Product, p => p.Unit);
            if (catalogRow == null)
                continue;

            if (applyCatalogPrices && catalogRow.Price != dailyRow.Price)
            {
                catalogRow.Price = dailyRow.Price;
                changed = true;
            }
        }

        foreach (var dailyRow in daily.Packages)
        {
            // A null ReferenceId becomes 0, which skips the id match and falls through to the name
            // and unit match against the catalog package's Id.
            var catalogRow = FindCatalogEntry(
                template.Packages, dailyRow.ReferenceId.GetValueOrDefault(), dailyRow.Product, dailyRow.Unit,
                p => p.Id, p => p.Package, p => p.Unit);
            if (catalogRow == null)
                continue;

            if (applyCatalogPrices && catalogRow.Price != dailyRow.Price)
            {
                catalogRow.Price = dailyRow.Price;
                changed = true;
            }
        }

        // Service price edits on a report flow back to the well catalog.
        if (applyCatalogPrices)
        {
            // The non-short-circuit |= ensures both service lists are processed even after the
            // first reports a change.
            changed |= MergeNewServicesToCatalog(template.Services, daily.Services);
            changed |= MergeNewServicesToCatalog(template.Engineering, daily.Engineering);
        }

        return changed;
    }

    /// <summary>
    /// Only updates prices of catalog services that match a daily row by name and unit; unmatched
    /// daily rows are skipped, so the catalog never grows here.
    /// </summary>
    private static bool MergeNewServicesToCatalog(List<WellCatalogService> catalog, IEnumerable<ServiceRow> daily)
    {
        var changed = false;
        foreach (var dailyRow in daily)
        {
            // The first match wins; later duplicates in the catalog are left untouched.
            var existing = catalog.FirstOrDefault(s => ServiceMatches(s, dailyRow));
            if (existing != null)
            {
                if (existing.Price != dailyRow.Price)
                {
                    existing.Price = dailyRow.Price;
                    changed = true;
                }
            }
        }

        return changed;
    }

    private static bool ServiceMatches(WellCatalogService a, ServiceRow b) =>
        TextEquals(a.Name, b.Name)
        && TextEquals(a.Unit, b.Unit);

    /// <summary>
    /// A catalog row by id first (id &gt; 0), else by trimmed, case-insensitive name and unit.
    /// </summary>
    private static T? FindCatalogEntry<T>(IReadOnlyList<T> list, int id, string? name, string? unit,
        Func<T, int> idOf, Func<T, string> nameOf, Func<T, string> unitOf) where T : class =>
        list.FirstOrDefault(x => id > 0 && idOf(x) == id)
        ?? list.FirstOrDefault(x => TextEquals(nameOf(x), name) && TextEquals(unitOf(x), unit));

    /// <summary>
    /// Null and whitespace-only values both compare as empty, so two unnamed rows with blank units
    /// count as equal.
    /// </summary>
    private static bool TextEquals(string? a, string? b) =>
        string.Equals(a?.Trim() ?? "", b?.Trim() ?? "", StringComparison.OrdinalIgnoreCase);

    // ── Template backfill ───────────────────────────────────────────────

    /// <summary>Older templates stored only Id/price — rebuild product/unit from the existing report.</summary>
    private static void ReconcileLegacyCatalogSeed(WellInventoryData template, InventoryReportData? existing)
    {
        // Without a report there is nothing to recover names from.
        if (existing == null)
            return;

        // The pool holds only named report rows, and each is removed once claimed, so two catalog
        // rows can never take the same report row.
        var pool = existing.Products.Where(p => !string.IsNullOrWhiteSpace(p.Product)).ToList();
        foreach (var catalog in template.Products)
        {
            // A named catalog row claims its report counterpart, by positive id or by name
            // ignoring case (untrimmed), so that row cannot be handed to a nameless entry.
            if (!string.IsNullOrWhiteSpace(catalog.Product))
            {
                var named = pool.FirstOrDefault(p =>
                    (catalog.Id > 0 && p.Id == catalog.Id)
                    || string.Equals(p.Product, catalog.Product, StringComparison.OrdinalIgnoreCase));
                if (named != null)
                    pool.Remove(named);
                continue;
            }

            // A nameless catalog row recovers a name only through a positive Id; with Id 0 it
            // stays nameless.
            var reportRow = pool.FirstOrDefault(p => catalog.Id > 0 && p.Id == catalog.Id);
            if (reportRow != null)
            {
                catalog.Product = reportRow.Product.Trim();
                // The unit is filled only when blank, so a stored catalog unit is kept.
                if (string.IsNullOrWhiteSpace(catalog.Unit))
                    catalog.Unit = reportRow.Unit;
                pool.Remove(reportRow);
            }
        }
    }

    private static bool TemplateHasNoProducts(
        IReadOnlyList<WellCatalogProduct> products,
        IReadOnlyList<ProductInventoryRow>? reportProducts)
    {
        // No rows at all always triggers a backfill.
        if (products.Count == 0)
            return true;

        // A single named row is enough to treat the template as real.
        if (products.Any(p => !string.IsNullOrWhiteSpace(p.Product)))
            return false;

        // Empty shell: rows exist but no catalog identity yet.
        return reportProducts?.Any(p => !string.IsNullOrWhiteSpace(p.Product)) == true;
    }

    /// <summary>
    /// Cloned products get Display = true so backfilled rows show up; of the quantities, only
    /// Initial is carried over.
    /// </summary>
    private static List<WellCatalogProduct> CloneProducts(IEnumerable<ProductInventoryRow> rows) =>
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
    /// Only name, unit and price are copied; usage figures and Taxable are not.
    /// </summary>
    private static List<WellCatalogService> CloneServices(IEnumerable<ServiceRow> rows) =>
        rows.Select(r => new WellCatalogService
        {
            Name = r.Name,
            Unit = r.Unit,
            Price = r.Price
        }).ToList();

    // ── Merge (template shell + daily cells) ─────────────────────────────

    private static InventoryReportData MergeReports(
        InventoryReportData template,
        InventoryReportData report,
        bool applyCatalogPrices,
        IReadOnlyList<WellCatalogProduct> catalogProducts)
    {
        // Reference equality keeps report rows distinct even when their values are equal, so each
        // one is paired at most once.
        var usedReport = new HashSet<ProductInventoryRow>(ReferenceEqualityComparer.Instance);
        var primaryPairs = new List<(ProductInventoryRow Old, ProductInventoryRow Fresh)>();

        void TryMatchReportProduct(Func<ProductInventoryRow, ProductInventoryRow, bool> match)
        {
            foreach (var fresh in template.Products)
            {
                // A fresh row that was already paired in an earlier pass is skipped.
                if (primaryPairs.Any(p => ReferenceEquals(p.Fresh, fresh)))
                    continue;

                var old = report.Products.FirstOrDefault(
                    o => !usedReport.Contains(o) && match(o, fresh));
                if (old == null)
                    continue;

                usedReport.Add(old);
                primaryPairs.Add((old, fresh));
            }
        }

        // The pass order is id, then name plus unit, then name alone. For example, a report
        // "Barite" row with Id 9 pairs with a fresh "Barite" row with Id 7 in the last pass only
        // if no template row has Id 9; otherwise it is left for that row.
        TryMatchReportProduct((o, f) => f.Id > 0 && o.Id == f.Id);
        TryMatchReportProduct(
            (o, f) => TextEquals(o.Product, f.Product)
                      && TextEquals(o.Unit, f.Unit)
                      && !string.IsNullOrWhiteSpace(f.Product));

        // Last pass: same product name when the ids cannot point to another template row.
        TryMatchReportProduct(
            (o, f) => !string.IsNullOrWhiteSpace(f.Product)
                      && TextEquals(o.Product, f.Product)
                      && (o.Id <= 0 || f.Id <= 0 || o.Id == f.Id
                          || !template.Products.Any(r => r.Id == o.Id)));

        // Values are copied only after all passes, because ApplyProductRow can fill blank names
        // and units that the later passes match on.
        foreach (var (old, fresh) in primaryPairs)
            ApplyProductRow(old, fresh, applyCatalogPrices);

        foreach (var freshPkg in template.Packages)
        {
            var dailyPkg = FindPackage(report.Packages, freshPkg);
            if (dailyPkg != null)
            {
                ApplyProductRow(dailyPkg, freshPkg, applyCatalogPrices);
                // The fresh package takes the report's Id, and keeps its own ReferenceId unless
                // the report package has one.
                freshPkg.Id = dailyPkg.Id;
                freshPkg.ReferenceId = dailyPkg.ReferenceId ?? freshPkg.ReferenceId;
            }
        }

        // Unpaired report rows that are named or have a nonzero figure are appended, so recorded
        // work is not lost.
        foreach (var extra in report.Products.Where(
                     o => !usedReport.Contains(o) && HasProductWorkOrNamed(o)))
        {
            // Rows matching a hidden catalog product (Display false) are dropped unless they carry
            // nonzero figures.
            if (!IsHiddenCatalogProduct(catalogProducts, extra) || HasProductWork(extra))
                template.Products.Add(CloneMergedRow(extra));
        }

        // Report packages with no counterpart among the fresh packages are appended as clones.
        foreach (var extra in report.Packages.Where(
                     o => FindPackage(template.Packages, o) == null && HasProductWorkOrNamed(o)))
        {
            template.Packages.Add(CloneMergedRow(extra));
        }

        foreach (var svc in template.Services)
        {
            // With no matching report service, ApplyServiceRow returns and the catalog values
            // stay.
            var old = ResolveService(report.Services, svc);
            ApplyServiceRow(old, svc, applyCatalogPrices);
        }

        foreach (var svc in template.Engineering)
        {
            var old = ResolveService(report.Engineering, svc);
            ApplyServiceRow(old, svc, applyCatalogPrices);
        }

        // Report-only services are added afterwards, so the loops above touch only the
        // catalog-derived rows.
        MergeReportServices(template.Services, report.Services);
        MergeReportServices(template.Engineering, report.Engineering);

        // When catalog prices do not apply, the report's own tax rate is kept, so historical
        // totals are preserved.
        if (!applyCatalogPrices)
            template.Totals.TaxRatePercent = report.Totals.TaxRatePercent;

        // PreviousTotal always comes from the report before totals are recalculated.
        template.Totals.PreviousTotal = report.Totals.PreviousTotal;
        InventoryCostEngine.Recalculate(template, template.Totals.PreviousTotal);
        return template;
    }

    private static ProductInventoryRow? ResolveProduct(
        IReadOnlyList<ProductInventoryRow> source,
        ProductInventoryRow row)
    {
        // The id match requires a positive Id; the fallback compares untrimmed names ignoring case
        // and ignores the unit.
        return source.FirstOrDefault(o => o.Id == row.Id && row.Id > 0)
               ?? source.FirstOrDefault(o =>
                   !string.IsNullOrWhiteSpace(row.Product) &&
                   string.Equals(o.Product, row.Product, StringComparison.OrdinalIgnoreCase));
    }

    private static ProductInventoryRow? FindPackage(
        IReadOnlyList<ProductInventoryRow> source,
        ProductInventoryRow row)
    {
        // The ReferenceId match is used only when it is positive; otherwise the lookup falls back
        // to the product match.
        return source.FirstOrDefault(o => o.ReferenceId == row.ReferenceId && row.ReferenceId is > 0)
               ?? ResolveProduct(source, row);
    }

    /// <summary>
    /// Name and unit are both compared trimmed and case-insensitive; the first match is returned.
    /// </summary>
    private static ServiceRow? ResolveService(IReadOnlyList<ServiceRow> source, ServiceRow row) =>
        source.FirstOrDefault(o =>
            string.Equals(o.Name.Trim(), row.Name.Trim(), StringComparison.OrdinalIgnoreCase)
            && string.Equals(o.Unit.Trim(), row.Unit.Trim(), StringComparison.OrdinalIgnoreCase));

    private static void ApplyProductRow(ProductInventoryRow from, ProductInventoryRow to, bool preserveCatalogPrice)
    {
        // Example: with target 12 and source 10, the result is 12 when preserving and 10
        // otherwise; a null source price leaves 12 in either case.
        to.Price = preserveCatalogPrice ? (to.Price ?? from.Price) : (from.Price ?? to.Price);
        // Quantities and cost are copied unconditionally, nulls included.
        to.Initial = from.Initial;
        to.Received = from.Received;
        to.Returned = from.Returned;
        to.Adjusted = from.Adjusted;
        to.Used = from.Used;
        to.Final = from.Final;
        to.Cumulative = from.Cumulative;
        to.Cost = from.Cost;
        // Specific gravity is replaced only by a non-null value.
        to.SpecificGravity = from.SpecificGravity ?? to.SpecificGravity;
        if (string.IsNullOrWhiteSpace(to.Product) && !string.IsNullOrWhiteSpace(from.Product))
            to.Product = from.Product.Trim();
        if (string.IsNullOrWhiteSpace(to.Unit) && !string.IsNullOrWhiteSpace(from.Unit))
            to.Unit = from.Unit.Trim();
    }

    private static void MergeReportServices(List<ServiceRow> template, List<ServiceRow> report)
    {
        foreach (var old in report)
        {
            if (ResolveService(template, old) != null)
                continue;
            // A service whose figures are all zero, with null counted as zero, is not carried into
            // the merged report.
            if (old.Usage.GetValueOrDefault() == 0 && old.Adjusted.GetValueOrDefault() == 0
                && old.Cumulative.GetValueOrDefault() == 0 && old.Cost.GetValueOrDefault() == 0)
                continue;

            // Taxable is set here because ApplyServiceRow does not copy it.
            var service = new ServiceRow
            {
                Name = old.Name,
                Unit = old.Unit,
                Price = old.Price,
                Taxable = old.Taxable
            };
            // The report price wins; it already equals the initialized Price unless that is null.
            ApplyServiceRow(old, service, preserveCatalogPrice: false);
            template.Add(service);
        }
    }

    private static void ApplyServiceRow(ServiceRow? from, ServiceRow to, bool preserveCatalogPrice)
    {
        // A null source means no report counterpart, so the target is left unchanged.
        if (from is null)
            return;

        to.Price = preserveCatalogPrice ? (to.Price ?? from.Price) : (from.Price ?? to.Price);
        to.Adjusted = from.Adjusted;
        to.Usage = from.Usage;
        to.Cumulative = from.Cumulative;
        to.Cost = from.Cost;
        if (string.IsNullOrWhiteSpace(to.Name) && !string.IsNullOrWhiteSpace(from.Name))
            to.Name = from.Name.Trim();
        if (string.IsNullOrWhiteSpace(to.Unit) && !string.IsNullOrWhiteSpace(from.Unit))
            to.Unit = from.Unit.Trim();
    }

    private static bool IsHiddenCatalogProduct(
        IReadOnlyList<WellCatalogProduct> catalog,
        ProductInventoryRow row)
    {
        return catalog.Any(p =>
        {
            // Only catalog entries with Display false can mark a row as hidden, matched by
            // positive id or by trimmed name.
            if (p.Display)
                return false;
            if (row.Id > 0 && p.Id == row.Id)
                return true;
            return !string.IsNullOrWhiteSpace(row.Product)
                   && string.Equals(p.Product?.Trim(), row.Product.Trim(), StringComparison.OrdinalIgnoreCase);
        });
    }

    /// <summary>
    /// Every figure counts, with null treated as zero.
    /// </summary>
    private static bool HasProductWork(ProductInventoryRow row) =>
        row.Initial.GetValueOrDefault() != 0 || row.Received.GetValueOrDefault() != 0 ||
        row.Returned.GetValueOrDefault() != 0 || row.Adjusted.GetValueOrDefault() != 0 ||
        row.Used.GetValueOrDefault() != 0 || row.Final.GetValueOrDefault() != 0 ||
        row.Cumulative.GetValueOrDefault() != 0 || row.Cost.GetValueOrDefault() != 0;

    private static bool HasProductWorkOrNamed(ProductInventoryRow row) =>
        !string.IsNullOrWhiteSpace(row.Product) ||
        row.Initial.GetValueOrDefault() != 0 || row.Received.GetValueOrDefault() != 0 ||
        row.Returned.GetValueOrDefault() != 0 || row.Adjusted.GetValueOrDefault() != 0 ||
        row.Used.GetValueOrDefault() != 0 || row.Final.GetValueOrDefault() != 0 ||
        row.Cost.GetValueOrDefault() != 0;

    /// <summary>
    /// Names and units are trimmed, and null becomes empty.
    /// </summary>
    private static ProductInventoryRow CloneMergedRow(ProductInventoryRow row) =>
        new()
        {
            Id = row.Id,
            ReferenceId = row.ReferenceId,
            Product = row.Product?.Trim() ?? "",
            Unit = row.Unit?.Trim() ?? "",
            Price = row.Price,
            Initial = row.Initial,
            Received = row.Received,
            Returned = row.Returned,
            Adjusted = row.Adjusted,
            Used = row.Used,
            Final = row.Final,
            Cumulative = row.Cumulative,
            Cost = row.Cost,
            SpecificGravity = row.SpecificGravity,
            Taxable = row.Taxable
        };
}
