/*
 * Holds the result tables of one output calculation, which ReportOutputEngine.Calculate fills and
 * the print summary reads for display. Each table is a mutable list of plain row objects, and
 * every list starts empty, so readers can enumerate it or call Take on it without null checks.
 * Numeric cells are nullable decimals, so a value that is not available stays unset instead of
 * becoming zero.
 */
namespace VeldaNex.Core.Services;

// ==========================================================
// ARQUIVO        : ReportOutputSnapshot.cs
// PROJETO        : src/VeldaNex.Core
// FUNÇÃO         : Agrupa as tabelas de saída para exportação e tela (Output).
// DEPENDÊNCIAS   : WellboreSimulator.dll.
// ==========================================================
public sealed class ReportOutputSnapshot
{
    /// <summary>
    /// Schematic reuses the simulator's own segment type, while the other tables use the row
    /// classes below.
    /// </summary>
    public List<WellboreSimulator.Segment> Schematic { get; set; } = new();
    public List<OutputGeometryRow> Geometry { get; set; } = new();
    public List<OutputCirculationRow> Circulation { get; set; } = new();
    public List<OutputHydraulicsRow> AnnularHydraulics { get; set; } = new();
    public List<OutputSolidsRow> SolidsAnalysis { get; set; } = new();
    public List<OutputMetricRow> BitHydraulics { get; set; } = new();
    /// <summary>
    /// Volumes holds label/value metric rows, and the print summary shows at most the first 12 of
    /// them.
    /// </summary>
    public List<OutputMetricRow> Volumes { get; set; } = new();
    public List<OutputCostRow> CostLines { get; set; } = new();
    public List<OutputCostRow> CostByProduct { get; set; } = new();
    public List<OutputCostGroupRow> CostByGroup { get; set; } = new();
    /// <summary>
    /// The print summary shows this as the report's current depth with 10 decimals; it is null when
    /// not set.
    /// </summary>
    public decimal? MeasuredDepthFt { get; set; }
    public decimal? MaxMdFt { get; set; }
}

/// <summary>
/// One labelled metric; when Text is non-blank, the print summary shows it instead of the formatted
/// Value.
/// </summary>
public sealed class OutputMetricRow
{
    public string Label { get; set; } = string.Empty;
    public string? Text { get; set; }
    public decimal? Value { get; set; }
    /// <summary>
    /// Default precision passed to NumberDisplay.Format for Value; rows that need fewer decimals
    /// must set it.
    /// </summary>
    public int Decimals { get; set; } = 10;
}

public sealed class OutputGeometryRow
{
    public string Description { get; set; } = string.Empty;
    public decimal? StartFt { get; set; }
    public decimal? EndFt { get; set; }
    public decimal? VolumeBbl { get; set; }
    public decimal? VolumeBblPerFt { get; set; }
}

public sealed class OutputCirculationRow
{
    public string Path { get; set; } = string.Empty;
    public decimal? Minutes { get; set; }
    public decimal? Strokes { get; set; }
}

public sealed class OutputHydraulicsRow
{
    public string Section { get; set; } = string.Empty;
    public decimal? LengthFt { get; set; }
    public decimal? PipeOdIn { get; set; }
    public decimal? HoleIdIn { get; set; }
    public decimal? AnnularVelocityFtMin { get; set; }
    public decimal? CriticalVelocityFtMin { get; set; }
    public decimal? CriticalRateGpm { get; set; }
    public decimal? CriticalRe { get; set; }
    public decimal? AnnularRe { get; set; }
    public decimal? EffectiveViscosityCp { get; set; }
    public string? FlowType { get; set; }
    public decimal? PressureGradientPsiPer100Ft { get; set; }
    public decimal? PressureLossPsi { get; set; }
    public decimal? PercentTotalPressureLoss { get; set; }
    public decimal? EcdPpg { get; set; }
    public decimal? Cci { get; set; }
    public decimal? PressureDropPsi { get; set; }
    public decimal? SlipVelocityFtMin { get; set; }
}

public sealed class OutputSolidsRow
{
    public string Metric { get; set; } = string.Empty;
    public decimal? Sample1 { get; set; }
    public decimal? Sample2 { get; set; }
    public decimal? Sample3 { get; set; }
    public decimal? Sample4 { get; set; }
}

public sealed class OutputVolumeRow
{
    public string Label { get; set; } = string.Empty;
    public decimal? VolumeBbl { get; set; }
}

/// <summary>
/// Rows of this type fill both CostLines and CostByProduct; Cost is its own field and is not
/// derived from Usage and Price in this class.
/// </summary>
public sealed class OutputCostRow
{
    public string Name { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public decimal? Usage { get; set; }
    public decimal? Price { get; set; }
    public decimal? Cost { get; set; }
}

/// <summary>
/// Per-group cost totals; PercentOfTotal is stored as given and is not computed in this class.
/// </summary>
public sealed class OutputCostGroupRow
{
    public string Group { get; set; } = string.Empty;
    public decimal? DailyCost { get; set; }
    public decimal? CumulativeCost { get; set; }
    public decimal? PercentOfTotal { get; set; }
}
