namespace VeldaNex.Core.Entities;

/// <summary>The chosen tubular entry and its group.</summary>
public sealed class TubularSelection
{
    /// <summary>The pipe group the selected entry belongs to.</summary>
    public required TubularPipeGroup Group { get; init; }

    /// <summary>The selected catalog entry.</summary>
    public required TubularEntry Entry { get; init; }
}
