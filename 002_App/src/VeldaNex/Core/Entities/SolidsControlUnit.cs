/*
 * Holds one piece of solids-control equipment with its charge text, unit count, day and standby
 * rates, feed and discharge rates and free comments. Each number may be null.
 */
using VeldaNex.Core.Entities;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class SolidsControlUnit
{
    public string Equipment { get; set; } = "";
    public string Charge { get; set; } = "";
    public decimal? Units { get; set; }
    public decimal? DayRate { get; set; }
    public decimal? StandbyRate { get; set; }
    public decimal? FeedRateGpm { get; set; }
    public decimal? DischargeRateGpm { get; set; }
    public string Comments { get; set; } = "";
}
