using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Tracks ids of reports that were created locally but may or may not ever
/// have reached the server. Persisted to the local application data folder
/// so the tracking survives an app crash or any other hard termination path.
/// </summary>
internal sealed class PendingNewReportTracker
{
    /// <summary>
    /// Leftovers read from the file are never added to this set, and the first Add or Remove
    /// rewrites the file from this set alone, so read leftovers before then.
    /// </summary>
    private readonly HashSet<Guid> _ids = new();
    private readonly string _path = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "VeldaNex",
        "pending-new-reports.txt");

    public bool Contains(Guid id) => _ids.Contains(id);

    public bool Add(Guid id)
    {
        var added = _ids.Add(id);
        // Writes to disk only when the set actually changed, so repeated adds or removes of the
        // same id cost nothing.
        if (added) Persist();
        return added;
    }

    public bool Remove(Guid id)
    {
        var removed = _ids.Remove(id);
        if (removed) Persist();
        return removed;
    }

    /// <summary>
    /// Reads leftover ids that a previous session left behind in the file.
    /// </summary>
    public IReadOnlyList<Guid> LoadLeftovers()
    {
        try
        {
            if (!File.Exists(_path)) return Array.Empty<Guid>();
            // Blank or unparseable lines are dropped; a missing or unreadable file gives an empty
            // list.
            return File.ReadAllLines(_path)
                .Select(l => Guid.TryParse(l.Trim(), out var g) ? g : Guid.Empty)
                .Where(g => g != Guid.Empty)
                .ToList();
        }
        catch { return Array.Empty<Guid>(); }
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
            // Rewrites the whole file from the set; write failures are swallowed, so tracking then
            // lives in memory only.
            File.WriteAllLines(_path, _ids.Select(i => i.ToString()));
        }
        catch { }
    }
}
