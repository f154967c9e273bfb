namespace VeldaNex.Core.Services;

/// <summary>
/// Shared merge for the catalog dropdowns: the standard list stays the base and any existing/typed value
/// that isn't already a catalog entry is appended after it.
/// </summary>
public static class CatalogOptions
{
    /// <summary>
    /// Options = the standard catalog list plus any trimmed existing value not yet contained
    /// (blank/whitespace skipped; the comparison is ordinal and case-insensitive).
    /// </summary>
    public static List<string> Merge(IReadOnlyList<string> standard, IEnumerable<string?> existing)
    {
        // Copies the standard list so the shared catalog array is never modified.
        var options = new List<string>(standard);
        foreach (var value in existing)
        {
            var trimmed = value?.Trim();
            // A linear scan per value keeps first-seen casing, drops case variants of catalog or
            // earlier typed entries, and leaves order stable.
            if (!string.IsNullOrWhiteSpace(trimmed) && !options.Any(o => string.Equals(o, trimmed, StringComparison.OrdinalIgnoreCase)))
                options.Add(trimmed);
        }
        return options;
    }
}
