/*
 * Maps lithology codes or names to entries holding code, name and "#RRGGBB" color, ignoring case.
 * Resolve trims the input, tries it as a code key, then scans for a matching name. DisplayName
 * returns the catalog name, else the input unchanged.
 */
namespace VeldaNex.Core.Geology;

/// <summary>
/// Static catalog of lithology codes/names and display colors. Colors are "#RRGGBB".
/// </summary>
public static class LithologyCatalog
{
    public sealed record LithologyEntry(string Code, string Name, string ColorHex);

    /// <summary>
    /// OrdinalIgnoreCase keys let "an" find the AN entry directly.
    /// </summary>
    private static readonly Dictionary<string, LithologyEntry> CatalogByCode = new Dictionary<string, LithologyEntry>(StringComparer.OrdinalIgnoreCase)
    {
        ["AN"] = new("AN", "Anhydrite", "#5B9BD5"),
        ["CH"] = new("CH", "Chalk", "#93C5FD"),
        ["CG"] = new("CG", "Conglomerate", "#C53030"),
        ["CY"] = new("CY", "Clay", "#B87333"),
        ["CT"] = new("CT", "Casing Tally", "#7F8C8D"),
        ["EV"] = new("EV", "Evaporite", "#FFD700"),
        ["FC"] = new("FC", "Fractured Claystone", "#ED8936"),
        ["FS"] = new("FS", "Fractured Siltstone", "#E07B8E"),
        ["FT"] = new("FT", "Formation Top", "#000000"),
        ["GP"] = new("GP", "Gypsum", "#CE93D8"),
        ["LM"] = new("LM", "Limestone", "#86EFAC"),
        ["RL"] = new("RL", "Rock Fall", "#C53030"),
        ["SD"] = new("SD", "Sand", "#FDE047"),
        ["ST"] = new("ST", "Stringer", "#7B1FA2"),
        ["BL"] = new("BL", "Boulders", "#9E9E9E"),
    };

    /// <summary>Every lithology the app knows about, ordered by Code.</summary>
    public static IReadOnlyList<LithologyEntry> All { get; } = CatalogByCode.Values.OrderBy(e => e.Code).ToList();

    public static LithologyEntry Resolve(string codeOrName)
    {
        // Null, empty or whitespace input has no entry and returns null.
        if (string.IsNullOrWhiteSpace(codeOrName)) return null;
        var key = codeOrName.Trim();
        if (CatalogByCode.TryGetValue(key, out var e)) return e;
        // Falls back to a linear scan so a full name such as "limestone" also resolves to the LM
        // entry.
        return CatalogByCode.Values.FirstOrDefault(v => v.Name.Equals(key, StringComparison.OrdinalIgnoreCase) || v.Code.Equals(key, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// "sd" gives "Sand", an unknown "Shale" comes back as "Shale", and null gives "".
    /// </summary>
    public static string DisplayName(string codeOrName) => Resolve(codeOrName)?.Name ?? codeOrName ?? "";
}
