using App.Client.Maui.Controls;
using App.Client.Maui.Services;

namespace App.Client.Maui.Ui;

internal static class BindingCommitHelper
{
    /// <summary>
    /// Pushes pending edits into their bindings: native grids plus the current
    /// page and overlay Entry/Editor controls.
    /// </summary>
    public static async Task CommitAsync(IShellOverlayService? overlay = null)
    {
        // Native UIKit/AppKit fields report edits at resign-responder time, so their
        // bindings can be one event late on Catalyst. Prefer their own batched
        // commit path before the generic two-pass MAUI commit below.
        SheetEditHelper.CommitFocusedEntries();
        var roots = new List<Element>();
        if (Shell.Current?.CurrentPage is { } page)
            roots.Add(page);
        if (overlay?.IsOpen == true && overlay.BodyContent is { } body)
            roots.Add(body);

        // Unfocusing focused descendants and then the root makes pending text edits push into
        // their bindings.
        foreach (var root in roots)
        {
            foreach (var visual in root.GetVisualTreeDescendants().OfType<VisualElement>())
                if (visual.IsFocused)
                    visual.Unfocus();
            if (root is VisualElement visualRoot)
                visualRoot.Unfocus();
        }

        // With no roots there was nothing to unfocus, but this yield still gives queued work a
        // turn before the passes below.
        if (roots.Count == 0)
            await Task.Yield();

        // One pass for descendants and one for the root itself. The second yield
        // plus a main-thread no-op also closes Editor/CollectionView native timing
        // races before commands read their ViewModels.
        await Task.Yield();
        await Task.Yield();
        var dispatcher = Microsoft.Maui.Controls.Application.Current?.Dispatcher;
        // Awaiting an empty dispatch waits until work queued earlier on the main thread has run.
        if (dispatcher != null)
            await dispatcher.DispatchAsync(() => { });
    }
}
