/*
 * Groups one report's lists of solids-control, screen, loss, benchmark, retention, waste,
 * displacement, spacer, filtration, tank and extra-test rows, plus a cumulative object. Every list
 * starts empty except Benchmarks, which starts filled from BenchmarkRow.DefaultRows, so a new
 * instance already carries the fixed benchmark rows with no targets. Static classes hold the
 * allowed text values for charge status, loss type, and waste handling and sources. The row
 * classes store those values as plain strings, so nothing here checks a row against them.
 */
using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

public class FenmeRixReportData
{
    /// <summary>
    /// Each list is created per instance, so callers can add rows to a new object without creating
    /// the list first.
    /// </summary>
    public List<SolidsControlUnit> SolidsUnits { get; set; } = new();

    public List<ShakerScreenRow> ShakerScreens { get; set; } = new();

    public List<ScreenInventoryRow> ScreenInventory { get; set; } = new();

    public List<LossClassification> LossClasses { get; set; } = new();

    /// <summary>
    /// DefaultRows runs once for each new instance, so every report gets its own row objects and
    /// setting targets in one report leaves the others unchanged.
    /// </summary>
    public List<BenchmarkRow> Benchmarks { get; set; } = BenchmarkRow.DefaultRows();

    public List<CuttingsRetentionTest> RetentionTests { get; set; } = new();

    public List<WasteTransaction> Waste { get; set; } = new();

    public List<DisplacementReading> Displacement { get; set; } = new();

    public List<SpacerRow> Spacers { get; set; } = new();

    public List<FiltrationRow> Filtration { get; set; } = new();

    public List<MptTankRow> MptTanks { get; set; } = new();

    public List<ExtraTestRow> ExtraTests { get; set; } = new();

    /// <summary>
    /// Starts as a new object rather than null.
    /// </summary>
    public FenmeRixCumulative Cumulative { get; set; } = new();
}

/// <summary>Charge status values for a solids-control equipment row.</summary>
public static class SolidsChargeStatus
{
    public const string Full = "Full";

    public const string Standby = "Standby";

    /// <summary>
    /// The stored text for None is "No charge", not the word None.
    /// </summary>
    public const string None = "No charge";

    /// <summary>
    /// Holds the three charge constants in declaration order, for use wherever every allowed value
    /// is needed.
    /// </summary>
    public static readonly string[] All = { Full, Standby, None };
}

/// <summary>One solids-control equipment row.</summary>
public sealed class SolidsControlUnit
{
    public string Equipment { get; set; } = "";

    /// <summary>
    /// Starts empty, so it matches none of the SolidsChargeStatus values until a caller sets it.
    /// </summary>
    public string Charge { get; set; } = "";

    public decimal? Units { get; set; }

    public decimal? DayRate { get; set; }

    public decimal? StandbyRate { get; set; }

    public decimal? FeedRateGpm { get; set; }

    public decimal? DischargeRateGpm { get; set; }

    public string? Comments { get; set; }
}
/// <summary>Shaker screen installed on a shaker.</summary>

public sealed class ShakerScreenRow
{
    public string Shaker { get; set; } = "";

    public string Screen { get; set; } = "";

    public decimal? Panels { get; set; }

    public decimal? Installed { get; set; }

    public decimal? Removed { get; set; }

    public decimal? Hours { get; set; }
}
/// <summary>Shaker screen inventory line.</summary>

public sealed class ScreenInventoryRow
{
    public string Screen { get; set; } = "";

    public decimal? Start { get; set; }

    public decimal? Received { get; set; }

    public decimal? Returned { get; set; }
}
/// <summary>Loss type values for a classified loss-volume entry.</summary>
public static class LossType
{
    public const string Surface = "Surface";

    public const string Subsurface = "Subsurface";

    public static readonly string[] All = { Surface, Subsurface };
}
/// <summary>One classified loss-volume entry. Type is Surface or Subsurface.</summary>
public sealed class LossClassification
{
    public string Label { get; set; } = "";

    /// <summary>
    /// Defaults to the same text as LossType.Surface, so a new entry counts as a surface loss.
    /// </summary>
    public string Type { get; set; } = "Surface";
}
/// <summary>Key performance benchmark row.</summary>
public sealed class BenchmarkRow
{
    /// <summary>
    /// Short identifier set by DefaultRows, such as "pv" or "losses"; Label and Unit are the text
    /// shown with it.
    /// </summary>
    public string Key { get; set; } = "";

    public string Label { get; set; } = "";

    public string Unit { get; set; } = "";

    /// <summary>
    /// Starts null in every default row, and either bound may stay null.
    /// </summary>
    public decimal? TargetMin { get; set; }

    public decimal? TargetMax { get; set; }

    /// <summary>The fixed benchmark list, in form order.</summary>
    public static List<BenchmarkRow> DefaultRows() => new()
    {
        new() { Key = "pv", Label = "Plastic Viscosity (PV)", Unit = "cP" },
        new() { Key = "ty", Label = "Yield point (cP)", Unit = "lb/100 ft²" },
        new() { Key = "yp", Label = "Yield Point (YP)", Unit = "lb/100 ft²" },
        new() { Key = "g10s", Label = "Gel strength 10s (cP)", Unit = "lb/100 ft²" },
        new() { Key = "g10m", Label = "Gel strength 10m (cP)", Unit = "lb/100 ft²" },
        new() { Key = "g30m", Label = "Gel strength 30m (cP)", Unit = "lb/100 ft²" },
        new() { Key = "es", Label = "Emulsion Stability (es)", Unit = "lb/100 ft²" },
        new() { Key = "lcm", Label = "LCM concentration", Unit = "lb/100 ft²" },
        new() { Key = "daily", Label = "Daily mud-added vs expected", Unit = "bbl" },
        new() { Key = "losses", Label = "Vol lost in hole", Unit = "bbl" },
        new() { Key = "cost", Label = "Mud / Fluid Cost vs Well", Unit = "$/bbl" },
        new() { Key = "wbm", Label = "Water-based mud added", Unit = "bbl" },
        new() { Key = "incremental", Label = "Incremental volume (well → reserve)", Unit = "bbl" },
        new() { Key = "drilling", Label = "Time spent drilling vs expected", Unit = "%" },
    };
}
/// <summary>Cuttings retention test row.</summary>
public sealed class CuttingsRetentionTest
{
    /// <summary>
    /// Free text, not a parsed time value.
    /// </summary>
    public string? Time { get; set; }

    public decimal? DepthFt { get; set; }

    /// <summary>
    /// Masses are in grams and the oil and water volumes are in millilitres, per the name suffixes;
    /// every value is optional.
    /// </summary>
    public decimal? WetMassG { get; set; }

    public decimal? DryMassG { get; set; }

    public decimal? OilMl { get; set; }

    public decimal? WaterMl { get; set; }
}
/// <summary>Waste transaction handling options and sources.</summary>
public static class WasteHandling
{
    /// <summary>
    /// Holds the ten handling options as display strings, in the order they are listed.
    /// </summary>
    public static readonly string[] All =
    {
        "Ship to land",
        "Treat and discharge",
        "Receive from another company",
        "Transfer to storage tank",
        "Reclaim where permitted",
        "Incinerate at approved destination",
        "Return to rig site",
        "Change out at well site",
        "Exchange - ship to land from well site",
        "Deposit in pit/tank"
    };

    /// <summary>
    /// Holds the eight places a waste transaction can come from, as display strings.
    /// </summary>
    public static readonly string[] Sources =
    {
        "Rig site",
        "Mud logging trailer",
        "DC / Supervisor cabin",
        "MPT",
        "Water tank truck",
        "Ellatix Office",
        "Solids control equipment",
        "Storage area"
    };
}
