namespace VeldaNex.Core.Entities;

/// <summary>The Concentration Report's premix summary (StartVol /
/// Addition / Loss / From storage / To storage / End). Persisted inside
/// <see cref="ConcentrationReportData.PremixSummary"/>.</summary>
public sealed class PremixSummaryRow
{
    /// <summary>Starting premix volume.</summary>
    public decimal? StartVol { get; set; }

    /// <summary>Premix volume added during the window.</summary>
    public decimal? Addition { get; set; }

    /// <summary>Premix volume lost during the window.</summary>
    public decimal? Loss { get; set; }

    /// <summary>Premix volume transferred from storage.</summary>
    public decimal? FromStorage { get; set; }

    /// <summary>Premix volume transferred to storage.</summary>
    public decimal? ToStorage { get; set; }

    /// <summary>Ending premix volume.</summary>
    public decimal? EndVol { get; set; }
}
