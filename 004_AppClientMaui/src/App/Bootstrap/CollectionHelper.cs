/*
 * Copies a list of strings into an observable collection, skipping the rebuild when the contents
 * already match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace App.Bootstrap;

internal static class CollectionHelper
{
    public static void SyncFrom(ObservableCollection<string> target, IReadOnlyList<string> items)
    {
        // Ordinal, case-sensitive match returns early, so no change notifications fire.
        if (target.SequenceEqual(items, StringComparer.Ordinal))
            return;
        target.Clear();
        foreach (var item in items)
            target.Add(item);
    }

}
