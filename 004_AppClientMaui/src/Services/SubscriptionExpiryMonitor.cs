/*
 * Checks whether the stored session's subscription is still active. When it has lapsed, it signs
 * the user out and navigates to the activation route on the main thread. A check runs at once on
 * Start and on OnResume. The timer then runs one after one minute and every five minutes after
 * that. Checks skip while another is in progress. If anything throws, the error is logged, an
 * alert is shown, and navigation is tried once more, with that retry's failure only logged.
 */
using App.Client.Maui.Ui;
using App.Core.Auth;
using App.Core.Sync;
using App.Infrastructure.Diagnostics;
using Microsoft.Maui.ApplicationModel;

namespace App.Client.Maui.Services;

/// <summary>
/// Signs out and returns to activation/login when the subscription
/// has elapsed.
/// </summary>
public sealed class SubscriptionExpiryMonitor
{
    private readonly ISubscriptionAuthService _auth;
    private readonly IConnectivityMonitor _connectivity;
    private Timer? _timer;
    /// <summary>
    /// This flag makes a check that starts while another is still awaiting return at once. It is
    /// cleared in the finally block, so even a failed check releases it.
    /// </summary>
    private bool _checking;

    public SubscriptionExpiryMonitor(ISubscriptionAuthService auth, IConnectivityMonitor connectivity)
    {
        _auth = auth;
        _connectivity = connectivity;
    }

    public void Start()
    {
        // ??= keeps repeated Start calls from creating a second timer, but each call still runs an
        // immediate check.
        _timer ??= new Timer(
            _ => _ = CheckAsync(),
            null,
            TimeSpan.FromMinutes(1),
            TimeSpan.FromMinutes(5));

        _ = CheckAsync();
    }

    public void OnResume()
    {
        _ = CheckAsync();
    }

    private async Task CheckAsync()
    {
        if (_checking)
        {
            return;
        }

        _checking = true;
        try
        {
            var session = _auth.GetStoredSession();
            // Without a stored session there is nothing to expire, so no logout or navigation
            // happens.
            if (session is null)
            {
                return;
            }

            if (_connectivity.IsOnline)
            {
                // While offline, the active-subscription check below relies on whatever
                // subscription state is already held.
                await _auth.RefreshSubscriptionIfOnlineAsync();
            }

            if (await _auth.HasActiveSubscriptionAsync())
            {
                return;
            }

            await _auth.LogoutAsync();
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await ShellUi.GoToAsync("//activation", true);
            });
        }
        catch (Exception ex)
        {
            // Only the exception message is logged. The user is then told directly, because the
            // automatic redirect did not complete.
            AppDiagnostics.Warn("SubscriptionExpiry", "Expiry redirect failed: " + ex.Message);
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await ShellUi.AlertAsync(
                    "Subscription expired",
                    "Your subscription has expired, but the app could not return to the sign-in screen. Please restart VeldaNex or sign out from Settings.",
                    "OK");
                try
                {
                    await ShellUi.GoToAsync("//activation", true);
                }
                catch (Exception navEx)
                {
                    AppDiagnostics.Error("SubscriptionExpiry", "Activation redirect retry failed: " + navEx.Message);
                }
            });
        }
        finally
        {
            _checking = false;
        }
    }
}
