using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>One row of the Concentration Report product table. Ids 1-4
/// identify the rows of the fixed product list.</summary>
public sealed class ConcentrationProductRow
{
    /// <summary>1-4, stable, matches the fixed product order.</summary>
    public int Id { get; set; }

    /// <summary>Product label.</summary>
    public string Product { get; set; } = aji.amz.D();

    /// <summary>Unit of measure.</summary>
    public string Unit { get; set; } = aji.amz.D();

    /// <summary>Used quantity.</summary>
    public decimal? Used { get; set; }

    /// <summary>Quantity added to Premix 1.</summary>
    public decimal? ToPremix1 { get; set; }

    /// <summary>Quantity added to Premix 2.</summary>
    public decimal? ToPremix2 { get; set; }

    /// <summary>Quantity added to Premix 3.</summary>
    public decimal? ToPremix3 { get; set; }

    /// <summary>Premix 1 concentration.</summary>
    public decimal? Premix1Conc { get; set; }

    /// <summary>Premix 2 concentration.</summary>
    public decimal? Premix2Conc { get; set; }

    /// <summary>Premix 3 concentration.</summary>
    public decimal? Premix3Conc { get; set; }

    /// <summary>Previous concentration.</summary>
    public decimal? PreviousConc { get; set; }

    /// <summary>Current concentration.</summary>
    public decimal? CurrentConc { get; set; }

    /// <summary>Final concentration.</summary>
    public decimal? FinalConc { get; set; }

    /// <summary>Default product list — ids 1-4 in fixed order with
    /// their units and blank quantity and concentration columns.</summary>
    public static List<ConcentrationProductRow> DefaultProducts() => new()
    {
        new ConcentrationProductRow { Id = 1, Product = aji.amz.aaM(), Unit = aji.amz.OR() },
        new ConcentrationProductRow { Id = 2, Product = aji.amz.Jz(), Unit = aji.amz.OS() },
        new ConcentrationProductRow { Id = 3, Product = aji.amz.iM(), Unit = aji.amz.OV() },
        new ConcentrationProductRow { Id = 4, Product = aji.amz.aam(), Unit = aji.amz.Os() },
    };
}
