/*
 * Pairs an operation name with its hours; PumpReportData keeps a list of these.
 */
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class TimeDistributionRow
{
    public string Operation { get; set; } = "";
    public decimal? Hours { get; set; }
}
