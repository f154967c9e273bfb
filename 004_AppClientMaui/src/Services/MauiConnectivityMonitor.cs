/*
 * Turns platform connectivity changes into one online flag, subscribing to the static MAUI event
 * on construction and detaching in Dispose.
 */
using App.Core.Sync;
using Microsoft.Maui.Networking;

namespace App.Client.Maui.Services;

public sealed class MauiConnectivityMonitor : IConnectivityMonitor, IDisposable
{
    public event EventHandler<bool>? ConnectivityChanged;

    public MauiConnectivityMonitor()
    {
        Connectivity.ConnectivityChanged += OnConnectivityChanged;
    }

    /// <summary>
    /// Both full and constrained internet access count as online; any other access level reads as
    /// offline.
    /// </summary>
    public bool IsOnline => Connectivity.NetworkAccess is NetworkAccess.Internet or NetworkAccess.ConstrainedInternet;

    private void OnConnectivityChanged(object? sender, ConnectivityChangedEventArgs e)
        => ConnectivityChanged?.Invoke(this, IsOnline);

    public void Dispose()
    {
        Connectivity.ConnectivityChanged -= OnConnectivityChanged;
    }
}
