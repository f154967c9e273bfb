namespace VeldaNex.Core.Services;

/// <summary>
/// Well bit-type dropdown catalog. Pick one of the standard bit families, or keep a custom value when
/// the bit isn't listed; existing/typed values are kept by <see cref="CatalogOptions.Merge"/>.
/// </summary>
public static class BitTypeCatalog
{
    /// <summary>
    /// Display strings are persisted values; renaming one turns stored selections into custom
    /// entries appended by the merge.
    /// </summary>
    public static IReadOnlyList<string> All { get; } = new[]
    {
        "TCI / Tri-cone",
        "PDC",
        "Diamond",
        "Reamer",
        "Mill tooth",
        "Insert tooth",
        "Hybrid",
        "Core bit",
        "Concave",
        "Other",
    };

    /// <summary>Dropdown options for an existing value: the standard list plus any non-standard value
    /// (typed free text, or a bit from another source) appended after it.</summary>
    public static List<string> OptionsWith(IEnumerable<string?> existing) => CatalogOptions.Merge(All, existing);
}
