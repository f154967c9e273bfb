/*
 * Groups the pump data for one report: a list of pump columns, the overall rate and pressure,
 * solids equipment rows and time distribution rows. Every list starts empty, so callers can add to
 * it without a null check.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class PumpReportData
{
    public List<PumpColumn> Pumps { get; set; } = new();

    /// <summary>
    /// Stored on its own; no code here derives it from the pumps' RateGpm values.
    /// </summary>
    public decimal? TotalRateGpm { get; set; }
    public decimal? PumpPressurePsi { get; set; }
    public List<SolidsEquipmentRow> SolidsEquipment { get; set; } = new();
    public List<TimeDistributionRow> TimeDistribution { get; set; } = new();
}

public class PumpColumn
{
    public string Name { get; set; } = "";
    public bool InUse { get; set; }
    public string Model { get; set; } = "";

    public decimal? LinerIdIn { get; set; }
    public decimal? RodOdIn { get; set; }
    public decimal? StrokeLengthIn { get; set; }
    public decimal? EfficiencyPercent { get; set; }

    public decimal? StrokePerMin { get; set; }
    public decimal? DisplacementBblPerStroke { get; set; }

    public decimal? RateGpm { get; set; }
}
