/*
 * Gathers the pump report inputs: the pump, solids-equipment and time-distribution lists start
 * from their defaults, while total rate and pump pressure start null.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// The Pump Summary Report page's entire input.
/// </summary>
public class PumpReportData
{
    public List<PumpColumn> Pumps { get; set; } = PumpColumn.DefaultPumps();
    public decimal? TotalRateGpm { get; set; }
    public decimal? PumpPressurePsi { get; set; }

    public List<SolidsEquipmentRow> SolidsEquipment { get; set; } = SolidsEquipmentRow.DefaultRows();
    public List<TimeDistributionRow> TimeDistribution { get; set; } = TimeDistributionRow.DefaultRows();
}
