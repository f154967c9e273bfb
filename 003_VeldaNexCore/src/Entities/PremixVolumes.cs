namespace VeldaNex.Core.Entities;

/// <summary>Start / Build / Used / Final entries of the Concentration
/// Report's premix volumes block, one per column 1-3.</summary>
public sealed class PremixVolumes
{
    /// <summary>Start, column 1.</summary>
    public decimal? Start1 { get; set; }

    /// <summary>Start, column 2.</summary>
    public decimal? Start2 { get; set; }

    /// <summary>Start, column 3.</summary>
    public decimal? Start3 { get; set; }

    /// <summary>Build, column 1.</summary>
    public decimal? Build1 { get; set; }

    /// <summary>Build, column 2.</summary>
    public decimal? Build2 { get; set; }

    /// <summary>Build, column 3.</summary>
    public decimal? Build3 { get; set; }

    /// <summary>Used, column 1.</summary>
    public decimal? Used1 { get; set; }

    /// <summary>Used, column 2.</summary>
    public decimal? Used2 { get; set; }

    /// <summary>Used, column 3.</summary>
    public decimal? Used3 { get; set; }

    /// <summary>Final, column 1.</summary>
    public decimal? Final1 { get; set; }

    /// <summary>Final, column 2.</summary>
    public decimal? Final2 { get; set; }

    /// <summary>Final, column 3.</summary>
    public decimal? Final3 { get; set; }
}
