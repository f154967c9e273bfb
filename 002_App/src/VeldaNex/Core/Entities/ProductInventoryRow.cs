/*
 * Holds one product line of an inventory record. Text fields start empty rather than null, and
 * every quantity, price and cost is a nullable decimal.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class ProductInventoryRow
{
    public int Id { get; set; }
    public int? ReferenceId { get; set; }
    public string Product { get; set; } = "";
    public string Unit { get; set; } = "";
    /// <summary>
    /// A null amount means no value was set, which stays distinct from zero.
    /// </summary>
    public decimal? Price { get; set; }
    public decimal? Initial { get; set; }
    public decimal? Received { get; set; }
    public decimal? Returned { get; set; }
    public decimal? Adjusted { get; set; }
    public decimal? Used { get; set; }
    public decimal? Final { get; set; }
    public decimal? Cumulative { get; set; }
    public decimal? Cost { get; set; }
    public decimal? SpecificGravity { get; set; }
    public bool Taxable { get; set; }
}
