/*
 * Hands out sequential ids per table name, compared case-insensitively; the first id for a table
 * is 1001, then 1002, for this instance's lifetime.
 */
using System.Collections.Generic;

namespace VeldaNex.Core.WellFiles;

internal sealed class VeldaNexIdAllocator
{
    private readonly Dictionary<string, int> _counters = new(StringComparer.OrdinalIgnoreCase);

    public int Next(string table)
    {
        _counters.TryGetValue(table, out int count);
        count++;
        _counters[table] = count;
        return count + 1000;
    }
}
