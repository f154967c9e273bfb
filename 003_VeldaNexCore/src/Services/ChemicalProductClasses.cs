namespace VeldaNex.Core.Services;

/// <summary>
/// Drilling-fluid type pick-list for the well's mud class.
/// </summary>
public static class ChemicalProductClasses
{
    /// <summary>
    /// Entries are compared case-insensitively against stored values, so changing only the casing
    /// here does not add duplicates.
    /// </summary>
    public static IReadOnlyList<string> All { get; } = new[]
    {
        "Oil", "Oil&MicroBead", "Synthetic", "Synthetic&MicroBead", "WBM",
        "Salt", "WBM&OilSlickPill", "WBM&SynthSlickPill", "CBM-gas", "CBM-foam", "CBM-water",
        "Weighted", "Air/mist", "Foam", "Gas", "Other",
    };

    /// <summary>Dropdown options for an existing value: standard list plus any non-standard value appended.</summary>
    public static List<string> OptionsWith(IEnumerable<string?> existing) => CatalogOptions.Merge(All, existing);
}
