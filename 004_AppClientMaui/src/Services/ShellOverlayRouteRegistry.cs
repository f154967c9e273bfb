/*
 * Decides whether a shell location should open as an overlay page, by matching the last path
 * segment against a fixed, case-insensitive route table. IsOverlayRoute answers this for a plain
 * string. TryResolve takes a Uri and returns the page type plus the query parameters, with values
 * unescaped. PushAsync then opens that type on an IShellOverlayService. It calls the generic
 * PushAsync<TPage> through reflection, because the type is known only at runtime. The only shared
 * state is the static table, which is never changed after it is built.
 */
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Services;

/// <summary>
/// Maps AppShell overlay routes to pages that open via <see cref="IShellOverlayService" />.
/// </summary>
internal static class ShellOverlayRouteRegistry
{
    /// <summary>
    /// Keys use OrdinalIgnoreCase, so "Settings" and "settings" resolve alike. Every value must
    /// derive from ContentPage, because MakeGenericMethod in PushAsync enforces the TPage
    /// constraint and throws otherwise.
    /// </summary>
    private static readonly Dictionary<string, Type> Routes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["settings"] = typeof(global::App.Client.Maui.Views.SettingsPage),
        ["tools"] = typeof(global::App.Client.Maui.Views.ToolsHubPage),
        ["calculator"] = typeof(global::App.Client.Maui.Views.CalculatorPage),
        ["well-edit"] = typeof(global::App.Client.Maui.Views.WellEditPage),
        ["recap"] = typeof(global::App.Client.Maui.Views.RecapPage),
        ["well-comparison"] = typeof(global::App.Client.Maui.Views.WellComparisonPage),
        ["fluid-database"] = typeof(global::App.Client.Maui.Views.FluidDatabasePage),
        ["salt-table"] = typeof(global::App.Client.Maui.Views.SaltTablePage),
        ["tubular-database"] = typeof(global::App.Client.Maui.Views.TubularDatabasePage),
        ["tubular-picker"] = typeof(global::App.Client.Maui.Views.TubularPickerPage),
        ["well-selector"] = typeof(global::App.Client.Maui.Views.WellSelectorPage),
        ["product-addition"] = typeof(global::App.Client.Maui.Views.ProductAdditionPage),
        ["output-hub"] = typeof(global::App.Client.Maui.Views.OutputHubPage),
        ["unit-converter"] = typeof(global::App.Client.Maui.Views.UnitConverterPage),
        ["mud-ai"] = typeof(global::App.Client.Maui.Views.MudAiHubPage),
        ["handover-notes"] = typeof(global::App.Client.Maui.Views.HandoverNotesPage),
        ["dashboard"] = typeof(global::App.Client.Maui.Views.DashboardPage),
        ["help-guide"] = typeof(global::App.Client.Maui.Views.HelpGuidePage),
        ["print-preview"] = typeof(global::App.Client.Maui.Views.PrintPreviewPage),
        ["trajectory3d"] = typeof(global::App.Client.Maui.Views.Trajectory3DPage),
        ["import-text"] = typeof(global::App.Client.Maui.Views.ImportTextPage),
        ["option-picker"] = typeof(global::App.Client.Maui.Views.OptionPickerPage),
        ["import-conflict"] = typeof(global::App.Client.Maui.Views.ImportConflictPage),
    };

    public static bool IsOverlayRoute(string location)
    {
        if (string.IsNullOrWhiteSpace(location))
        {
            return false;
        }

        // The query is cut off before the path is split, so a slash inside a parameter value never
        // becomes a segment. For example, "//main/settings?tab=a/b" gives "//main/settings", which
        // trims to "main/settings" and splits into ["main", "settings"].
        var pathOnly = location.Split('?', 2, StringSplitOptions.None)[0];
        var segments = pathOnly.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);
        // Inputs such as "/" or "?x=1" leave no segments and are not overlay routes.
        if (segments.Length == 0)
        {
            return false;
        }

        // Only the final segment counts, so "main/settings" matches but "settings/extra" does not.
        return Routes.ContainsKey(segments[^1]);
    }

    /// <summary>
    /// Both out values are filled even on failure: a ContentPage type and an empty dictionary.
    /// Callers must check the return value instead of testing them for null.
    /// </summary>
    public static bool TryResolve(Uri target, out Type pageType, out Dictionary<string, object> query)
    {
        pageType = typeof(ContentPage);
        query = new Dictionary<string, object>();

        var routeSegment = GetRouteSegment(target);
        if (string.IsNullOrEmpty(routeSegment) || !Routes.TryGetValue(routeSegment, out var mappedType) || mappedType == null)
        {
            return false;
        }

        pageType = mappedType;

        // Pairs are split on '&' and then on the first '='. Only values are unescaped, keys are
        // not, and a repeated key keeps its last value. For example, "id=7&name=a%20b&flag&=x"
        // yields id="7", name="a b" and flag="". The "=x" pair has an empty key and is skipped.
        var queryString = GetQueryString(target);
        if (!string.IsNullOrEmpty(queryString))
        {
            foreach (var pair in queryString.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split('=', 2, StringSplitOptions.None);
                if (parts.Length == 0 || string.IsNullOrEmpty(parts[0]))
                {
                    continue;
                }

                var value = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
                query[parts[0]] = value;
            }
        }

        return true;
    }

    /// <summary>
    /// AbsolutePath is only available on absolute URIs and already excludes the query. A relative
    /// Uri therefore falls back to its OriginalString, with everything after the first '?' removed.
    /// </summary>
    private static string GetRouteSegment(Uri target)
    {
        if (target.IsAbsoluteUri)
        {
            var segments = target.AbsolutePath.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);
            return segments.Length == 0 ? "" : segments[^1];
        }

        var pathOnly = target.OriginalString.Split('?', 2, StringSplitOptions.None)[0];
        var parts = pathOnly.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);
        return parts.Length == 0 ? "" : parts[^1];
    }

    /// <summary>
    /// Uri.Query keeps its leading '?', which is trimmed here. For a relative Uri, the query is
    /// everything after the first '?' in the original text.
    /// </summary>
    private static string GetQueryString(Uri target)
    {
        if (target.IsAbsoluteUri)
        {
            return target.Query.TrimStart('?');
        }

        var parts = target.OriginalString.Split('?', 2, StringSplitOptions.None);
        return parts.Length > 1 ? parts[1] : "";
    }

    /// <summary>
    /// MethodInfo.Invoke wraps any exception thrown synchronously in a TargetInvocationException.
    /// Failures inside the awaited work surface through the returned Task instead.
    /// </summary>
    public static Task PushAsync(IShellOverlayService overlay, Type pageType, IDictionary<string, object> query)
    {
        var method = typeof(IShellOverlayService)
            .GetMethod(nameof(IShellOverlayService.PushAsync))!
            .MakeGenericMethod(pageType);
        return (Task)method.Invoke(overlay, new object[] { query })!;
    }
}
