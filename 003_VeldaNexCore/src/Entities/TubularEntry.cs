namespace VeldaNex.Core.Entities;

/// <summary>One catalog row in a <see cref="TubularPipeGroup"/> —
/// a pipe grade with its physical and connection parameters.</summary>
public sealed class TubularEntry
{
    /// <summary>Entry description.</summary>
    public string Description { get; set; }

    /// <summary>Nominal pipe outside diameter, inches.</summary>
    public decimal? NominalOdIn { get; set; }

    /// <summary>The pipe's bore ID in inches.</summary>
    public decimal? PipeIdIn { get; set; }

    /// <summary>Nominal weight per foot, lb/ft.</summary>
    public decimal? NominalWtLbPerFt { get; set; }

    /// <summary>Adjusted weight per foot, lb/ft; null falls back to
    /// <see cref="NominalWtLbPerFt"/> via <see cref="EffectiveWtLbPerFt"/>.</summary>
    public decimal? AdjustWtLbPerFt { get; set; }

    /// <summary>Steel-grade label.</summary>
    public string Grade { get; set; }

    /// <summary>Yield stress, psi.</summary>
    public decimal? YieldPsi { get; set; }

    /// <summary>Upset label.</summary>
    public string Upset { get; set; }

    /// <summary>Connection label.</summary>
    public string Connection { get; set; }

    /// <summary>Tool joint OD, inches.</summary>
    public decimal? ToolOdIn { get; set; }

    /// <summary>Adjusted weight when set, otherwise nominal weight, lb/ft.</summary>
    public decimal? EffectiveWtLbPerFt => AdjustWtLbPerFt ?? NominalWtLbPerFt;
}
