/*
 * Shows the system document picker in folder mode and returns the chosen folder's path as a task.
 * PickFolderAsync builds the picker on the main thread and passes its completion source to
 * FolderPickerDelegate, which resolves it on a pick or cancel. If no view controller can present
 * the picker, the task resolves to null at once.
 */
using System.Linq;
using Foundation;
using Microsoft.Maui.ApplicationModel;
using UIKit;
using UniformTypeIdentifiers;

namespace App.Client.Maui.Services;

public sealed class MacFolderPickerService : IFolderPickerService
{
    public Task<string?> PickFolderAsync()
    {
        var tcs = new TaskCompletionSource<string?>();
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Falls back to the literal folder identifier when the system type is unavailable.
            var folderType = UTTypes.Folder?.Identifier ?? "public.folder";
            var picker = new UIDocumentPickerViewController(new[] { folderType }, UIDocumentPickerMode.Open)
            {
                AllowsMultipleSelection = false,
                Delegate = new FolderPickerDelegate(tcs)
            };

            var presenter = GetPresenter();
            // With nothing to present from, the picker is never shown, so the task resolves to
            // null instead of staying pending.
            if (presenter is null)
            {
                tcs.TrySetResult(null);
                return;
            }

            presenter.PresentViewController(picker, true, null);
        });

        return tcs.Task;
    }

    private static UIViewController? GetPresenter()
    {
        foreach (var scene in UIApplication.SharedApplication.ConnectedScenes)
        {
            if (scene is not UIWindowScene windowScene)
                continue;

            var window = windowScene.Windows.FirstOrDefault(w => w.IsKeyWindow) ?? windowScene.Windows.FirstOrDefault();
            var root = window?.RootViewController;
            // Presents over a controller the root is already showing, if any, so the picker
            // appears on top of it.
            if (root is not null)
                return root.PresentedViewController ?? root;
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
            // Only the first URL is used; an empty array gives a null path, the same result as
            // cancelling.
            var path = urls.FirstOrDefault()?.Path;
            _tcs.TrySetResult(path);
        }

        public override void WasCancelled(UIDocumentPickerViewController controller)
        {
            _tcs.TrySetResult(null);
        }
    }
}
