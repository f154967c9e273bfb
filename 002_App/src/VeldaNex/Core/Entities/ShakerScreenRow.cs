/*
 * Describes one screen fitted on a shaker, with panel, installed, removed and hours figures that
 * may each be null.
 */
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class ShakerScreenRow
{
    public string Shaker { get; set; } = "";
    public string Screen { get; set; } = "";
    public decimal? Panels { get; set; }
    public decimal? Installed { get; set; }
    public decimal? Removed { get; set; }
    public decimal? Hours { get; set; }
}
