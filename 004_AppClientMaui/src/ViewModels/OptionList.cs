/*
 * Replaces an observable string list's contents with a given sequence.
 */
using System.Collections.ObjectModel;

namespace App.Client.Maui.ViewModels;

internal static class OptionList
{
    public static void Replace(ObservableCollection<string> target, IReadOnlyList<string> values)
    {
        // When both hold the same strings in the same order under ordinal comparison, it returns
        // early, so no change notifications fire.
        if (target.SequenceEqual(values, StringComparer.Ordinal))
            return;

        target.Clear();
        foreach (var value in values)
            target.Add(value);
    }
}
