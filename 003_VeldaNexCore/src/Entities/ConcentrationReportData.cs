/*
 * Holds one concentration report: the premix volumes, a premix summary row, and a row per product
 * with nullable amounts sent to each of three premixes plus concentrations per premix and
 * previous, current and final.
 */
namespace VeldaNex.Core.Entities;

public sealed class ConcentrationProductRow
{
    public int Id { get; set; }
    public string Product { get; set; } = "";
    public string Unit { get; set; } = "";
    /// <summary>
    /// Null here means no value was given, which is different from zero.
    /// </summary>
    public decimal? Used { get; set; }
    public decimal? ToPremix1 { get; set; }
    public decimal? ToPremix2 { get; set; }
    public decimal? ToPremix3 { get; set; }
    public decimal? Premix1Conc { get; set; }
    public decimal? Premix2Conc { get; set; }
    public decimal? Premix3Conc { get; set; }
    public decimal? PreviousConc { get; set; }
    public decimal? CurrentConc { get; set; }
    public decimal? FinalConc { get; set; }
}
public sealed class ConcentrationReportData
{
    /// <summary>
    /// Premix and PremixSummary each start as a new instance rather than null.
    /// </summary>
    public PremixVolumes Premix { get; set; } = new();
    public PremixSummaryRow PremixSummary { get; set; } = new();
    public List<ConcentrationProductRow> Products { get; set; } = [];
}
