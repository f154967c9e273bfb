/*
 * Describes one spacer by name, volume, density, composition text and location, with volume and
 * density left null when unknown.
 */
using VeldaNex.Core.Entities;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class SpacerRow
{
    public string Name { get; set; } = "";
    public decimal? VolumeBbl { get; set; }
    public decimal? DensityPpg { get; set; }
    public string Composition { get; set; } = "";
    public string Location { get; set; } = "";
}
