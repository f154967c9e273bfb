using App.Bootstrap;
using App.Core.Auth;
using App.Core.Sync;
using App.Infrastructure.Diagnostics;
using Resources;

namespace App.Client.Maui.Services;

/// <summary>
/// Checks the subscription on a timer, on start and on resume. When the stored
/// session no longer has an active subscription, the user is signed out and sent
/// to activation.
/// </summary>
public sealed class SubscriptionExpiryMonitor
{
    private readonly ISubscriptionAuthService _auth;
    private readonly IConnectivityMonitor _connectivity;
    /// <summary>
    /// Created once by the first Start call; later calls reuse it. First tick after one minute,
    /// then every five minutes.
    /// </summary>
    private System.Threading.Timer? _timer;
    private bool _busy;

    public SubscriptionExpiryMonitor(
        ISubscriptionAuthService auth,
        IConnectivityMonitor connectivity)
    {
        _auth = auth;
        _connectivity = connectivity;
    }

    public void Start()
    {
        _timer ??= new System.Threading.Timer(_ => _ = TickAsync(), null,
            TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(5));
        // Kick immediately so an externally-granted subscription is picked up on open.
        _ = TickAsync();
    }

    public void OnResume() => _ = TickAsync();

    /// <summary>Refreshes the entitlement (when online) and signs out a lapsed session.</summary>
    private async Task TickAsync()
    {
        // Timer, start and resume can all fire together; this flag makes overlapping calls return
        // at once instead of queueing a second check.
        if (_busy) return;
        _busy = true;
        try
        {
            // With no stored session there is nothing to sign out, so an activation-screen user is
            // left alone.
            if (_auth.GetStoredSession() == null) return;

            if (_connectivity.IsOnline)
                await _auth.RefreshSubscriptionIfOnlineAsync();

            if (await _auth.HasActiveSubscriptionAsync())
                return;

            // Reached only when the subscription is not active after the optional refresh, so an
            // offline device is judged on its stored entitlement.
            await _auth.LogoutAsync();
            await MainThread.InvokeOnMainThreadAsync(() =>
                ShellDialogs.NavigateTo(AppShellRoutes.Activation, true));
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn(LogCategory.Sync, "Subscription check failed: " + ex.Message);
            // A failed check still alerts and routes to activation; a navigation failure here is
            // only logged so the catch block cannot throw.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await ShellDialogs.ShowAlert(
                    StringTable.LookupString7033(),
                    StringTable.LookupString7034(),
                    StringTable.uu());
                try
                {
                    await ShellDialogs.NavigateTo(AppShellRoutes.Activation, true);
                }
                catch (Exception navigationError)
                {
                    AppDiagnostics.Error(LogCategory.Sync, StringTable.LookupString7035() + navigationError.Message);
                }
            });
        }
        finally
        {
            // Cleared on every exit path, including early returns, so a failure never blocks later
            // ticks.
            _busy = false;
        }
    }
}
