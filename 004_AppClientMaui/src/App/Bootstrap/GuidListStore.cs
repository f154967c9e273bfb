/*
 * Keeps a set of identifiers in memory and mirrors it to a text file under local application data,
 * one identifier per line. Adding or removing rewrites the whole file only when the set actually
 * changed. LoadGuids reads the file on its own and does not touch the in-memory set. All file
 * access swallows errors, so callers never see I/O exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Resources;

namespace App.Bootstrap;

/// <summary>Set of identifiers persisted one per line in local application data.</summary>
internal sealed class GuidListStore
{
    private readonly HashSet<Guid> _guids = new();

    private readonly string _filePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        StringTable.LocalDataFolder(),
        StringTable.GuidListFile());

    public bool ContainsGuid(Guid id) => _guids.Contains(id);

    public bool AddGuid(Guid id)
    {
        var added = _guids.Add(id);
        if (added)
            Save();
        return added;
    }

    public bool RemoveGuid(Guid id)
    {
        var removed = _guids.Remove(id);
        if (removed)
            Save();
        return removed;
    }

    public IReadOnlyList<Guid> LoadGuids()
    {
        try
        {
            if (!File.Exists(_filePath))
                return Array.Empty<Guid>();

            // Each line is trimmed before parsing, so surrounding spaces are ignored. Unparseable
            // lines become Guid.Empty and are filtered out, and duplicate lines are kept.
            return File.ReadAllLines(_filePath)
                .Select(line => Guid.TryParse(line.Trim(), out var id) ? id : Guid.Empty)
                .Where(id => id != Guid.Empty)
                .ToList();
        }
        catch
        {
            return Array.Empty<Guid>();
        }
    }

    public void Clear()
    {
        try
        {
            if (File.Exists(_filePath))
                File.Delete(_filePath);
        }
        catch
        {
            // best effort
        }
    }

    private void Save()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);
            // Rewrites the file from the current set. HashSet order is not defined, so line order
            // may differ between saves.
            File.WriteAllLines(_filePath, _guids.Select(id => id.ToString()));
        }
        catch
        {
            // best effort
        }
    }
}
