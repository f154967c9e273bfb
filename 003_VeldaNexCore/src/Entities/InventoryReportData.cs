namespace VeldaNex.Core.Entities;

/// <summary>
/// The Inventory Report page's entire input.
/// </summary>
public class InventoryReportData
{
    /// <summary>
    /// Defaults to true. Nothing shown here reads this flag.
    /// </summary>
    public bool CountByUsed { get; set; } = true;

    /// <summary>
    /// Each new instance gets its own fresh default list, so editing one report never changes
    /// another.
    /// </summary>
    public List<ProductInventoryRow> Products { get; set; } = ProductInventoryRow.DefaultProducts();
    /// <summary>
    /// Packages starts empty, unlike the other grids, which are prefilled.
    /// </summary>
    public List<ProductInventoryRow> Packages { get; set; } = [];
    public List<ServiceRow> Services { get; set; } = ServiceRow.DefaultServices();

    public List<ServiceRow> Engineering { get; set; } = ServiceRow.DefaultEngineering();

    public InventoryTotals Totals { get; set; } = new();
}

/// <summary>
/// One row of the Products or Packages grid. Every numeric cell is
/// <c>null</c> when blank; <see cref="Taxable"/> defaults to off.
/// </summary>
public sealed class ProductInventoryRow
{
    /// <summary>
    /// Ids run from 1 to 6 in the defaults and are assigned by hand, so added rows need Ids that
    /// don't clash with these.
    /// </summary>
    public int Id { get; set; }
    public int? ReferenceId { get; set; }
    public string Product { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;

    public decimal? Price { get; set; }
    public decimal? Initial { get; set; }
    public decimal? Received { get; set; }
    public decimal? Returned { get; set; }
    public decimal? Adjusted { get; set; }
    public decimal? Used { get; set; }
    public decimal? Final { get; set; }
    public decimal? Cumulative { get; set; }

    public decimal? Cost { get; set; }

    public decimal? SpecificGravity { get; set; }

    /// <summary>
    /// Off by default, so a row is left out of any taxable amount until it is switched on.
    /// </summary>
    public bool Taxable { get; set; } = false;

    /// <summary>The default six-row Products grid, each priced at zero.</summary>
    public static List<ProductInventoryRow> DefaultProducts()
    {
        // Product names and units come from the localized strings when the list is built, so they
        // follow the language active at that moment.
        return
        [
            new() { Id = 1, Product = Loc.L.SchemaPH_03, Unit = Loc.L.SchemaUnit_Bags, Price = 0m },
            new() { Id = 2, Product = Loc.L.SchemaPH_04, Unit = Loc.L.SchemaUnit_Drums, Price = 0m },
            new() { Id = 3, Product = Loc.L.SchemaAddSeaWater, Unit = Loc.L.SchemaUnit_Each, Price = 0m },
            new() { Id = 4, Product = Loc.L.SchemaPH_10, Unit = Loc.L.TBS_Gallons, Price = 0m },
            new() { Id = 5, Product = Loc.L.SchemaPH_14, Unit = Loc.L.SchemaUnit_BarrelsBbls, Price = 0m },
            new() { Id = 6, Product = Loc.L.SchemaPH_01, Unit = Loc.L.SchemaUnit_BarrelsBbls, Price = 0m },
        ];
    }
}

/// <summary>
/// One row of the Services or Engineering grid.
/// </summary>
public sealed class ServiceRow
{
    public string Name { get; set; } = string.Empty;

    public string Unit { get; set; } = string.Empty;

    public decimal? Price { get; set; }
    public decimal? Adjusted { get; set; }
    public decimal? Usage { get; set; }
    public decimal? Cumulative { get; set; }
    public decimal? Cost { get; set; }
    public bool Taxable { get; set; } = false;

    /// <summary>
    /// The default one-row Services grid, priced at zero.
    /// </summary>
    public static List<ServiceRow> DefaultServices()
    {
        return
        [
            new() { Name = Loc.L.SchemaSVC_Custom_001, Unit = Loc.L.SchemaUnit_Hours, Price = 0m },
        ];
    }

    /// <summary>
    /// The default three-row Engineering grid, each row priced at zero and measured in feet.
    /// </summary>
    public static List<ServiceRow> DefaultEngineering()
    {
        return
        [
            new() { Name = Loc.L.SchemaEng_Crew_001, Unit = Loc.L.SchemaUnit_Feet, Price = 0m },
            new() { Name = Loc.L.SchemaEng_Vehicle_001, Unit = Loc.L.SchemaUnit_Feet, Price = 0m },
            new() { Name = Loc.L.SchemaEng_Rig_001, Unit = Loc.L.SchemaUnit_Feet, Price = 0m },
        ];
    }
}

/// <summary>
/// The "Price: / Totals:" block at the foot of the Services sheet
/// (Product Cost / Package Cost / Service Cost / Engineering Cost /
/// Subtotal / Tax / Daily Total / Previous Total / Cumulative Total).
/// </summary>
public sealed class InventoryTotals
{
    /// <summary>
    /// Unlike the row cells, totals are non-nullable and start at zero, so an empty report shows 0
    /// rather than blank.
    /// </summary>
    public decimal ProductCost { get; set; }
    public decimal PackageCost { get; set; }
    public decimal ServiceCost { get; set; }
    public decimal EngineeringCost { get; set; }

    public decimal Subtotal { get; set; }
    /// <summary>
    /// Stored as a percent, for example 8.25 for 8.25%, not as a fraction.
    /// </summary>
    public decimal TaxRatePercent { get; set; }
    public decimal Tax { get; set; }
    public decimal DailyTotal { get; set; }
    public decimal PreviousTotal { get; set; }

    public decimal CumulativeTotal { get; set; }
}
