// Stand-in for the WITSML client library (not served here): a small SOAP 1.1 client of a WITSML 1.4.1 store
// (WMLS_GetVersion, WMLS_GetFromStore, message namespace http://www.witsml.org/message/120) over HttpClient
// with basic authentication. Only the members VeldaNex.Core's WitsmlRemoteClient calls.
using System.Net.Http.Headers;
using System.Security;
using System.Text;
using System.Xml.Linq;
using Witsml.ServiceReference;

namespace Witsml
{
    public sealed record WitsmlCredentials(string Username, string Password);

    public sealed class WitsmlClientOptions
    {
        public string Hostname { get; set; } = "";
        public WitsmlCredentials? Credentials { get; set; }
        /// <summary>Plain http endpoints are refused unless this is set.</summary>
        public bool EnableHttp { get; set; }
    }

    public sealed record QueryResult(bool IsSuccessful, string? Reason = null);

    public sealed class WitsmlClient
    {
        private const string MessageNs = "http://www.witsml.org/message/120";
        private const string ActionBase = "http://www.witsml.org/action/120/Store.";
        private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(60) };
        private readonly WitsmlClientOptions options = new();

        public WitsmlClient(Action<WitsmlClientOptions> configure) => configure(options);

        public async Task<QueryResult> TestConnectionAsync()
        {
            var response = await CallAsync("WMLS_GetVersion", [], CancellationToken.None).ConfigureAwait(false);
            var version = Part(response, "Result");
            return string.IsNullOrWhiteSpace(version)
                ? new QueryResult(false, "The server returned no WITSML version.")
                : new QueryResult(true);
        }

        public async Task<string> GetFromStoreAsync(string queryXml, OptionsIn optionsIn, CancellationToken cancellationToken)
        {
            // The object type is the query root's name; a plural container root ("fluidsReports") names its singular type.
            var root = XDocument.Parse(queryXml).Root!.Name.LocalName;
            var type = root.EndsWith('s') ? root[..^1] : root;
            var response = await CallAsync("WMLS_GetFromStore",
                [("WMLtypeIn", type), ("QueryIn", queryXml), ("OptionsIn", optionsIn.ToString()), ("CapabilitiesIn", "")], cancellationToken).ConfigureAwait(false);
            var result = short.TryParse(Part(response, "Result"), out var code) ? code : (short)0;
            if (result <= 0)
                throw new InvalidOperationException($"WMLS_GetFromStore failed ({result}): {Part(response, "SuppMsgOut")}");
            return Part(response, "XMLout") ?? "";
        }

        private async Task<XElement> CallAsync(string operation, (string Name, string Value)[] parts, CancellationToken cancellationToken)
        {
            var uri = new Uri(options.Hostname);
            if (uri.Scheme == Uri.UriSchemeHttp && !options.EnableHttp)
                throw new InvalidOperationException("Plain http is not enabled for this WITSML server.");
            var body = new StringBuilder($"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><{operation} xmlns=\"{MessageNs}\">");
            foreach (var (name, value) in parts)
                body.Append($"<{name}>{SecurityElement.Escape(value)}</{name}>");
            body.Append($"</{operation}></soap:Body></soap:Envelope>");
            using var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new StringContent(body.ToString(), Encoding.UTF8, "text/xml") };
            request.Headers.Add("SOAPAction", "\"" + ActionBase + operation + "\"");
            if (options.Credentials is { } c)
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(c.Username + ":" + c.Password)));
            using var response = await Http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode && !text.TrimStart().StartsWith('<'))
                throw new InvalidOperationException($"HTTP {(int)response.StatusCode}");
            var envelope = XDocument.Parse(text);
            var fault = envelope.Descendants().FirstOrDefault(e => e.Name.LocalName == "Fault");
            if (fault is not null || !response.IsSuccessStatusCode)
                throw new InvalidOperationException(fault?.Descendants().FirstOrDefault(e => e.Name.LocalName == "faultstring")?.Value ?? $"HTTP {(int)response.StatusCode}");
            return envelope.Descendants().First(e => e.Name.LocalName == operation + "Response");
        }

        private static string? Part(XElement response, string name) =>
            response.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
    }
}

namespace Witsml.ServiceReference
{
    /// <summary>The OptionsIn keyword string of a WITSML query ("returnElements=all;maxReturnNodes=5").</summary>
    public sealed record OptionsIn(string? ReturnElements, int? MaxReturnNodes, bool? RequestLatestValues, bool? RequestObjectSelectionCapability, string? OptionsInString, bool? CascadedDelete)
    {
        public override string ToString() => string.Join(";", new[]
        {
            ReturnElements is null ? null : "returnElements=" + ReturnElements,
            MaxReturnNodes is null ? null : "maxReturnNodes=" + MaxReturnNodes,
            RequestLatestValues is null ? null : "requestLatestValues=" + RequestLatestValues.Value.ToString().ToLowerInvariant(),
            RequestObjectSelectionCapability is null ? null : "requestObjectSelectionCapability=" + (RequestObjectSelectionCapability.Value ? "true" : "none"),
            CascadedDelete is null ? null : "cascadedDelete=" + CascadedDelete.Value.ToString().ToLowerInvariant(),
            OptionsInString
        }.Where(s => !string.IsNullOrEmpty(s)));
    }
}
