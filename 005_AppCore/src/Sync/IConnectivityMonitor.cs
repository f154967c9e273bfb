/*
 * Exposes whether the app is online and raises an event with a bool when connectivity changes.
 */
namespace App.Core.Sync;

public interface IConnectivityMonitor
{
    bool IsOnline { get; }
    event EventHandler<bool>? ConnectivityChanged;
}
