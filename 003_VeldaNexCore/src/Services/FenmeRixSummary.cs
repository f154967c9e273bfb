using VeldaNex.Core.Domain;

namespace VeldaNex.Core.Services;

/// <summary>
/// Headline totals across an entire well's reports: depth and footage, hole
/// volume, mud cost, built volume, losses, solids, equipment and screens,
/// retention, waste, spacer, filtration, pumped volumes and benchmarks.
/// Collections default to empty; nullable values are null when no report
/// supplied them.
/// </summary>
public sealed class FenmeRixSummary
{
    /// <summary>
    /// Null means no report gave a depth; consumers must not treat it as 0 ft.
    /// </summary>
    public decimal? MdFt { get; init; }
    public decimal? FootageFt { get; init; }
    public decimal? FootageToDateFt { get; init; }

    public decimal? HoleSizeIn { get; init; }

    public decimal? HoleDrilledBbl { get; init; }
    public decimal? HoleDrilledToDateBbl { get; init; }
    /// <summary>
    /// Unlike the nullable members, these non-nullable totals read 0 when no report supplied them,
    /// so a zero here cannot be told apart from a missing value.
    /// </summary>
    public decimal DailyMudCost { get; init; }
    public decimal CumulativeMudCost { get; init; }
    public decimal BuiltBbl { get; init; }
    public decimal BuiltToDateBbl { get; init; }
    /// <summary>
    /// Collections default to empty rather than null, so consumers can enumerate them without a
    /// null check.
    /// </summary>
    public IReadOnlyList<LossResult> Losses { get; init; } = [];
    public decimal SurfaceLossBbl { get; init; }
    public decimal SubsurfaceLossBbl { get; init; }
    public decimal SurfaceLossToDateBbl { get; init; }
    public decimal SubsurfaceLossToDateBbl { get; init; }
    /// <summary>
    /// Kept nullable so that "no value" stays distinct from a genuine zero balance.
    /// </summary>
    public decimal? VolumeNotAccountedForBbl { get; init; }
    public IReadOnlyList<SolidsUnitResult> SolidsUnits { get; init; } = [];
    public decimal EquipmentCost { get; init; }
    public decimal EquipmentCostToDate { get; init; }
    public decimal SolidsRemovedBbl { get; init; }
    public decimal FluidDiscardedBbl { get; init; }
    /// <summary>
    /// Null, not 0, when no report supplied it, so dashboards can show a blank instead of a false
    /// 0%.
    /// </summary>
    public decimal? SolidsRemovalEfficiencyPercent { get; init; }
    public IReadOnlyList<ScreenInventoryResult> ScreenInventory { get; init; } = [];
    public decimal ScreensInstalled { get; init; }
    public decimal ScreensRemoved { get; init; }
    public IReadOnlyList<RetentionResult> Retention { get; init; } = [];
    /// <summary>
    /// Null when no report supplied it, so an average is never shown as 0%.
    /// </summary>
    public decimal? AverageRocPercent { get; init; }

    /// <summary>
    /// Waste totals per handling method, with the overall volume, tonnage and
    /// cost for the day and to date.
    /// </summary>
    public IReadOnlyList<WasteHandlingTotal> WasteByHandling { get; init; } = [];
    public decimal WasteBbl { get; init; }
    public decimal WasteTonnes { get; init; }
    public decimal WasteCost { get; init; }
    public decimal WasteToDateBbl { get; init; }
    public decimal WasteToDateTonnes { get; init; }
    public decimal WasteCostToDate { get; init; }

    /// <summary>
    /// Displacement tracking values — null when no report supplied them.
    /// </summary>
    public decimal? DisplacementPumpedBbl { get; init; }
    /// <summary>
    /// Null is kept apart from a reading of 0 NTU.
    /// </summary>
    public decimal? DisplacementFinalNtu { get; init; }
    public decimal? DisplacementMinNtu { get; init; }
    public decimal SpacerTotalBbl { get; init; }

    /// <summary>
    /// One <see cref="FiltrationResult"/> per filter unit, with filtered
    /// volume and cartridge counts for the day and to date.
    /// </summary>
    public IReadOnlyList<FiltrationResult> Filtration { get; init; } = [];
    public decimal FilteredBbl { get; init; }
    public decimal FilteredToDateBbl { get; init; }
    public decimal Cartridges { get; init; }
    public decimal CartridgesToDate { get; init; }

    public decimal MptTotalBbl { get; init; }
    /// <summary>
    /// Null when no report supplied it; a zero average density would be misleading.
    /// </summary>
    public decimal? MptAverageDensityPpg { get; init; }

    public IReadOnlyList<BenchmarkResult> Benchmarks { get; init; } = [];
}
