/*
 * Shows a single-selection folder picker and returns the chosen folder's path as a task, or null
 * on cancel or when nothing can present the picker. PickFolderAsync gives its TaskCompletionSource
 * to FolderPickerDelegate, whose callbacks complete it. All UI work is queued onto the main
 * thread, so the returned task completes later.
 */
using App.Client.Maui.Services;
using Foundation;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Hosting;
using UIKit;
using UniformTypeIdentifiers;

namespace App.Client.Maui.Services;

public sealed class MacFolderPickerService : IFolderPickerService
{
    public Task<string?> PickFolderAsync()
    {
        // The task is returned at once and completed later, by a delegate callback or by the
        // no-presenter branch below.
        var tcs = new TaskCompletionSource<string?>();

        MainThread.BeginInvokeOnMainThread(() =>
        {
            var utType = UTTypes.Folder?.Identifier ?? "public.folder";

            var picker = new UIDocumentPickerViewController(new[] { utType }, UIDocumentPickerMode.Open)
            {
                AllowsMultipleSelection = false,
                Delegate = new FolderPickerDelegate(tcs)
            };

            var presenter = GetPresenter();
            if (presenter is null)
            {
                // Without a presenter the picker is never shown, so the task is completed here;
                // otherwise the caller would wait forever.
                tcs.TrySetResult(null);
                return;
            }

            presenter.PresentViewController(picker, true, null);
        });

        return tcs.Task;
    }

    /// <summary>
    /// Prefers the key window of each window scene, and presents over whatever the root is already
    /// presenting, because a view controller can present only one controller at a time.
    /// </summary>
    private static UIViewController? GetPresenter()
    {
        foreach (var scene in UIApplication.SharedApplication.ConnectedScenes)
        {
            if (scene is UIWindowScene windowScene)
            {
                var window = windowScene.Windows.FirstOrDefault(w => w.IsKeyWindow) ?? windowScene.Windows.FirstOrDefault();
                var root = window?.RootViewController;
                if (root is not null)
                    return root.PresentedViewController ?? root;
            }
        }
        return null;
    }

    internal sealed class FolderPickerDelegate : UIDocumentPickerDelegate
    {
        private readonly TaskCompletionSource<string?> _tcs;

        public FolderPickerDelegate(TaskCompletionSource<string?> tcs)
        {
            _tcs = tcs;
        }

        public override void DidPickDocument(UIDocumentPickerViewController controller, NSUrl[] urls)
        {
            // Only the first URL is read; an empty array gives null, the same as a cancel.
            var path = urls.FirstOrDefault()?.Path;
            _tcs.TrySetResult(path);
        }

        public override void WasCancelled(UIDocumentPickerViewController controller)
        {
            _tcs.TrySetResult(null);
        }
    }
}
