/*
 * Maps case-insensitive route names to overlay page types and turns a navigation URI into a page
 * type plus query values. IsOverlayRoute and TryResolve both match only the last path segment, so
 * a path like main/settings resolves to settings. PushAsync takes the resolved type and query and
 * opens the page through the overlay service's generic push method.
 */
using App.Client.Maui.Views;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Services;

/// <summary>
/// Maps route names to overlay page types. Adding a new page requires only one entry here.
/// </summary>
internal static class ShellOverlayRouteRegistry
{
    /// <summary>
    /// Keys compare with OrdinalIgnoreCase, so "Settings" and "settings" find the same entry.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, Type> Routes =
        new(System.StringComparer.OrdinalIgnoreCase)
        {
            ["settings"]        = typeof(SettingsPage),
            ["tools"]           = typeof(ToolsHubPage),
            ["calculator"]      = typeof(CalculatorPage),
            ["well-edit"]       = typeof(WellEditPage),
            ["recap"]           = typeof(RecapPage),
            ["well-comparison"] = typeof(WellComparisonPage),
            ["fluid-database"]  = typeof(FluidDatabasePage),
            ["salt-table"]      = typeof(SaltTablePage),
            ["tubular-database"]= typeof(TubularDatabasePage),
            ["tubular-picker"]  = typeof(TubularPickerPage),
            ["well-selector"]   = typeof(WellSelectorPage),
            ["product-addition"]= typeof(ProductAdditionPage),
            ["output-hub"]      = typeof(OutputHubPage),
            ["unit-converter"]  = typeof(UnitConverterPage),
            ["mud-ai"]          = typeof(MudAiHubPage),
            ["handover-notes"]  = typeof(HandoverNotesPage),
            ["dashboard"]       = typeof(DashboardPage),
            ["help-guide"]      = typeof(HelpGuidePage),
            ["print-preview"]   = typeof(PrintPreviewPage),
            ["trajectory3d"]    = typeof(Trajectory3DPage),
            ["import-text"]     = typeof(ImportTextPage),
            ["option-picker"]   = typeof(OptionPickerPage),
            ["import-conflict"] = typeof(ImportConflictPage),
        };

    /// <summary>
    /// Example: "//main/calculator/?x=1" loses its query, giving "//main/calculator/". Trimming
    /// leaves "main/calculator", and the last segment, calculator, is the key checked.
    /// </summary>
    public static bool IsOverlayRoute(string location)
    {
        if (string.IsNullOrWhiteSpace(location))
            return false;

        // Extract just the last segment (strip query string, trailing slashes)
        var segments = location
            .Split('?')[0]
            .Trim('/')
            .Split('/', System.StringSplitOptions.RemoveEmptyEntries);

        if (segments.Length == 0)
            return false;

        return Routes.ContainsKey(segments[^1]);
    }

    /// <summary>
    /// Resolves the given URI to a page type and parsed query parameters.
    /// Returns false if the route is not registered.
    /// </summary>
    public static bool TryResolve(System.Uri target, out Type pageType, out System.Collections.Generic.Dictionary<string, object> query)
    {
        // The out values are set before any early return, so callers on the false path still get
        // ContentPage and an empty, non-null dictionary.
        pageType = typeof(ContentPage);
        query = new System.Collections.Generic.Dictionary<string, object>();

        var routeName = GetRouteSegment(target);
        if (string.IsNullOrEmpty(routeName))
            return false;

        if (!Routes.TryGetValue(routeName, out var resolved) || resolved is null)
            return false;

        pageType = resolved;

        // Parse query parameters into the result dictionary
        var rawQuery = GetQueryString(target);
        if (!string.IsNullOrEmpty(rawQuery))
        {
            foreach (var pair in rawQuery.Split('&', System.StringSplitOptions.RemoveEmptyEntries))
            {
                // A split limit of 2 keeps later '=' signs inside the value; "a=b=c" gives key a
                // and value b=c. Only values are unescaped, and keys stay as written. A bare key
                // like "flag" maps to an empty string, and a repeated key keeps its last value.
                var kv = pair.Split('=', 2);
                if (kv.Length == 0 || string.IsNullOrEmpty(kv[0]))
                    continue;

                var key   = kv[0];
                var value = kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "";
                query[key] = value;
            }
        }

        return true;
    }

    private static string GetRouteSegment(System.Uri target)
    {
        // Absolute URIs use AbsolutePath, which already excludes the query. Relative URIs are
        // split by hand because a relative Uri throws on AbsolutePath.
        if (target.IsAbsoluteUri)
        {
            var segments = target.AbsolutePath.Trim('/').Split('/', System.StringSplitOptions.RemoveEmptyEntries);
            return segments.Length > 0 ? segments[^1] : "";
        }

        // Relative URI: "settings" or "calculator?well=B-04H"
        var withoutQuery = target.OriginalString.Split('?')[0].Trim('/');
        var parts = withoutQuery.Split('/', System.StringSplitOptions.RemoveEmptyEntries);
        return parts.Length > 0 ? parts[^1] : "";
    }

    private static string GetQueryString(System.Uri target)
    {
        if (target.IsAbsoluteUri)
            return target.Query.TrimStart('?');

        // Only the first '?' separates path from query; any later '?' stays in the query string.
        var parts = target.OriginalString.Split('?', 2);
        return parts.Length > 1 ? parts[1] : "";
    }

    /// <summary>
    /// Pushes the overlay page with typed query parameters applied.
    /// </summary>
    public static Task PushAsync(IShellOverlayService overlay, Type pageType, System.Collections.Generic.IDictionary<string, object> query)
    {
        // Use reflection to call the generic PushAsync<TPage> at runtime
        var method = typeof(IShellOverlayService)
            .GetMethod(nameof(IShellOverlayService.PushAsync))!
            .MakeGenericMethod(pageType);

        // The query dictionary is passed as the single argument of the constructed
        // PushAsync<TPage>, and the returned object is cast to Task.
        return (Task)method.Invoke(overlay, new object[] { query })!;
    }
}
