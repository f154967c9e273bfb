/*
 * Signs out of the subscription service, then sends the current Shell to the activation route.
 * Navigation is marshalled to the main thread because the earlier await uses ConfigureAwait(false)
 * and may resume off it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using App.Client.Maui.Ui;
using App.Core.Auth;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Services;

/// <summary>
/// Logs out of the subscription service and navigates to the activation shell.
/// </summary>
public sealed class AppSignOutService
{
    private readonly ISubscriptionAuthService _subscriptionAuth;

    public AppSignOutService(ISubscriptionAuthService subscriptionAuth)
    {
        _subscriptionAuth = subscriptionAuth;
    }

    public async Task SignOutToActivationAsync(
        bool openRegistrationPortal = false,
        CancellationToken cancellationToken = default)
    {
        await _subscriptionAuth.LogoutAsync(cancellationToken).ConfigureAwait(false);

        // The flag is written before navigating so the activation page can read it on arrival; if
        // no Shell, handler or registered state exists, the flag is skipped but navigation still
        // runs.
        var activationState = Shell.Current?.Handler?.MauiContext?.Services
            ?.GetService<ActivationNavigationState>();
        if (activationState != null)
            activationState.OpenRegistrationPortal = openRegistrationPortal;

        await MainThread.InvokeOnMainThreadAsync(static async () =>
        {
            await ShellUi.GoToAsync("//activation", false);
        }).ConfigureAwait(false);
    }
}
