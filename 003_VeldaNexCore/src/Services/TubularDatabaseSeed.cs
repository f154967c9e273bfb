/*
 * Builds the built-in tubular catalog from literal data: BuildDefault assembles five pipe groups
 * in a fixed order, and each group builder sets its own identifier, name, density and modulus,
 * then lists its sizes through the positional helper N. Every call constructs new catalog, group
 * and entry objects, so a caller may edit the returned catalog without changing what later calls
 * return.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Default tubular reference catalog.</summary>
public static class TubularDatabaseSeed
{
    /// <summary>
    /// The order listed here is the order of Groups in the returned catalog.
    /// </summary>
    public static TubularCatalog BuildDefault()
    {
        return new TubularCatalog
        {
            Groups =
            [
                BuildDrillPipeGroup(),
                BuildHeavyWallGroup(),
                BuildHwdpGroup(),
                BuildDrillCollarGroup(),
                BuildCasingGroup()
            ]
        };
    }

    /// <summary>
    /// Density and modulus are set once per group and shared by all its entries; this group uses
    /// 170 and 10,000,000 where the others use 490 and 30,000,000, and only here do adjusted
    /// weights exceed nominal, e.g. 6.36 against 7.87 lb/ft for the 3.500 in size.
    /// </summary>
    private static TubularPipeGroup BuildDrillPipeGroup() => new()
    {
        Id = "DPST",
        Name = "Drill Pipe ST Connection",
        DensityLbPerFt3 = 170,
        ModulusPsi = 10_000_000,
        Entries =
        [
            N("NC35", 3.500m, 2.675m, 6.36m, 7.87m, "E-75", 58_000, null, "NC35", 3.500m),
            N("NC35", 4.000m, 3.170m, 8.20m, 9.45m, "E-75", 58_000, null, "NC35", 4.000m),
            N("NC35", 4.500m, 3.640m, 10.40m, 11.80m, "E-75", 58_000, null, "NC35", 4.500m),
            N("NC35", 5.000m, 4.110m, 12.70m, 14.20m, "E-75", 58_000, null, "NC35", 5.000m)
        ]
    };

    /// <summary>
    /// Rows in this group and the spiral group pass an upset value, while the drill pipe and collar
    /// rows pass null.
    /// </summary>
    private static TubularPipeGroup BuildHeavyWallGroup() => new()
    {
        Id = "HWDP",
        Name = "Heavy Wall Drill Pipe",
        DensityLbPerFt3 = 490,
        ModulusPsi = 30_000_000,
        Entries =
        [
            N("EUE-lined", 3.500m, 2.602m, 13.30m, 13.30m, "G-105", 135_000, "EUE", "EUE", 3.500m),
            N("EUE-lined", 4.000m, 3.340m, 14.00m, 14.00m, "G-105", 135_000, "EUE", "NC40", 4.000m),
            N("EUE-lined", 4.500m, 3.826m, 16.60m, 16.60m, "G-105", 135_000, "EUE", "NC46", 4.500m),
            N("EUE-lined", 5.000m, 4.276m, 19.50m, 19.50m, "G-105", 135_000, "EUE", "NC50", 5.000m),
            N("EUE-lined", 5.500m, 4.778m, 21.90m, 21.90m, "G-105", 135_000, "EUE", "55", 5.500m)
        ]
    };

    private static TubularPipeGroup BuildHwdpGroup() => new()
    {
        Id = "HWDPS",
        Name = "Heavy Weight Drill Pipe, Spiral",
        DensityLbPerFt3 = 490,
        ModulusPsi = 30_000_000,
        Entries =
        [
            N("Heavy Weight Drill Pipe, Spiral", 4.500m, 2.750m, 28.00m, 28.00m, "G-105", 135_000, "NC46", "NC46", 4.500m),
            N("Heavy Weight Drill Pipe, Spiral", 5.000m, 3.000m, 32.40m, 32.40m, "G-105", 135_000, "NC46", "NC50", 5.000m),
            N("Heavy Weight Drill Pipe, Spiral", 5.500m, 3.250m, 38.50m, 38.50m, "G-105", 135_000, "NC46", "55", 5.500m)
        ]
    };

    private static TubularPipeGroup BuildDrillCollarGroup() => new()
    {
        Id = "DCRL",
        Name = "Drill Collar, Round",
        DensityLbPerFt3 = 490,
        ModulusPsi = 30_000_000,
        Entries =
        [
            N("Drill Collar, Round", 4.750m, 2.250m, 46.60m, 46.60m, "G-105", 110_000, null, "NC46", 4.750m),
            N("Drill Collar, Round", 6.500m, 2.813m, 78.60m, 78.60m, "G-105", 110_000, null, "NC35", 6.500m),
            N("Drill Collar, Round", 8.000m, 2.813m, 110.0m, 110.0m, "G-105", 110_000, null, "NC35", 8.000m)
        ]
    };

    private static TubularPipeGroup BuildCasingGroup() => new()
    {
        Id = "IC",
        Name = "Intermediate Casing",
        DensityLbPerFt3 = 490,
        ModulusPsi = 30_000_000,
        Entries =
        [
            N("16.0# ST&C", 7.000m, 6.276m, 23.00m, 23.00m, "J-55", 55_000, null, "ST&C", 7.000m),
            N("32.30# BT&C", 9.625m, 8.681m, 36.00m, 36.00m, "J-55", 55_000, null, "BT&C", 9.625m),
            N("54.5# ST&C", 13.375m, 12.415m, 54.50m, 54.50m, "J-55", 55_000, null, "BT&C", 13.375m)
        ]
    };

    /// <summary>
    /// Five arguments are decimals taken by position, so a swapped pair still compiles; the order
    /// is description, outer diameter, inner diameter, nominal weight, adjusted weight, grade,
    /// yield, upset, connection, tool outer diameter, each copied unchecked into its property.
    /// </summary>
    private static TubularEntry N(string desc, decimal od, decimal id, decimal wtN, decimal wtA, string grade, decimal ysi, string? upset, string conn, decimal tool) =>
        new()
        {
            Description = desc,
            NominalOdIn = od,
            PipeIdIn = id,
            NominalWtLbPerFt = wtN,
            AdjustWtLbPerFt = wtA,
            Grade = grade,
            YieldPsi = ysi,
            Upset = upset,
            Connection = conn,
            ToolOdIn = tool
        };
}
