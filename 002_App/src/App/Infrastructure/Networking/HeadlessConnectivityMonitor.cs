using System.Net.NetworkInformation;
using App.Core.Sync;

namespace App.Infrastructure.Networking;

/// <summary>
/// Connectivity from the operating system's network interfaces, for hosts that register no monitor of
/// their own.
/// </summary>
public sealed class HeadlessConnectivityMonitor : IConnectivityMonitor
{
    public HeadlessConnectivityMonitor() =>
        NetworkChange.NetworkAvailabilityChanged += (_, e) => ConnectivityChanged?.Invoke(this, e.IsAvailable);

    public bool IsOnline => NetworkInterface.GetIsNetworkAvailable();

    public event EventHandler<bool>? ConnectivityChanged;
}
