using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class VolumePitMapper
{
    /// <summary>
    /// Maps parsed pit rows into entity pits, dropping fully empty rows.
    /// </summary>
    /// <remarks>
    /// When every row is empty, restores the caller's prior pits if any of them
    /// has a name or a volume. Otherwise the result is left empty.
    /// </remarks>
    public static void ReadRows(IEnumerable<PitRow> rows, List<PitEntry> pits)
    {
        ReadRows(rows, pits, preserveOnEmptyRead: null);
    }

    /// <summary>
    /// Same as <see cref="ReadRows(IEnumerable{PitRow}, List{PitEntry})"/> but
    /// accepts an explicit prior-pit list to restore on an all-empty read.
    /// </summary>
    public static void ReadRows(
        IEnumerable<PitRow> rows,
        List<PitEntry> pits,
        IReadOnlyList<PitEntry>? preserveOnEmptyRead)
    {
        // The snapshot is taken before the clear below, so the prior pits can still be restored
        // after an all-empty read.
        var prior = pits.Select(CloneEntry).ToList();

        pits.Clear();
        var unnamed = 0;
        foreach (var row in rows)
        {
            var hasData = row.VolumeBbl.HasValue || row.MudWeightPpg.HasValue
                || !string.IsNullOrWhiteSpace(row.MudType);
            var name = row.Name?.Trim();
            // A row is dropped only when it has no name and no volume, weight or mud type; a named
            // row with no data is kept.
            if (string.IsNullOrWhiteSpace(name) && !hasData)
                continue;

            // Unnamed pits are numbered in the order they are kept, so rows with data but no name
            // become "Pit 1", "Pit 2" and so on.
            pits.Add(new PitEntry
            {
                Name = !string.IsNullOrWhiteSpace(name) ? name : $"Pit {++unnamed}",
                VolumeBbl = row.VolumeBbl,
                MudWeightPpg = row.MudWeightPpg,
                MudType = row.MudType?.Trim(),
            });
        }

        // An explicit restore list takes precedence over the snapshot, even when that list holds
        // only blank pits.
        if (pits.Count == 0 && preserveOnEmptyRead is { Count: > 0 })
        {
            pits.AddRange(preserveOnEmptyRead.Select(CloneEntry));
        }
        else if (pits.Count == 0)
        {
            // Restore the prior pits when any of them carried a name or volume.
            if (prior.Any(c => c.VolumeBbl.HasValue || !string.IsNullOrWhiteSpace(c.Name)))
            {
                pits.AddRange(prior.Select(CloneEntry));
            }
        }
    }

    private static PitEntry CloneEntry(PitEntry c) => new()
    {
        Name = c.Name,
        VolumeBbl = c.VolumeBbl,
        MudWeightPpg = c.MudWeightPpg,
        MudType = c.MudType,
    };

    public static bool PitsAreUnset(IReadOnlyList<PitEntry> pits)
    {
        // An empty list counts as unset, and so does a list whose pits all lack a name, a volume
        // and a weight.
        return pits.Count == 0 || pits.All(c =>
            string.IsNullOrWhiteSpace(c.Name)
            && !c.VolumeBbl.HasValue
            && !c.MudWeightPpg.HasValue);
    }

    /// <summary>
    /// Flat row shape fed from an imported volume grid into
    /// <see cref="ReadRows(IEnumerable{PitRow},List{PitEntry})"/>.
    /// </summary>
    /// <param name="Name">Active pit label.</param>
    /// <param name="VolumeBbl">Active pit volume in barrels, or null.</param>
    /// <param name="MudWeightPpg">Mud weight in pounds per gallon, or null.</param>
    /// <param name="MudType">Mud system identifier, or null.</param>
    public sealed record PitRow(
        string? Name,
        decimal? VolumeBbl,
        decimal? MudWeightPpg,
        string? MudType);
}
