/*
 * Stores one survey point as four nullable values, MdFt, IncDeg, AziDeg and TvdFt, with no
 * computation linking them.
 */
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class SurveyStation
{
    public decimal? MdFt { get; set; }
    public decimal? IncDeg { get; set; }
    public decimal? AziDeg { get; set; }
    public decimal? TvdFt { get; set; }
}
