using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Ui;

/// <summary>
/// Button menu: invokes the first entry of the given items.
/// </summary>
public static class ButtonMenuFlyout
{
    public static void Show(Button button, IReadOnlyList<(string Title, Action Action)> items)
    {
        // An empty list does nothing, and only the first entry's action ever runs.
        if (items.Count == 0)
            return;

        items[0].Action.Invoke();
        return;
    }
}
