using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>Aggregate of the Concentration Report: the premix volumes,
/// the premix summary and the product concentration table.</summary>
public class ConcentrationReportData
{
    /// <summary>Start / Build / Used / Final entries for the premix
    /// columns.</summary>
    public PremixVolumes Premix { get; set; } = new();

    /// <summary>Premix summary: start, addition, loss, from storage,
    /// to storage and end volumes.</summary>
    public PremixSummaryRow PremixSummary { get; set; } = new();

    /// <summary>The four-row product concentration table.</summary>
    public List<ConcentrationProductRow> Products { get; set; }
        = ConcentrationProductRow.DefaultProducts();
}
