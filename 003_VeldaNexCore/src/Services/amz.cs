/*
 * Static catalogues and helpers used when editing reports. Fixed option lists for mud types, pipe
 * grades and product units are each merged with values the caller already uses, through
 * CatalogOptions.Merge. An inventory is filtered down to addition-volume products, and missing
 * specific gravity and unit are filled from the well catalogue. Incomplete pump saves are padded
 * with grid defaults. Timing budgets come with a stopwatch helper, and simple filter and row types
 * feed the recap panel. The classes share no mutable state and change only the objects passed to
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeldaNex.Core.Entities;
using VeldaNex.Reporting;

namespace VeldaNex.Core.Services;

public static class MudTypeCatalog
{
    /// <summary>
    /// The list ends with the shared unknown marker, so an unknown value is offered as a normal
    /// choice after the known mud types.
    /// </summary>
    public static IReadOnlyList<string> All { get; } = new[]
    {
        MTMUDType.OilBased,
        MTMUDType.WaterBased,
        MTMUDType.AirMist,
        MTMUDType.PlainWaterFresh,
        MTMUDType.Saltwater,
        MTMUDType.Foam,
        MTMUDType.None,
        MTMUDType.Air,
        MTMUDType.Package,
        MTMUDType.Other,
        Strings.SharedAllUnknownMarker
    };

    /// <summary>
    /// Combines the fixed list with the caller's values through CatalogOptions.Merge, so values
    /// already present in saved data can still be offered.
    /// </summary>
    public static List<string> OptionsWith(IEnumerable<string> existing) =>
        CatalogOptions.Merge(All, existing);
}
public static class PerformanceBudgets
{
    public static readonly TimeSpan ReportOpenChain = TimeSpan.FromMilliseconds(75);
    public static readonly TimeSpan FullWellRechain250 = TimeSpan.FromSeconds(2);
    public static readonly TimeSpan InventoryDisplaySync = TimeSpan.FromMilliseconds(50);
    /// <summary>
    /// Runs the action synchronously on the calling thread and returns its wall-clock duration,
    /// which callers can compare with the budgets above; if the action throws, the exception
    /// propagates and no time is returned.
    /// </summary>
    public static TimeSpan Measure(Action action)
    {
        var sw = System.Diagnostics.Stopwatch.StartNew();
        action();
        sw.Stop();
        return sw.Elapsed;
    }
}
public static class PipeGradeCatalog
{
    /// <summary>
    /// As with mud types, the shared unknown marker is the last option.
    /// </summary>
    public static IReadOnlyList<string> All { get; } = new[]
    {
        Strings.PipeGradeS135,
        Strings.PipeGradeS135a,
        Strings.PipeGradeS135b,
        Strings.PipeGradeS135c,
        Strings.PipeGradeS135d,
        Strings.PipeGradeS135e,
        Strings.PipeGradeS135f,
        Strings.PipeGradeS135g,
        Strings.PipeGradeS135h,
        Strings.PipeGradeS135i,
        Strings.PipeGradeS135j,
        Strings.PipeGradeS135k,
        Strings.SharedAllUnknownMarker
    };

    public static List<string> OptionsWith(IEnumerable<string> existing) =>
        CatalogOptions.Merge(All, existing);
}
/// <summary>
/// Catalogue des produits de volume d'addition (aligné sur les produits courants).
/// </summary>
public static class ProductAdditionCatalog
{
    public static List<ProductInventoryRow> RowsForDialog(
        InventoryReportData inventory,
        WellInventoryData catalog)
    {
        // Copie indépendante : ne jamais modifier inventory.Products (instance partagée avec la fenêtre PEB).
        catalog = InventoryCatalogSync.NormalizeTemplate(catalog, inventory);
        // ToDictionary throws if two catalogue products share an Id, so the normalized catalogue
        // must have unique Ids.
        var byId = catalog.Products.ToDictionary(p => p.Id);
        // Names are trimmed and compared case-insensitively, and only the first product of each
        // group is kept, so duplicate names do not throw; blank names are left out.
        var byName = catalog.Products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        // Only products flagged both VolumeAddition and Display, with a non-blank name, mark an
        // inventory row as an addition product.
        var templateProducts = catalog.Products.Where(p => p.VolumeAddition && p.Display && !string.IsNullOrWhiteSpace(p.Product)).ToList();

        // Rows keep the order of inventory.Products, and each one is cloned before enrichment, so
        // the shared rows are never written to.
        return inventory.Products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product) && IsAdditionProduct(p, templateProducts))
            .Select(p => EnrichSpecificGravity(CloneRowIdentity(p), byId, byName))
            .ToList();
    }

    /// <summary>
    /// A match by Id counts only when the template Id is positive, so rows and templates with Id 0
    /// fall back to a case-insensitive name comparison.
    /// </summary>
    private static bool IsAdditionProduct(ProductInventoryRow row, IReadOnlyList<WellCatalogProduct> template) =>
        template.Any(t => t.Id > 0 && t.Id == row.Id)
        || template.Any(t => string.Equals(t.Product, row.Product, StringComparison.OrdinalIgnoreCase));

    private static ProductInventoryRow EnrichSpecificGravity(
        ProductInventoryRow row,
        IReadOnlyDictionary<int, WellCatalogProduct> byId,
        IReadOnlyDictionary<string, WellCatalogProduct> byName)
    {
        WellCatalogProduct? catalogEntry = null;
        // The Id is tried first, then the trimmed name. For example, a row with Id 0 and Product "
        // Barite " is found under the byName key "Barite".
        if (row.Id > 0 && byId.TryGetValue(row.Id, out var byCatalogId))
            catalogEntry = byCatalogId;
        else if (byName.TryGetValue(row.Product.Trim(), out var byCatalogName))
            catalogEntry = byCatalogName;

        if (catalogEntry is not null)
        {
            // Values already on the row win: the catalogue supplies specific gravity only when it
            // is null, and the unit only when it is blank.
            row.SpecificGravity ??= catalogEntry.SpecificGravity;
            if (string.IsNullOrWhiteSpace(row.Unit))
                row.Unit = catalogEntry.Unit;
        }

        // When neither the row nor the catalogue gives a specific gravity, the value is guessed
        // from the product name as a last resort.
        row.SpecificGravity ??= VolumeCalcEngine.GuessProductSg(row.Product);
        return row;
    }

    /// <summary>
    /// Copies only the listed fields; any other property of the new row keeps its default.
    /// </summary>
    private static ProductInventoryRow CloneRowIdentity(ProductInventoryRow source) => new()
    {
        Id = source.Id,
        Product = source.Product,
        Unit = source.Unit,
        Price = source.Price,
        Initial = source.Initial,
        Received = source.Received,
        Returned = source.Returned,
        Adjusted = source.Adjusted,
        Used = source.Used,
        Final = source.Final,
        Cost = source.Cost,
        SpecificGravity = source.SpecificGravity
    };
}
/// <summary>
/// Catalogue des unités produits (-kl en dernier).
/// </summary>
public static class ProductUnitCatalog
{
    public static IReadOnlyList<string> All { get; } = new[]
    {
        Strings.PetBarrel,
        Strings.ProductUnitBbl,
        Strings.ProductUnitBarrel,
        Strings.ProductUnitBbls,
        Strings.PetGallon,
        Strings.ProductUnitGal,
        Strings.PetGalUS,
        Strings.ProductUnitGalUs,
        Strings.ProductUnitGalUS,
        Strings.ProductUnitGalGaz,
        Strings.ProductUnitGaln,
        Strings.ProductUnitGgal,
        Strings.ProductUnitG,
        Strings.ProductUnitGl,
        Strings.ProductUnitKg,
        Strings.ProductUnitKilo,
        Strings.ProductUnitPound,
        Strings.ProductUnitLb,
        Strings.ProductUnitLbs,
        Strings.ProductUnitLl,
        Strings.ProductUnitLiter,
        Strings.ProductUnitLitre,
        Strings.ProductUnitKl
    };

    public static List<string> OptionsWith(IEnumerable<string> existing) =>
        CatalogOptions.Merge(All, existing);
}
/// <summary>
/// Structure dynamique des pompes : complète les sauvegardes incomplètes
/// avec les valeurs par défaut de la grille.
/// </summary>
public static class PumpReportDataNormalizer
{
    /// <summary>
    /// Each of the three sections is replaced by the returned list, which may be a new default list
    /// or the same list changed in place.
    /// </summary>
    public static void EnsureStructure(PumpReportData pump)
    {
        pump.Pumps = EnsurePumps(pump.Pumps);
        pump.SolidsEquipment = EnsureSolidsEquipment(pump.SolidsEquipment);
        pump.TimeDistribution = EnsureTimeDistribution(pump.TimeDistribution);
    }

    public static List<SolidsEquipmentRow> EnsureSolidsEquipment(List<SolidsEquipmentRow> rows)
    {
        var defaults = SolidsEquipmentRow.DefaultRows();
        // A missing or empty list is replaced by the defaults. Otherwise the saved rows are kept
        // with their count unchanged, and only blank equipment names are filled with the unknown
        // marker.
        if (rows == null || rows.Count == 0)
            return defaults;

        foreach (var row in rows)
        {
            if (string.IsNullOrWhiteSpace(row.Equipment))
                row.Equipment = Strings.SharedEquipmentUnknownMarker;
        }
        return rows;
    }

    private static List<PumpColumn> EnsurePumps(List<PumpColumn> pumps)
    {
        var defaults = PumpColumn.DefaultPumps();
        if (pumps == null || pumps.Count == 0)
            return defaults;

        // Pads the saved list up to the default count, taking each name from the default at the
        // same index. For example, with one saved pump and three defaults, the pumps at indices 1
        // and 2 are added with the default names.
        while (pumps.Count < defaults.Count)
            pumps.Add(new PumpColumn { Name = defaults[pumps.Count].Name });

        // Only the first defaults.Count pumps get a blank name filled; extra saved pumps beyond
        // that count are left as they are.
        for (var i = 0; i < defaults.Count; i++)
        {
            if (string.IsNullOrWhiteSpace(pumps[i].Name))
                pumps[i].Name = defaults[i].Name;
        }
        return pumps;
    }

    private static List<TimeDistributionRow> EnsureTimeDistribution(List<TimeDistributionRow> rows)
    {
        var defaults = TimeDistributionRow.DefaultRows();
        if (rows == null || rows.Count == 0)
            return defaults;

        // The result always has exactly defaults.Count rows. With 5 defaults and 7 saved rows,
        // rows 5 and 6 are dropped; with 3 saved rows, rows 3 and 4 are new rows named from the
        // defaults.
        var merged = new List<TimeDistributionRow>(defaults.Count);
        for (var i = 0; i < defaults.Count; i++)
        {
            if (i < rows.Count)
            {
                var row = rows[i];
                if (string.IsNullOrWhiteSpace(row.Operation))
                    row.Operation = defaults[i].Operation;
                merged.Add(row);
            }
            else
            {
                merged.Add(new TimeDistributionRow { Operation = defaults[i].Operation });
            }
        }
        return merged;
    }
}
/// <summary>
/// Filtres optionnels pour le pavé de recap.
/// Tous les champs sont nullables : un champ null = pas de borne.
/// </summary>
public sealed class RecapFilter
{
    public DateOnly? FromDate { get; init; }
    public DateOnly? ToDate { get; init; }
    public string? Interval { get; init; }
    public int? FromReportNumber { get; init; }
    public int? ToReportNumber { get; init; }

    /// <summary>
    /// Builds the text in a fixed order: dates, then interval, then report numbers, with a dash for
    /// a missing bound. FromReportNumber 12 with Interval "12.25" gives "sec=12.25 · rap=12→—".
    /// </summary>
    public string Describe()
    {
        var parts = new List<string>();
        if (FromDate is not null || ToDate is not null)
            parts.Add($"{FromDate?.ToString("yyyy-MM-dd") ?? "—"}→{ToDate?.ToString("yyyy-MM-dd") ?? "—"}");
        if (!string.IsNullOrWhiteSpace(Interval))
            parts.Add("sec=" + Interval);
        if (FromReportNumber is not null || ToReportNumber is not null)
            parts.Add($"rap={FromReportNumber?.ToString() ?? "—"}→{ToReportNumber?.ToString() ?? "—"}");
        // When no part is set, the shared no-filter text is returned in place of an empty string.
        return parts.Count == 0 ? Strings.SharedNoFilter : string.Join(" · ", parts);
    }
}

/// <summary>
/// Ligne du pavé recap : un rapport chronologique de la fenêtre + ses volumes/inventaires.
/// </summary>
public sealed class RecapReportRow
{
    /// <summary>
    /// Each measurement and cost is nullable, so a report that lacks a value still yields a row.
    /// </summary>
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    public string? DrillingInterval { get; init; }
    public decimal? MdFt { get; init; }
    public decimal? TvdFt { get; init; }
    public decimal? MudWeightPpg { get; init; }
    public decimal? PlasticViscosityCp { get; init; }
    public decimal? YieldPointLbPer100ft2 { get; init; }
    public decimal? ApiFiltrateMl { get; init; }
    public decimal? Ph { get; init; }
    public string? MudType { get; init; }
    public decimal? DailyCost { get; init; }
    public decimal? CumulativeCost { get; init; }
    public decimal? ProductCost { get; init; }
    public decimal? PackageCost { get; init; }
    public decimal? ServiceCost { get; init; }
    public decimal? EngineeringCost { get; init; }
    public decimal? DepthDrilledFt { get; init; }
    public decimal? AdditionBbl { get; init; }
    public decimal? LossBbl { get; init; }
    public string? Activity { get; init; }
    public string? RecapRemarks { get; init; }
}

/// <summary>
/// Ligne du panneau « Produits utilisés entre 2 dates ».
/// </summary>
public sealed class RecapCostItemRow
{
    /// <summary>
    /// Category, Name and Unit all default to the same product category string until an initializer
    /// sets them; the two totals default to zero.
    /// </summary>
    public string Category { get; init; } = Strings.RecapCategoryProduct;
    public string Name { get; init; } = Strings.RecapCategoryProduct;
    public string Unit { get; init; } = Strings.RecapCategoryProduct;
    public decimal TotalUsed { get; init; }
    public decimal TotalCost { get; init; }
}
