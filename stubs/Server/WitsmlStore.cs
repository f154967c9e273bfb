// Stand-in for the vendor's WITSML server (not the vendor's code): a small WITSML 1.4.1 store over SOAP 1.1 (rpc style,
// message namespace http://www.witsml.org/message/120), held in memory. It answers
//   WMLS_GetVersion                                         -> Result "1.4.1.1"
//   WMLS_AddToStore(WMLtypeIn, XMLin, OptionsIn, CapabilitiesIn)     -> Result (1 or negative), SuppMsgOut
//   WMLS_GetFromStore(WMLtypeIn, QueryIn, OptionsIn, CapabilitiesIn) -> Result, XMLout, SuppMsgOut
// XMLin/QueryIn are the escaped XML text of a container (e.g. <fluidsReports>) holding data objects; a stored object matches
// a query object of the same element name (case ignored) when every non-empty attribute and leaf value of the query is equal
// in it. XMLout is the WITSML plural container of WMLtypeIn (e.g. <fluidsReports>, whatever the query's root is called) holding
// whole copies of the matching objects. Credentials are not checked.
using System.Xml.Linq;

namespace Server;

sealed class WitsmlStore
{
    static readonly XNamespace MessageNs = "http://www.witsml.org/message/120";
    static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
    readonly List<XElement> _objects = [];

    /// <summary>Answers one SOAP request: the HTTP status and the response envelope.</summary>
    public (int Status, string Xml) Handle(string requestXml)
    {
        XNamespace soap;
        XElement call;
        try
        {
            var envelope = XDocument.Parse(requestXml).Root!;
            soap = envelope.Name.Namespace;
            call = envelope.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
        }
        catch (Exception ex)
        {
            return Fault(Soap11, "Malformed SOAP request: " + ex.Message);
        }

        string Arg(string name) => call.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";
        var ns = call.Name.Namespace == XNamespace.None ? MessageNs : call.Name.Namespace;
        lock (_objects)
        {
            switch (call.Name.LocalName)
            {
                case "WMLS_GetVersion":
                    return Reply(soap, ns, "WMLS_GetVersionResponse", ("Result", "1.4.1.1"));
                case "WMLS_AddToStore":
                {
                    var (result, message) = Add(Arg("WMLtypeIn"), Arg("XMLin"));
                    return Reply(soap, ns, "WMLS_AddToStoreResponse", ("Result", result.ToString()), ("SuppMsgOut", message));
                }
                case "WMLS_GetFromStore":
                {
                    var (result, xml, message) = Get(Arg("WMLtypeIn"), Arg("QueryIn"));
                    return Reply(soap, ns, "WMLS_GetFromStoreResponse", ("Result", result.ToString()), ("XMLout", xml), ("SuppMsgOut", message));
                }
                default:
                    return Fault(soap, $"{call.Name.LocalName} is not supported by this store.");
            }
        }
    }

    (short, string) Add(string type, string xmlIn)
    {
        if (string.IsNullOrWhiteSpace(type)) return (-407, "WMLtypeIn must not be empty.");
        if (string.IsNullOrWhiteSpace(xmlIn)) return (-408, "XMLin must not be empty.");
        if (!TryParse(xmlIn, out var root, out var error)) return (-409, error);
        var added = root.Elements().ToList();
        if (added.Count == 0) return (-409, "XMLin holds no data object.");
        foreach (var o in added)
        {
            if (string.IsNullOrWhiteSpace((string?)o.Attribute("uid"))) return (-406, $"A {o.Name.LocalName} has no uid.");
            if (_objects.Any(s => SameName(s, o) && Same(s, o, "uid") && Same(s, o, "uidWellbore") && Same(s, o, "uidWell")))
                return (-405, $"A {o.Name.LocalName} with uid {(string?)o.Attribute("uid")} already exists.");
        }
        _objects.AddRange(added.Select(o => new XElement(o)));
        return (1, "");
    }

    (short, string, string) Get(string type, string queryIn)
    {
        if (string.IsNullOrWhiteSpace(type)) return (-407, "", "WMLtypeIn must not be empty.");
        if (string.IsNullOrWhiteSpace(queryIn)) return (-408, "", "QueryIn must not be empty.");
        if (!TryParse(queryIn, out var root, out var error)) return (-409, "", error);
        var result = new XElement(root.Name.Namespace + (type + "s"), root.Attributes());
        foreach (var query in root.Elements())
            result.Add(_objects.Where(o => Matches(o, query)).Select(o => new XElement(o)));
        return (1, result.ToString(SaveOptions.DisableFormatting), "");
    }

    /// <summary>Same element name (case ignored), equal non-empty attributes, and each non-empty child criterion met.</summary>
    static bool Matches(XElement stored, XElement query) =>
        SameName(stored, query)
        && query.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Value.Trim() != "")
            .All(a => ((string?)stored.Attribute(a.Name))?.Trim() == a.Value.Trim())
        && (query.HasElements
            ? query.Elements().Where(IsCriterion).All(c => stored.Elements().Any(s => Matches(s, c)))
            : query.Value.Trim() == "" || stored.Value.Trim() == query.Value.Trim());

    /// <summary>An element with no value anywhere only asks for data to be returned; it selects nothing.</summary>
    static bool IsCriterion(XElement e) => e.DescendantsAndSelf().Any(d =>
        d.Attributes().Any(a => !a.IsNamespaceDeclaration && a.Value.Trim() != "") || (!d.HasElements && d.Value.Trim() != ""));

    static bool SameName(XElement a, XElement b) => a.Name.LocalName.Equals(b.Name.LocalName, StringComparison.OrdinalIgnoreCase);
    static bool Same(XElement a, XElement b, string attribute) => (string?)a.Attribute(attribute) == (string?)b.Attribute(attribute);

    static bool TryParse(string xml, out XElement root, out string error)
    {
        try
        {
            root = XElement.Parse(xml);
            error = "";
            return true;
        }
        catch (Exception ex)
        {
            root = null!;
            error = "Not well-formed XML: " + ex.Message;
            return false;
        }
    }

    static (int, string) Reply(XNamespace soap, XNamespace ns, string name, params (string Name, string Value)[] parts) =>
        (200, Envelope(soap, new XElement(ns + name, new XAttribute(XNamespace.Xmlns + "ns", ns),
            parts.Select(p => new XElement(p.Name, p.Value)))));

    static (int, string) Fault(XNamespace soap, string message) =>
        (500, Envelope(soap, new XElement(soap + "Fault",
            new XElement("faultcode", "soap:Client"),
            new XElement("faultstring", message))));

    static string Envelope(XNamespace soap, XElement body) =>
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement(soap + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body)).ToString(SaveOptions.DisableFormatting);
}
