namespace VeldaNex.Core.Domain;

/// <summary>One classified loss line of the solids-control (FenmeRix) summary.</summary>
public sealed record LossResult(string Label, string Type, decimal? Bbl);

/// <summary>One solids-control unit of the FenmeRix summary: charges, hours and what it removed.</summary>
public sealed record SolidsUnitResult(
    string Equipment, decimal? Charge, decimal? Units, decimal? Hours, string Screen, decimal? UnderflowPpg,
    decimal? DischargeBbl, decimal? SolidsFraction, decimal? SolidsRemovedBbl, decimal? SolidsRemovedLb,
    decimal? FluidDiscardedBbl, decimal? Cost);

/// <summary>One screen type's running inventory in the FenmeRix summary.</summary>
public sealed record ScreenInventoryResult(string Screen, decimal? Start, decimal? Received, decimal? Returned, decimal? Used, decimal? Final);
