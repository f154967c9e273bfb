namespace VeldaNex.Core.Entities;

/// <summary>Keys used to populate <see cref="WellBenchmark.Key"/>. Using constants avoids drift between the places that compute and look up benchmarks.</summary>
public static class BenchmarkKeys
{
    // Per-interval cost / engineering ratios.
    public const string CostPerFt              = "CostPerFt";
    /// <summary>
    /// Each value equals its constant's name; changing one orphans benchmarks already stored under
    /// the old key.
    /// </summary>
    public const string CostPerBblHole         = "CostPerBblHole";
    public const string CostPerDay             = "CostPerDay";
    public const string BuiltPerFt             = "BuiltPerFt";
    public const string DilutionRatio          = "DilutionRatio";
    public const string SubsurfaceLossPerFt    = "SubsurfaceLossPerFt";
    public const string SurfaceLossPerFt       = "SurfaceLossPerFt";
    public const string WastePerFt             = "WastePerFt";

    // Per-interval engineering point-aggregates.
    public const string MudWeight              = "MudWeight";
    /// <summary>
    /// Lookups compare these strings exactly, so spelling and case must stay as they are.
    /// </summary>
    public const string PlasticViscosity       = "PlasticViscosity";
    public const string YieldPoint             = "YieldPoint";
    public const string LgsPercent             = "LgsPercent";
    public const string Mbt                    = "Mbt";
    public const string RocPercent             = "RocPercent";
}
