namespace VeldaNex.Core.Entities;

/// <summary>
/// One row of the "Volume Summary" section. Every numeric field is
/// nullable so a blank cell stays distinct from zero.
/// </summary>
public sealed class VolumeSummaryRow
{
    /// <summary>
    /// Values are in barrels; null means the cell was left blank, so a calculation must not treat
    /// it as zero.
    /// </summary>
    public decimal? HoleBbl { get; set; }
    public decimal? PitBbl { get; set; }
    public decimal? CirculatingBbl { get; set; }
    public decimal? StartVolBbl { get; set; }
    public decimal? AdditionBbl { get; set; }
    public decimal? LossBbl { get; set; }
    public decimal? FromStorageBbl { get; set; }
    public decimal? ToStorageBbl { get; set; }
    public decimal? EndVolBbl { get; set; }
    public decimal? EndMinusCircBbl { get; set; }
}
