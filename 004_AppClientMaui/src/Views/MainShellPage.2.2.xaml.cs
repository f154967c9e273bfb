/*
 * Page event handlers that forward overlay, load, refresh, item and view-model notifications to
 * layout, icon, menu and key-hook helpers.
 */
using System.ComponentModel;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    private void OnShellOverlayChanged(object? sender, EventArgs e)
    {
        // Closing the overlay triggers no relayout.
        if (!shellOverlay.IsOpen)
            return;

        LayoutOverlayPanel();
    }

    private void OnPageLoaded(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(ApplyIconSources);
    }

    private void OnRefreshRequested(object? sender, EventArgs e)
    {
        HideMenu();
    }

    private void OnItemsChanged(object? sender, EventArgs e)
    {
        HookKeyDown();
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Other property names are ignored; only the one from the string table refreshes the lock
        // icon.
        if (e.PropertyName == global::Resources.StringTable.CK())
            UpdateLockIcon();
    }
}
