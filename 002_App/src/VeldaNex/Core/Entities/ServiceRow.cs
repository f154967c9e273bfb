/*
 * Holds one billed service line. Name and unit start as empty text, price, usage and cost values
 * may be null, and Taxable defaults to false.
 */
using VeldaNex.Core.Entities;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class ServiceRow
{
    public string Name { get; set; } = "";
    public string Unit { get; set; } = "";
    public decimal? Price { get; set; }
    public decimal? Adjusted { get; set; }
    public decimal? Usage { get; set; }
    public decimal? Cumulative { get; set; }
    public decimal? Cost { get; set; }
    public bool Taxable { get; set; }
}
