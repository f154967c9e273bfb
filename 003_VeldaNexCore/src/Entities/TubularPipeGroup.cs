using System;
using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>A named group of tubular entries with one material density
/// and one Young's modulus for the whole group.</summary>
public sealed class TubularPipeGroup
{
    /// <summary>Group id; a new GUID in dash-free form unless one is
    /// assigned.</summary>
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    /// <summary>Pipe group name.</summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>Material density, lb/ft^3.</summary>
    public decimal? DensityLbPerFt3 { get; set; }

    /// <summary>Young's modulus, psi.</summary>
    public decimal? ModulusPsi { get; set; }

    /// <summary>Entries of the group.</summary>
    public List<TubularEntry> Entries { get; set; } = new();
}
