/*
 * Holds a report's optional drilling parameters, with units given by name suffixes: pound-force
 * for weights and feet per hour for penetration rate.
 */
namespace VeldaNex.Core.Entities;

public class DrillingInfo
{
    public bool IsPresent { get; set; } = true;

    public decimal? WobLbf { get; set; }

    public decimal? RotatingWeightLbf { get; set; }

    public decimal? SlackOffWeightLbf { get; set; }

    public decimal? PickUpWeightLbf { get; set; }

    public decimal? Rpm { get; set; }

    public decimal? RopFtPerHr { get; set; }
}
