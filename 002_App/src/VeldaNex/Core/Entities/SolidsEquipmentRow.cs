/*
 * Holds one equipment reading kept in PumpReportData.SolidsEquipment: underflow and overflow
 * weights, hours, screen counts and cumulative hours. Each is nullable, so blanks stay apart from
 * zero.
 */
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class SolidsEquipmentRow
{
    public string Equipment { get; set; } = "";
    public string Screen { get; set; } = "";
    public decimal? UnderflowPpg { get; set; }
    public decimal? OverflowPpg { get; set; }
    public decimal? Hours { get; set; }
    public decimal? ScreensRemaining { get; set; }
    public decimal? ScreensUsed { get; set; }
    public decimal? CumulativeHours { get; set; }
}
