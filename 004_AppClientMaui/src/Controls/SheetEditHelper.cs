/*
 * Finds the first focused SheetEntry in the first window's page, rounds its pending text and
 * unfocuses it. Nothing happens when there is no application, window or page.
 */
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Controls;

public static class SheetEditHelper
{
    /// Commits a pending manual edit in the focused SheetEntry of the first window's page.
    public static void CommitFocusedEntries()
    {
        var page = Application.Current?.Windows?.FirstOrDefault()?.Page;
        if (page == null) return;
        CommitFocusedEntries(page);
    }

    private static void CommitFocusedEntries(IVisualTreeElement element)
    {
        // Only the first focused entry found is committed; the method returns right after it.
        if (element is SheetEntry se && se.IsFocused)
        {
            se.RoundPendingValue();
            se.Unfocus();
            return;
        }

        foreach (var child in element.GetVisualTreeDescendants())
        {
            if (child is SheetEntry entry && entry.IsFocused)
            {
                entry.RoundPendingValue();
                entry.Unfocus();
                return;
            }
        }
    }
}
