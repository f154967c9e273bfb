/*
 * Maps route strings and URIs to page view types by their last path segment, matched
 * case-insensitively against a fixed table. IsKnownRoute only answers whether a route string names
 * a table entry. TryResolveRoute also returns the view type and the parsed query values, using its
 * two private helpers to split an absolute or relative Uri into a last segment and query text.
 * OpenOverlayAsync then opens the resolved type through the overlay service by reflection.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using Resources;
using Views = App.Client.Maui.Views;

namespace App.Bootstrap;

internal static class RouteResolver
{
    /// <summary>
    /// Keys come from StringTable and are compared ignoring case; because this is an indexer
    /// initializer, a repeated key would overwrite the earlier entry rather than throw.
    /// </summary>
    private static readonly Dictionary<string, Type> KnownRoutes = new(StringComparer.OrdinalIgnoreCase)
    {
        [StringTable.vl()] = typeof(Views.SettingsPage),
        [StringTable.vM()] = typeof(Views.ToolsHubPage),
        [StringTable.vm()] = typeof(Views.CalculatorPage),
        [StringTable.vN()] = typeof(Views.WellEditPage),
        [StringTable.vn()] = typeof(Views.RecapPage),
        [StringTable.vO()] = typeof(Views.WellComparisonPage),
        [StringTable.vo()] = typeof(Views.FluidDatabasePage),
        [StringTable.vP()] = typeof(Views.SaltTablePage),
        [StringTable.vp()] = typeof(Views.TubularDatabasePage),
        [StringTable.vQ()] = typeof(Views.TubularPickerPage),
        [StringTable.vq()] = typeof(Views.WellSelectorPage),
        [StringTable.vR()] = typeof(Views.ProductAdditionPage),
        [StringTable.vr()] = typeof(Views.OutputHubPage),
        [StringTable.UI()] = typeof(Views.UnitConverterPage),
        [StringTable.vS()] = typeof(Views.MudAiHubPage),
        [StringTable.vs()] = typeof(Views.HandoverNotesPage),
        [StringTable.vT()] = typeof(Views.DashboardPage),
        [StringTable.vt()] = typeof(Views.HelpGuidePage),
        [StringTable.vU()] = typeof(Views.PrintPreviewPage),
        [StringTable.vu()] = typeof(Views.Trajectory3DPage),
        [StringTable.vV()] = typeof(Views.ImportTextPage),
        [StringTable.vv()] = typeof(Views.OptionPickerPage),
        [StringTable.vW()] = typeof(Views.ImportConflictPage),
    };

    public static bool IsKnownRoute(string? route)
    {
        if (string.IsNullOrWhiteSpace(route))
            return false;

        // Everything after the first '?' is dropped and outer slashes are trimmed, so "/a/b/c?x=1"
        // becomes "a/b/c" and the segment looked up is "c".
        string path = route.Split('?', 2, System.StringSplitOptions.None)[0].Trim('/');
        string[] segments = path.Split('/', System.StringSplitOptions.RemoveEmptyEntries);
        if (segments.Length == 0)
            return false;

        string last = segments[^1];
        return KnownRoutes.ContainsKey(last);
    }

    public static bool TryResolveRoute(Uri route, out Type viewType, out Dictionary<string, object?> query)
    {
        // Both out values are set before any return, so a failed resolution still hands back
        // ContentPage and an empty dictionary.
        viewType = typeof(Microsoft.Maui.Controls.ContentPage);
        query = new Dictionary<string, object?>();

        string? last = page_route_TakeLastSegment(route);
        if (string.IsNullOrEmpty(last))
            return false;

        if (!KnownRoutes.TryGetValue(last, out Type? type) || type is null)
            return false;

        viewType = type;

        string? queryString = GetQueryString(route);
        if (!string.IsNullOrEmpty(queryString))
        {
            foreach (var pair in queryString.Split('&', System.StringSplitOptions.RemoveEmptyEntries))
            {
                // The pair is split only at the first '=', so "k=a=b" gives key "k" and value
                // "a=b"; only the value is unescaped, and a repeated key keeps its last value.
                var kv = pair.Split('=', 2, System.StringSplitOptions.None);
                if (kv.Length == 0 || string.IsNullOrEmpty(kv[0]))
                    continue;
                string value = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : StringTable.fk();
                query[kv[0]] = value;
            }
        }

        return true;
    }

    private static string? page_route_TakeLastSegment(Uri route)
    {
        // An absolute Uri's AbsolutePath already excludes the query, while a relative Uri only has
        // its OriginalString, so there the query is cut off by hand.
        if (route.IsAbsoluteUri)
        {
            string[] segments = route.AbsolutePath.Trim('/').Split('/', System.StringSplitOptions.RemoveEmptyEntries);
            return segments.Length == 0 ? StringTable.fk() : segments[^1];
        }

        string raw = route.OriginalString.Split('?', 2, System.StringSplitOptions.None)[0].Trim('/');
        string[] parts = raw.Split('/', System.StringSplitOptions.RemoveEmptyEntries);
        return parts.Length == 0 ? StringTable.fk() : parts[^1];
    }

    private static string? GetQueryString(Uri route)
    {
        if (route.IsAbsoluteUri)
            return route.Query.TrimStart('?');

        string[] parts = route.OriginalString.Split('?', 2, System.StringSplitOptions.None);
        return parts.Length > 1 ? parts[1] : StringTable.fk();
    }

    public static Task OpenOverlayAsync(IShellOverlayService overlay, Type viewType, System.Collections.Generic.IDictionary<string, object?>? query)
    {
        // The name from StringTable.vL() must resolve to a single method on IShellOverlayService
        // that takes one argument, the query, and returns a Task.
        var method = typeof(IShellOverlayService).GetMethod(StringTable.vL())!.MakeGenericMethod(viewType);
        return (Task)method.Invoke(overlay, new object?[] { query })!;
    }
}
