using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Catalog and ordering rules for the mechanical solids equipment table.
/// Equipment type values are the domain-recognized terms used for naming, insertion order and removal.
/// </summary>
public static class SolidsEquipmentCatalog
{
    /// <summary>Domain-recognized equipment types, in table order.</summary>
    private static readonly IReadOnlyList<string> SortedTypes =
    [
        VeldaNex.Core.Entities.SolidsReportActivity.SolidsEquipmentShaker,
        "CD",
        "Desander",
        "Desilter",
        "HV Cleaner",
        "Centrifuge"
    ];

    public static IReadOnlyList<string> Types => SortedTypes;

    /// <summary>
    /// Parses the equipment type from an equipment name (e.g. "Desander 1" -> "Desander", "Shaker 3" -> "Shaker").
    /// Returns "" for empty input; unrecognized names are returned as-is.
    /// </summary>
    public static string FamilyOf(string? equipment)
    {
        string trimmed = equipment?.Trim() ?? string.Empty;
        if (string.IsNullOrEmpty(trimmed))
        {
            return string.Empty;
        }

        // Shaker names are matched by the row's own rule before the prefix loop, so the loop skips
        // the Shaker entry.
        if (SolidsEquipmentRow.IsShaker(trimmed))
        {
            return VeldaNex.Core.Entities.SolidsReportActivity.SolidsEquipmentShaker;
        }

        foreach (string type in Types)
        {
            if (type == VeldaNex.Core.Entities.SolidsReportActivity.SolidsEquipmentShaker)
            {
                continue;
            }

            // Types are tried in list order; the first whose name is a whole-word prefix wins.
            if (StartsWithEquipmentType(trimmed, type))
            {
                return type;
            }
        }

        // Unrecognized names become their own family, so FindLastRemovableIndex treats them with a
        // minimum of 0.
        return trimmed;
    }

    /// <summary>Next name for a newly added unit: Shaker itself is named Shaker N; others Type, Type 2, Type 3 ...</summary>
    public static string NextName(IEnumerable<SolidsEquipmentRow> rows, string type)
    {
        ArgumentNullException.ThrowIfNull(rows);
        type = NormalizeType(type);

        // Counting by family means gaps are ignored: with "Desander" and "Desander 3" present, the
        // next name is "Desander 3" again.
        int existing = rows.Count(r => FamilyOf(r.Equipment) == type);
        if (type == VeldaNex.Core.Entities.SolidsReportActivity.SolidsEquipmentShaker)
        {
            // Shakers are always numbered, so the first is "Shaker 1", unlike other types whose
            // first unit has no number.
            return $"Shaker {existing + 1}";
        }

        return existing == 0 ? type : $"{type} {existing + 1}";
    }

    /// <summary>Index at which to insert a new row of the given type (after the last row of the same family; append when none).</summary>
    public static int InsertIndex(IReadOnlyList<SolidsEquipmentRow> rows, string type)
    {
        ArgumentNullException.ThrowIfNull(rows);
        type = NormalizeType(type);

        int lastIndex = -1;
        for (int i = 0; i < rows.Count; i++)
        {
            if (FamilyOf(rows[i].Equipment) == type)
            {
                lastIndex = i;
            }
        }

        // A type with no rows yet is appended at the end, not placed at its position in the type
        // order.
        return lastIndex >= 0 ? lastIndex + 1 : rows.Count;
    }

    /// <summary>
    /// Index of the last removable row (removable families have more than the minimum units;
    /// unrecognized and empty rows are removable), or -1 when nothing can be removed.
    /// </summary>
    public static int FindLastRemovableIndex(IReadOnlyList<SolidsEquipmentRow> rows)
    {
        ArgumentNullException.ThrowIfNull(rows);

        for (int i = rows.Count - 1; i >= 0; i--)
        {
            string family = FamilyOf(rows[i].Equipment);
            // Rows with empty names are always removable, whatever their family counts.
            if (string.IsNullOrEmpty(family))
            {
                return i;
            }

            // Scans all rows per candidate, so this is quadratic in the row count.
            int count = rows.Count(r => FamilyOf(r.Equipment) == family);
            // Shakers keep at least 4 units and other known types 1; e.g. with 4 shakers none of
            // them can be removed.
            if (count > MinimumUnitsOf(family))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>Minimum units per type; Shaker family is 4, other known types 1, unrecognized rows 0.</summary>
    private static int MinimumUnitsOf(string type)
    {
        return type == VeldaNex.Core.Entities.SolidsReportActivity.SolidsEquipmentShaker
            ? 4
            : Types.Contains(type) ? 1 : 0;
    }

    private static string NormalizeType(string type)
    {
        // Null, empty or whitespace types throw; known types are returned with their canonical
        // casing.
        ArgumentException.ThrowIfNullOrWhiteSpace(type);
        string trimmed = type.Trim();
        foreach (string known in Types)
        {
            if (string.Equals(known, trimmed, StringComparison.OrdinalIgnoreCase))
            {
                return known;
            }
        }

        return trimmed;
    }

    private static bool StartsWithEquipmentType(string equipment, string type)
    {
        if (!equipment.StartsWith(type, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // Requires a space or end after the prefix, so "Desandertank" does not count as a
        // Desander.
        return equipment.Length == type.Length || equipment[type.Length] == ' ';
    }
}
