/*
 * Signs the user out through the subscription auth service, records whether the activation page
 * should open registration, and navigates the shell to the activation route. The flag is set after
 * logout but before navigation, so it is already in place when the activation route is shown.
 */
using App.Bootstrap;
using App.Core.Auth;

namespace App.Client.Maui.Services;

/// <summary>
/// Đăng xuất tập trung — gọi phiên <see cref="ISubscriptionAuthService"/> và chuyển hướng
/// tới trang kích hoạt.
/// </summary>
public sealed class AppSignOutService
{
    private readonly ISubscriptionAuthService _subscriptionAuth;

    public AppSignOutService(ISubscriptionAuthService subscriptionAuth)
        => _subscriptionAuth = subscriptionAuth;

    public async Task SignOutToActivationAsync(bool openRegistrationPortal = false, CancellationToken cancellationToken = default)
    {
        await _subscriptionAuth.LogoutAsync(cancellationToken);

        // If there is no current shell, handler or registered state, the flag is skipped but
        // navigation still happens.
        if (Shell.Current?.Handler?.MauiContext?.Services.GetService<ActivationNavigationState>() is { } nav)
            nav.OpenRegistrationPortal = openRegistrationPortal;

        // Navigation runs on the main thread because it drives the shell UI.
        await MainThread.InvokeOnMainThreadAsync(async () =>
            await ShellDialogs.NavigateTo("//activation", false));
    }
}
