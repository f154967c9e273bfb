using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace App.Client.Maui.Ui;

/// <summary>
/// Pushes in-flight Entry/Editor text into bindings before DB work.
/// Runs <see cref="SheetEditHelper.CommitFocusedEntries"/>, then unfocuses the focused
/// fields of the current page and the open overlay.
/// </summary>
internal static class BindingCommitHelper
{
    public static async Task CommitAsync(IShellOverlayService? overlay = null)
    {
        // Sheet entries are committed first, before anything is unfocused.
        SheetEditHelper.CommitFocusedEntries();

        var visuals = new List<Element>();
        var shellPage = Shell.Current?.CurrentPage;
        if (shellPage != null)
            visuals.Add(shellPage);

        if (overlay?.IsOpen == true && overlay.BodyContent is { } overlayBody)
            visuals.Add(overlayBody);

        foreach (var root in visuals)
        {
            foreach (var child in root.GetVisualTreeDescendants())
            {
                if (child is VisualElement ve && ve.IsFocused)
                    ve.Unfocus();
            }

            // The root is unfocused after its descendants, so a focused root is released too.
            if (root is VisualElement rootVe)
                rootVe.Unfocus();
        }

        // With no page and no open overlay, one extra yield is added before the shared ones.
        if (visuals.Count == 0)
            await Task.Yield();

        // These yields let the bindings updated by unfocusing run before the caller goes on to DB
        // work.
        await Task.Yield();
        await Task.Yield();

        // While the window closes (App.IsClosing) the main loop no longer turns, so there is no queued work to wait for.
        if (Application.Current?.Dispatcher is { } dispatcher && !App.IsClosing)
        {
            // This empty dispatch finishes only after earlier queued UI-thread work has run.
            await dispatcher.DispatchAsync(() =>
            {
            });
        }
    }
}
