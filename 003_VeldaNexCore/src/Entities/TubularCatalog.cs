using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>Top-level shape of the tubular catalog.</summary>
public sealed class TubularCatalog
{
    /// <summary>Catalog schema version. Starts at 1.</summary>
    public int Version { get; set; } = 1;

    /// <summary>Pipe groups of the catalog.</summary>
    public List<TubularPipeGroup> Groups { get; set; } = new();
}
