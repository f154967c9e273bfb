/*
 * Records one screen type's start, received and returned counts, each left null when not given.
 */
using VeldaNex.Core.Entities;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class ScreenInventoryRow
{
    public string Screen { get; set; } = "";
    public decimal? Start { get; set; }
    public decimal? Received { get; set; }
    public decimal? Returned { get; set; }
}
