using WitsmlClient = Witsml.WitsmlClient;
using WitsmlClientOptions = Witsml.WitsmlClientOptions;
using WitsmlCredentials = Witsml.WitsmlCredentials;
using QueryResult = Witsml.QueryResult;
using System;
using System.Threading;
using System.Threading.Tasks;
using Witsml.ServiceReference;

namespace VeldaNex.Core.Witsml;

/// <summary>
/// A shared WITSML remote-store client. It calls the WITSML Store web service with
/// username-password authentication to pull documents such as a Fluids Report.
/// A fresh client is created per request.
/// </summary>
public static class WitsmlRemoteClient
{
    /// <summary>
    /// Server settings for one connection.
    /// </summary>
    /// <param name="AllowHttp">
    /// Permit a non-TLS server URL (for example <c>http://host/witsml-web/WitsmlStore.svc</c>).
    /// A plain http URL exposes the password.
    /// Off by default.
    /// </param>
    public sealed record ConnectionSettings(string ServerUrl, string Username, string Password, bool AllowHttp = false);

    /// <summary>Outcome of a connection test or store query: success with returned document XML, or failure with the reason.</summary>
    public sealed record RemoteResult(bool Success, string? Xml, string? Error);

    /// <summary>
    /// A new client is built on every call, so settings changes take effect on the next request and
    /// no connection state is shared.
    /// </summary>
    private static WitsmlClient NewClient(ConnectionSettings settings) =>
        new(options =>
        {
            // The URL is trimmed so that pasted leading or trailing whitespace does not break host
            // resolution.
            options.Hostname = settings.ServerUrl.Trim();
            options.Credentials = new WitsmlCredentials(settings.Username, settings.Password);
            // HTTP is enabled only when the caller opts in; by default a plain http URL is left to
            // the client to refuse.
            options.EnableHttp = settings.AllowHttp;
        });

    /// <summary>
    /// Test the connection through <c>WitsmlClient.TestConnectionAsync</c>.
    /// Returns a failure with the reason on any error.
    /// </summary>
    public static async Task<RemoteResult> TestConnectionAsync(ConnectionSettings settings, CancellationToken cancellationToken = default)
    {
        // Every exception becomes a failed result carrying its message, so callers never see a
        // throw from this method.
        try
        {
            // The cancellation token is not passed on here, so cancelling does not stop a
            // connection test already in flight.
            var result = await NewClient(settings).TestConnectionAsync().ConfigureAwait(false);
            // A null reason from the server is replaced with a generic message, so Error is never
            // null on failure.
            return result.IsSuccessful
                ? new RemoteResult(true, null, null)
                : new RemoteResult(false, null, result.Reason ?? "The WITSML server returned an unsuccessful response.");
        }
        catch (Exception ex)
        {
            return new RemoteResult(false, null, ex.Message);
        }
    }

    /// <summary>
    /// Query the store with a WITSML query and return the full document XML.
    /// </summary>
    public static async Task<RemoteResult> GetFromStoreAsync(ConnectionSettings settings, string queryXml, CancellationToken cancellationToken = default)
    {
        // A blank query is rejected before any client is created, so no network call is made.
        if (string.IsNullOrWhiteSpace(queryXml))
            return new RemoteResult(false, null, "No query supplied.");
        try
        {
            // Every option is null, so the request relies on server defaults for return elements
            // and compression.
            var options = new OptionsIn(null, null, null, null, null, null);
            var xml = await NewClient(settings).GetFromStoreAsync(queryXml, options, cancellationToken).ConfigureAwait(false);
            // A whitespace-only reply counts as failure, so a successful result always holds
            // non-blank XML.
            return string.IsNullOrWhiteSpace(xml)
                ? new RemoteResult(false, null, "The WITSML server returned an empty response.")
                : new RemoteResult(true, xml, null);
        }
        catch (Exception ex)
        {
            return new RemoteResult(false, null, ex.Message);
        }
    }

    /// <summary>
    /// Build the WITSML query envelope for a Fluids Report. A blank well name or wellbore
    /// name is sent as an empty element.
    /// </summary>
    public static string BuildFluidsReportQuery(string wellName, string wellboreName) =>
        BuildObjectQuery("fluidsReports", "fluidsReport", wellName, wellboreName);

    /// <summary>Build the WITSML query envelope for Trajectory.</summary>
    public static string BuildTrajectoryQuery(string wellName, string wellboreName) =>
        BuildObjectQuery("trajectorys", "trajectory", wellName, wellboreName);

    /// <summary>Build the WITSML query envelope for WbGeometry.</summary>
    public static string BuildWbGeometryQuery(string wellName, string wellboreName) =>
        BuildObjectQuery("wbGeometrys", "wbGeometry", wellName, wellboreName);

    /// <summary>Build the WITSML query envelope for MudLog.</summary>
    public static string BuildMudLogQuery(string wellName, string wellboreName) =>
        BuildObjectQuery("mudLogs", "mudLog", wellName, wellboreName);

    /// <summary>Build the WITSML query envelope for Tubular.</summary>
    public static string BuildTubularQuery(string wellName, string wellboreName) =>
        BuildObjectQuery("tubulars", "tubular", wellName, wellboreName);

    /// <summary>
    /// The shared query envelope: a typed stub with blank uid attributes and the escaped
    /// well and wellbore names.
    /// </summary>
    private static string BuildObjectQuery(string queryName, string element, string? wellName, string? wellboreName) =>
        $"<{queryName} xmlns=\"{WitsmlXmlHelpers.Ns.NamespaceName}\">" +
        $"<{element} uidWell=\"\" uidWellbore=\"\" uid=\"\">" +
        $"<nameWell>{Escape(wellName)}</nameWell>" +
        $"<nameWellbore>{Escape(wellboreName)}</nameWellbore>" +
        $"</{element}></{queryName}>";

    /// <summary>
    /// Null becomes an empty element, and the markup characters in names are escaped so that a name
    /// like "A&amp;B &lt;1&gt;" cannot break the query XML.
    /// </summary>
    private static string Escape(string? value) =>
        System.Security.SecurityElement.Escape(value ?? string.Empty) ?? string.Empty;
}
