namespace App.Client.Maui.ViewModels;

/// <summary>
/// Remembers which reports are still brand-new, so they can be cleared again if
/// the app is closed before they are committed. Once such a report is committed
/// it is removed from this list.
///
/// The ids are also persisted to a file in case the process is terminated early;
/// the leftover file can be loaded on the next launch and discarded.
/// </summary>
internal sealed class PendingNewReportTracker
{
    private readonly HashSet<Guid> _ids = [];
    private readonly string _path = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "VeldaNex", "pending-new-reports.txt");

    public bool Contains(Guid id) => _ids.Contains(id);

    public bool Add(Guid id)
    {
        // Writes the file only when the set actually changes; adding a duplicate id leaves the
        // file untouched.
        var added = _ids.Add(id);
        if (added) Persist();
        return added;
    }

    public bool Remove(Guid id)
    {
        var removed = _ids.Remove(id);
        if (removed) Persist();
        return removed;
    }

    public IReadOnlyList<Guid> LoadLeftovers()
    {
        try
        {
            if (!File.Exists(_path)) return [];
            // Blank or unparsable lines become Guid.Empty and are filtered out; any read error
            // yields an empty list.
            return File.ReadAllLines(_path)
                .Select(l => Guid.TryParse(l.Trim(), out var g) ? g : Guid.Empty)
                .Where(g => g != Guid.Empty)
                .ToList();
        }
        catch { return []; }
    }

    public void ClearLeftovers()
    {
        try { if (File.Exists(_path)) File.Delete(_path); } catch { }
    }

    private void Persist()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            // Rewrites the whole file from the set, so it always mirrors the in-memory ids; write
            // failures are ignored.
            File.WriteAllLines(_path, _ids.Select(i => i.ToString()));
        }
        catch { }
    }
}
