using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>One column in the Solids Control Report Pumps section.</summary>
public sealed class PumpColumn
{
    /// <summary>The column label.</summary>
    public string Name { get; set; } = aji.amz.D();

    /// <summary>Pump-in-use flag.</summary>
    public bool InUse { get; set; }

    /// <summary>Free-text pump model.</summary>
    public string Model { get; set; }

    /// <summary>Liner I.D., inches.</summary>
    public decimal? LinerIdIn { get; set; }

    /// <summary>Rod O.D., inches.</summary>
    public decimal? RodOdIn { get; set; }

    /// <summary>Stroke length, inches.</summary>
    public decimal? StrokeLengthIn { get; set; }

    /// <summary>Pump efficiency, percent.</summary>
    public decimal? EfficiencyPercent { get; set; }

    /// <summary>Strokes per minute.</summary>
    public decimal? StrokePerMin { get; set; }

    /// <summary>Displacement, bbl/stroke.</summary>
    public decimal? DisplacementBblPerStroke { get; set; }

    /// <summary>Total flow, gpm.</summary>
    public decimal? RateGpm { get; set; }

    /// <summary>Default set of four pump columns; the first one is in
    /// use and carries a model.</summary>
    public static List<PumpColumn> DefaultPumps() => new()
    {
        new PumpColumn { Name = aji.amz.aap(), InUse = true, Model = aji.amz.aaQ() },
        new PumpColumn { Name = aji.amz.aaq() },
        new PumpColumn { Name = aji.amz.aaR() },
        new PumpColumn { Name = aji.amz.aar() },
    };
}
