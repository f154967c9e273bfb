namespace VeldaNex.Core.Engineering;

/// <summary>
/// One numeric input to a <see cref="ToolSpec"/>, keyed by its stable identifier.
/// </summary>
public sealed record ToolFieldSpec(string Key, string Label, double DefaultValue);

/// <summary>
/// One named figure a <see cref="ToolSpec"/> computes.
/// </summary>
public sealed record ToolResultSpec(string Label);

/// <summary>
/// A single-screen numeric calculator: labelled numeric inputs in, formatted
/// results out. Instances are read-only data.
/// </summary>
public sealed class ToolSpec
{
    /// <summary>Stable identifier.</summary>
    public required string Id { get; init; }

    /// <summary>Display category for the hosting menu.</summary>
    public required string Category { get; init; }

    /// <summary>Window / view title.</summary>
    public required string Title { get; init; }

    /// <summary>Window / view subtitle.</summary>
    public required string Subtitle { get; init; }

    /// <summary>The tool's inputs, in display order — drives the rendered input controls.</summary>
    public required IReadOnlyList<ToolFieldSpec> Fields { get; init; }

    /// <summary>The tool's outputs, in display order — drives the rendered result tiles.</summary>
    public required IReadOnlyList<ToolResultSpec> Results { get; init; }

    /// <summary>Computes the results' formatted display values from the raw input values, keyed
    /// by field key — one formatted string per entry of <see cref="Results"/>, same order.</summary>
    public required Func<IReadOnlyDictionary<string, double>, IReadOnlyList<string>> Calculate { get; init; }
}
