/*
 * Holds a well's material catalog and pricing settings and turns them into the inventory section
 * of a report. Each catalog list starts from its own static default factory, which builds a new
 * list on every call, so default-constructed instances do not share lists. ToReportInventory drops
 * blank or hidden entries, trims text, empties whole sections whose Include flag is off, and
 * copies the tax rate into the report totals.
 */
using VeldaNex.Core.Localization;

namespace VeldaNex.Core.Entities;

public class WellInventoryData
{
    public List<WellCatalogProduct> Products { get; set; } = WellCatalogProduct.DefaultProducts();
    public List<WellCatalogPackage> Packages { get; set; } = WellCatalogPackage.DefaultPackages();
    public List<WellCatalogService> Services { get; set; } = WellCatalogService.DefaultServices();
    public List<WellCatalogService> Engineering { get; set; } = WellCatalogService.DefaultEngineering();
    public bool IncludePackages { get; set; } = true;
    public bool IncludeServices { get; set; } = true;
    public bool IncludeEngineering { get; set; } = true;
    public bool CountByUsed { get; set; } = true;
    public decimal? BulkTankSetupFee { get; set; }
    public decimal TaxRatePercent { get; set; }
    public decimal? StartingMudVolBbl { get; set; }
    public string PriceApplyMode { get; set; } = InventoryPriceApplyModes.NextReport;
    public DateOnly? PriceApplyFromDate { get; set; }

    /// <summary>
    /// Only CountByUsed, the four row lists and TaxRatePercent go into the result;
    /// BulkTankSetupFee, StartingMudVolBbl and the price-apply settings are not read here.
    /// </summary>
    public InventoryReportData ToReportInventory()
    {
        // Products need Display set and a non-blank name, and no Include flag applies to them. A
        // row without a positive Id gets one from its position among the kept rows, counting from
        // 1: if the kept products have Ids 0 and 7, they become 1 and 7.
        var products = Products
            .Where(c => c.Display && !string.IsNullOrWhiteSpace(c.Product))
            .Select((c, i) => new ProductInventoryRow
            {
                Id = c.Id > 0 ? c.Id : i + 1,
                Product = c.Product.Trim(),
                Unit = c.Unit.Trim(),
                Price = c.Price,
                Initial = c.Initial,
                SpecificGravity = c.SpecificGravity,
                Taxable = c.Tax
            })
            .ToList();

        // A package keeps its Id as ReferenceId only when it is positive, otherwise null; when
        // IncludePackages is false the section is an empty list rather than null.
        var packages = IncludePackages
            ? Packages
                .Where(c => !string.IsNullOrWhiteSpace(c.Package))
                .Select(c => new ProductInventoryRow
                {
                    ReferenceId = c.Id > 0 ? c.Id : null,
                    Product = c.Package.Trim(),
                    Unit = c.Unit.Trim(),
                    Price = c.Price,
                    Initial = c.Initial,
                    Taxable = c.Tax
                })
                .ToList()
            : [];

        // Services and engineering share the ServiceRow shape and the same rule: a blank name
        // drops the entry, and the section's flag can empty the whole list.
        var services = IncludeServices
            ? Services
                .Where(c => !string.IsNullOrWhiteSpace(c.Name))
                .Select(c => new ServiceRow
                {
                    Name = c.Name.Trim(),
                    Unit = c.Unit.Trim(),
                    Price = c.Price,
                    Taxable = c.Tax
                })
                .ToList()
            : [];

        var engineering = IncludeEngineering
            ? Engineering
                .Where(c => !string.IsNullOrWhiteSpace(c.Name))
                .Select(c => new ServiceRow
                {
                    Name = c.Name.Trim(),
                    Unit = c.Unit.Trim(),
                    Price = c.Price,
                    Taxable = c.Tax
                })
                .ToList()
            : [];

        // Totals start with only the tax rate set; no other InventoryTotals field is assigned
        // here.
        return new InventoryReportData
        {
            CountByUsed = CountByUsed,
            Products = products,
            Packages = packages,
            Services = services,
            Engineering = engineering,
            Totals = new InventoryTotals { TaxRatePercent = TaxRatePercent }
        };
    }

    /// <summary>
    /// Same as the parameterless constructor, so every default list and flag comes from the
    /// property initializers.
    /// </summary>
    public static WellInventoryData CreateDefault() => new();
}

public sealed class WellCatalogProduct
{
    public int Id { get; set; }
    public string Product { get; set; } = AppText.Empty;
    public decimal? SpecificGravity { get; set; }
    public string Unit { get; set; } = AppText.Empty;
    public decimal? Price { get; set; }
    public decimal? Initial { get; set; }
    public string Group { get; set; }
    public bool Display { get; set; } = true;
    public bool VolumeAddition { get; set; }
    public bool Concentration { get; set; }
    public bool Tax { get; set; }

    public static List<WellCatalogProduct> DefaultProducts() =>
    [
        new()
        {
            // All five default products have Display false, so ToReportInventory yields no product
            // rows from a fresh catalog until one is switched on; only the first four set
            // Concentration.
            Id = 1,
            Product = AppText.CatalogMaterialBiocideB8,
            SpecificGravity = 2.6m,
            Unit = AppText.CatalogUnitEa,
            Group = AppText.CatalogGroupCircLiqSweep,
            Display = false,
            Concentration = true
        },
        new()
        {
            Id = 2,
            Product = AppText.CatalogMaterialBase,
            SpecificGravity = 1.1m,
            Unit = AppText.CatalogUnitBbl,
            Group = AppText.MaterialCatalogGroupCalculations,
            Display = false,
            Concentration = true
        },
        new()
        {
            Id = 3,
            Product = AppText.CatalogMaterialCaustic,
            SpecificGravity = 4.2m,
            Unit = AppText.CatalogUnitLbs,
            Group = AppText.MaterialCatalogGroupAdditives,
            Display = false,
            Concentration = true
        },
        new()
        {
            Id = 4,
            Product = AppText.CatalogMaterialBentonite,
            SpecificGravity = 1.0m,
            Unit = AppText.CatalogUnitSk,
            Group = AppText.CatalogGroupTreatment,
            Display = false,
            Concentration = true
        },
        new()
        {
            Id = 5,
            Product = AppText.CatalogMaterialBiocideZ,
            SpecificGravity = 1.5m,
            Unit = AppText.CatalogUnitGal,
            Group = AppText.CatalogGroupCircLiqSweep,
            Display = false
        }
    ];
}

public sealed class WellCatalogPackage
{
    public int Id { get; set; }
    public string Package { get; set; } = AppText.Empty;
    public string Unit { get; set; } = AppText.Empty;
    public decimal? Price { get; set; }
    public decimal? Initial { get; set; }
    public bool Tax { get; set; }

    /// <summary>
    /// Starts empty, so a fresh catalog reports no package rows even with IncludePackages on.
    /// </summary>
    public static List<WellCatalogPackage> DefaultPackages() => [];
}

public sealed class WellCatalogService
{
    public string Name { get; set; } = AppText.Empty;
    public string Unit { get; set; } = AppText.Empty;
    public decimal? Price { get; set; }
    public bool Tax { get; set; }

    public static List<WellCatalogService> DefaultServices() =>
    [
        new()
        {
            // Default entries set only a name and unit, leaving Price null and Tax false.
            Name = AppText.MaterialCatalogExampleInvoicing,
            Unit = AppText.CatalogUnitHr
        }
    ];

    public static List<WellCatalogService> DefaultEngineering() =>
    [
        new()
        {
            Name = AppText.MaterialCatalogExampleWarranty,
            Unit = AppText.MaterialCatalogUnitDay
        },
        new()
        {
            Name = AppText.MaterialCatalogExamplePhoneCall,
            Unit = AppText.MaterialCatalogUnitDay
        },
        new()
        {
            Name = AppText.MaterialCatalogExampleSpotOffshore,
            Unit = AppText.MaterialCatalogUnitDay
        }
    ];
}

/// <summary>
/// Wraps the well plan rows, which are seeded from WellPlanRow.DefaultRows when the object is
/// constructed.
/// </summary>
public sealed class WellPlanData
{
    public List<WellPlanRow> Rows { get; set; } = WellPlanRow.DefaultRows();
}
