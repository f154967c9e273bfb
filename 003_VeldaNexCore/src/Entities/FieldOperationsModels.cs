/*
 * Plain data holders for field operation records: waste hauling, displacement readings, spacer
 * trains, filtration runs, tank contents, extra product tests and prior cumulative totals. Every
 * numeric property is a nullable decimal, so a missing measurement stays null rather than reading
 * as zero. No class here computes or validates anything.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// One logged waste transaction: source, handling, facility, quantities, carrier and costs.
/// </summary>
public sealed class WasteTransaction
{
    /// <summary>
    /// Source and Handling start as empty strings, while Facility, Carrier and Ticket below start
    /// as null, so callers must handle both empty and null text.
    /// </summary>
    public string Source { get; set; } = string.Empty;
    public string Handling { get; set; } = string.Empty;
    public string Facility { get; set; }
    /// <summary>
    /// Volume, density, weight and load count are set independently, since nothing here derives
    /// weight from volume and density. All of them may disagree or be absent.
    /// </summary>
    public decimal? VolumeBbl { get; set; }
    public decimal? DensityPpg { get; set; }
    public decimal? WeightTonnes { get; set; }
    public decimal? Loads { get; set; }
    public string Carrier { get; set; }
    public decimal? TransportCost { get; set; }
    public decimal? DisposalCost { get; set; }
    public string Ticket { get; set; }
}

/// <summary>One displacement log reading (time / volume pumped / turbidity / pump rate / pressure).</summary>
public sealed class DisplacementReading
{
    /// <summary>
    /// Time is kept as raw text, so sorting readings or doing arithmetic on them needs the text
    /// parsed first.
    /// </summary>
    public string Time { get; set; }
    public decimal? VolumePumpedBbl { get; set; }
    public decimal? Ntu { get; set; }
    public decimal? PumpRateBpm { get; set; }
    public decimal? PressurePsi { get; set; }
}

/// <summary>One entry in a spacer train.</summary>
public sealed class SpacerRow
{
    public string Name { get; set; } = string.Empty;
    public decimal? VolumeBbl { get; set; }
    public decimal? DensityPpg { get; set; }
    public string Composition { get; set; }
    public string Location { get; set; }
}

/// <summary>One unit's filtration performance row.</summary>
public sealed class FiltrationRow
{
    public string Unit { get; set; } = string.Empty;
    public string Media { get; set; }
    public decimal? MicronRating { get; set; }
    public decimal? CartridgesUsed { get; set; }
    public decimal? Hours { get; set; }
    public decimal? VolumeFilteredBbl { get; set; }
    /// <summary>
    /// Inlet and outlet turbidity are stored separately and either may be null, so any reduction
    /// figure must check both before comparing them.
    /// </summary>
    public decimal? NtuIn { get; set; }
    public decimal? NtuOut { get; set; }
}

/// <summary>One tank in the MPT operation summary.</summary>
public sealed class MptTankRow
{
    public string Tank { get; set; } = string.Empty;
    public string Fluid { get; set; }
    public decimal? DensityPpg { get; set; }
    public decimal? VolumeBbl { get; set; }
}

/// <summary>Free-form extra product test field.</summary>
public sealed class ExtraTestRow
{
    public string Label { get; set; } = string.Empty;
    public string Unit { get; set; }
    public string Value { get; set; }
}

/// <summary>Prior totals for the operations cumulative figures.</summary>
public sealed class FenmeRixCumulative
{
    /// <summary>
    /// Each prior total is nullable, so an absent starting figure can be told apart from an
    /// explicit zero.
    /// </summary>
    public decimal? PriorFootageFt { get; set; }
    public decimal? PriorMdFt { get; set; }
    public decimal? PriorHoleDrilledBbl { get; set; }
    public decimal? PriorBuiltBbl { get; set; }
    public decimal? PriorSurfaceLossBbl { get; set; }
    public decimal? PriorSubsurfaceLossBbl { get; set; }
    public decimal? PriorWasteBbl { get; set; }
    public decimal? PriorWasteTonnes { get; set; }
    public decimal? PriorWasteCost { get; set; }
    public decimal? PriorEquipmentCost { get; set; }
    public decimal? PriorFilteredBbl { get; set; }
    public decimal? PriorCartridges { get; set; }
}
