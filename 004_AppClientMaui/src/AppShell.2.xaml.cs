/*
 * Cancels navigations to known routes outside the shell's own Main and Activation routes and opens
 * the resolved page through an overlay service instead. On first load, an access check sends the
 * shell to Main or Activation, with Activation as the fallback when the check throws.
 */
using App.Bootstrap;
using App.Core.Licensing;
using App.Client.Maui.Runtime;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace App.Client.Maui;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
        Navigating += OnNavigating;
        Loaded += OnLoadedAsync;
    }

    private void OnNavigating(object? sender, ShellNavigatingEventArgs e)
    {
        var raw = e.Target?.Location?.OriginalString ?? string.Empty;
        if (string.IsNullOrEmpty(raw))
        {
            return;
        }

        // In-shell navigations to the shell's own routes settle normally.
        if (raw.StartsWith(AppRoutes.Main, StringComparison.OrdinalIgnoreCase) ||
            raw.StartsWith(AppRoutes.Activation, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // Unknown routes are left to the shell's normal navigation and are not intercepted.
        if (!RouteResolver.IsKnownRoute(raw))
        {
            return;
        }

        if (!Uri.TryCreate(raw, UriKind.RelativeOrAbsolute, out var parsedUri))
        {
            return;
        }
        if (!RouteResolver.TryResolveRoute(parsedUri, out var pageType, out var parameters))
        {
            return;
        }

        // The shell navigation is cancelled before the overlay opens, so the shell's own page
        // stack stays unchanged; the returned task is discarded.
        e.Cancel();
        _ = NavigateToPageAsync(pageType, parameters);
    }

    private async Task NavigateToPageAsync(Type pageType, Dictionary<string, object> parameters)
    {
        var overlay = Handler?.MauiContext?.Services.GetService<IShellOverlayService>();
        // Without a handler or registered overlay service, the cancelled navigation ends with
        // nothing shown.
        if (overlay is null)
        {
            return;
        }

        // Only a non-empty parameter set is passed on.
        IDictionary<string, object>? args = parameters.Count > 0 ? parameters : null;
        await RouteResolver.OpenOverlayAsync(overlay, pageType, args);
    }

    private async void OnLoadedAsync(object? sender, EventArgs e)
    {
        // Unsubscribing first makes the access check and initial route run only once, even if
        // Loaded fires again.
        Loaded -= OnLoadedAsync;
        try
        {
            var access = Handler?.MauiContext?.Services.GetService<IAppAccessService>();
            if (access is null)
            {
                return;
            }

            var canUseApp = await access.CanUseAppAsync();
            await GoToAsync(canUseApp ? AppRoutes.Main : AppRoutes.Activation, false);
        }
        catch (Exception ex)
        {
            _ = ex;
            // Any exception from the access check or the first navigation lands the user on
            // Activation.
            await GoToAsync(AppRoutes.Activation, false);
        }
    }
}
