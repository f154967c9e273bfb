namespace VeldaNex.Core.Entities;

/// <summary>
/// Paired field-mud vs. diluted-brine inputs for the OBM/WBM specification
/// validation screen.
/// </summary>
public sealed class MudSpecificationData
{
    /// <summary>
    /// Holds "OBM" or "WBM" by convention; nothing here enforces it, and null means not chosen yet.
    /// </summary>
    public string? MudType { get; set; } // OBM | WBM

    /// <summary>
    /// Each Mud/Brine pair stays nullable so an unentered value is distinguishable from a measured
    /// zero.
    /// </summary>
    public decimal? MudMwPpg { get; set; }
    public decimal? BrineMwPpg { get; set; }

    public decimal? MudFunnelViscSec { get; set; }
    public decimal? BrineFunnelViscSec { get; set; }

    public decimal? MudYieldPoint { get; set; }
    public decimal? BrineYieldPoint { get; set; }

    public decimal? MudApiFiltrateMl { get; set; }
    public decimal? BrineApiFiltrateMl { get; set; }

    public decimal? MudPh { get; set; }
    public decimal? BrinePh { get; set; }

    public decimal? MudHthpFiltrateMl { get; set; }
    public decimal? BrineHthpFiltrateMl { get; set; }

    public decimal? MudLgsPercent { get; set; }
    public decimal? BrineLgsPercent { get; set; }

    public decimal? MudOwrOil { get; set; }
    public decimal? BrineOwrOil { get; set; }

    /// <summary>Mud tab specification rows with no Mud/Brine pair above (change over, pour point, solids, HGS).</summary>
    public decimal? MudChangeOverPercent { get; set; }
    public decimal? MudPourPointF { get; set; }
    public decimal? MudSolidsPercent { get; set; }
    public decimal? MudHgsPercent { get; set; }
}

/// <summary>
/// User-editable solids-analysis constants plus default SG assumptions.
/// </summary>
public sealed class MudSolidsConstants
{
    /// <summary>
    /// Defaults apply only to a fresh instance; being nullable, a user can clear them, so readers
    /// must handle null.
    /// </summary>
    public decimal? ShaleCecLbPerBbl { get; set; } = 15m;
    public decimal? BentoniteCecLbPerBbl { get; set; } = 65m;
    /// <summary>
    /// HGS and LGS specific gravities are dimensionless; 4.2 and 2.6 are the starting assumptions.
    /// </summary>
    public decimal? HgsSpecificGravity { get; set; } = 4.2m;
    public decimal? LgsSpecificGravity { get; set; } = 2.6m;
}
