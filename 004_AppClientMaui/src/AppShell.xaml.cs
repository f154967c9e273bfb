/*
 * Once loaded, the shell sends the user to the main or activation route depending on whether app
 * access is granted. It also catches navigation to registered overlay routes, cancels it, and
 * pushes the resolved page through the overlay service instead.
 */
using App.Core.Licensing;
using App.Client.Maui.Services;
using Microsoft.Extensions.DependencyInjection;

namespace App.Client.Maui;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
        Navigating += OnShellNavigating;
        Loaded += OnShellLoaded;
    }

    private void OnShellNavigating(object? sender, ShellNavigatingEventArgs e)
    {
        // A missing target becomes an empty string, which is ignored.
        var target = e.Target?.Location?.OriginalString ?? "";
        if (string.IsNullOrEmpty(target))
            return;

        // Overlay routes are pushed over the main shell without replacing the
        // nav stack.
        if (target.StartsWith("//main", StringComparison.OrdinalIgnoreCase) ||
            target.StartsWith("//activation", StringComparison.OrdinalIgnoreCase))
            return;

        if (!ShellOverlayRouteRegistry.IsOverlayRoute(target))
            return;
        if (!Uri.TryCreate(target, UriKind.RelativeOrAbsolute, out var uri))
            return;
        if (!ShellOverlayRouteRegistry.TryResolve(uri, out var pageType, out var query))
            return;

        // Cancelling stops the shell from navigating itself, so only the overlay service shows the
        // page; the push is not awaited.
        e.Cancel();
        _ = PushOverlayAsync(pageType, query);
    }

    private async Task PushOverlayAsync(Type pageType, Dictionary<string, object> query)
    {
        var overlays = Handler?.MauiContext?.Services.GetService<IShellOverlayService>();
        if (overlays is null)
            return;

        // An empty query is passed on as null.
        IDictionary<string, object>? q = query.Count > 0 ? query : null;
        await ShellOverlayRouteRegistry.PushAsync(overlays, pageType, q);
    }

    private async void OnShellLoaded(object? sender, EventArgs e)
    {
        // Unsubscribing first means the access check runs only on the first Loaded.
        Loaded -= OnShellLoaded;
        try
        {
            // Falls back to the application's services when the handler has no context yet.
            var access = (Handler?.MauiContext?.Services ?? IPlatformApplication.Current?.Services)?.GetService<IAppAccessService>();
            if (access is null)
                return;

            var ok = await access.CanUseAppAsync();
            await GoToAsync(ok ? "//main" : "//activation");
        }
        catch (Exception)
        {
            // Any failure in the access check lands on the activation route.
            await GoToAsync("//activation");
        }
    }
}
