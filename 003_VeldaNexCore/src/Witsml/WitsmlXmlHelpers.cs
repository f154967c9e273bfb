/*
 * Reads and writes WITSML XML by local element name, ignoring namespace and letter case, so
 * lookups match with any or no namespace. DetectKinds flags which object types a document holds,
 * the lookup helpers find children or descendants, the Parse helpers turn text into nullable
 * values, and Measure builds namespaced elements carrying a unit attribute.
 */
using System.Globalization;
using System.Xml.Linq;

namespace VeldaNex.Core.Witsml;

/// <summary>Shared XML helpers for WITSML documents (namespace-agnostic element names).</summary>
public static class WitsmlXmlHelpers
{
	// Element names written by WitsmlExportService and read back by WitsmlImportService.
	public const string XmlVersion = "1.0", XmlEncoding = "utf-8";
	public const string FluidsReportRoot = "fluidsReport", NameWell = "wellName", NameBha = "rigName", DTim = "dTim", GeolSource = "reportNo";
	public const string Fluids = "mudCheck", FluidType = "type", Gels10s = "gel10s", Gels10m = "gel10m", Ph = "ph", Comments = "remark";
	public const string WellBores = "wbGeometry", WbGeom = "wbGeometrySection", SName = "type", Desc = "description";
	public const string WellLogs = "mudLog", MarkerElem = "lithology", SimpleName = "code", MarkerDescription = "remark";
	public const string TubularElem = "tubular", TubularComp = "tubularComponent";

	public static readonly XNamespace Ns = XNamespace.Get("http://www.witsml.org/schemas/1series");

	/// <summary>
	/// A kind's flag is set if its element name is the root or any descendant, so a file holding a
	/// fluids report and a trajectory yields both flags; a rootless document yields None.
	/// </summary>
	public static WitsmlDocumentKind DetectKinds(XDocument doc)
	{
		var root = doc.Root;
		if (root == null)
			return WitsmlDocumentKind.None;

		var kinds = WitsmlDocumentKind.None;
		foreach (var (localName, flag) in new[]
		{
			("fluidsReport", WitsmlDocumentKind.FluidsReport),
			("trajectory", WitsmlDocumentKind.Trajectory),
			("wbGeometry", WitsmlDocumentKind.WbGeometry),
			("mudLog", WitsmlDocumentKind.MudLog),
			("tubular", WitsmlDocumentKind.Tubular),
		})
		{
			if (ContainsLocalName(root, localName))
				kinds |= flag;
		}

		return kinds;
	}

	/// <summary>
	/// Text whose first non-space character is '&lt;' is parsed as XML, anything else is treated as
	/// a file path; bad XML, a missing file or any load error yields None.
	/// </summary>
	public static WitsmlDocumentKind DetectKinds(string pathOrXml)
	{
		if (pathOrXml.TrimStart().StartsWith("<", StringComparison.Ordinal))
		{
			try
			{
				return DetectKinds(XDocument.Parse(pathOrXml));
			}
			catch
			{
				return WitsmlDocumentKind.None;
			}
		}

		if (!File.Exists(pathOrXml))
			return WitsmlDocumentKind.None;

		try
		{
			using var stream = File.OpenRead(pathOrXml);
			return DetectKinds(XDocument.Load(stream));
		}
		catch
		{
			return WitsmlDocumentKind.None;
		}
	}

	public static bool ContainsLocalName(XElement root, string localName)
	{
		if (root.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase))
			return true;
		return root.Descendants().Any(
			e => e.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase));
	}

	public static IEnumerable<XElement> ElementsNamed(XElement parent, string localName) =>
		parent.Elements().Where(
			e => e.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase));

	public static XElement? FirstElementNamed(XElement parent, string localName) =>
		parent.Elements().FirstOrDefault(
			e => e.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// Unlike the two helpers above, which search direct children only, this checks the element
	/// itself and then its whole subtree in document order.
	/// </summary>
	public static XElement? FirstDescendantNamed(XElement root, string localName)
	{
		if (root.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase))
			return root;
		return root.Descendants().FirstOrDefault(
			e => e.Name.LocalName.Equals(localName, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Value joins all text inside the child and is trimmed; a missing child or whitespace-only
	/// text gives null.
	/// </summary>
	public static string? TextValue(XElement? parent, string localName)
	{
		if (parent == null)
			return null;
		var child = FirstElementNamed(parent, localName);
		return string.IsNullOrWhiteSpace(child?.Value) ? null : child.Value.Trim();
	}

	public static decimal? MeasureValue(XElement? parent, string localName)
	{
		if (parent == null)
			return null;
		var child = FirstElementNamed(parent, localName);
		if (child == null || string.IsNullOrWhiteSpace(child.Value))
			return null;
		return ParseDecimal(child.Value);
	}

	/// <summary>
	/// NumberStyles.Float allows no thousands separator, so "1,5" fails the invariant parse and,
	/// under a culture with a comma decimal, becomes 1.5.
	/// </summary>
	public static decimal? ParseDecimal(string? text)
	{
		if (string.IsNullOrWhiteSpace(text))
			return null;
		if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var invariant))
			return invariant;
		if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out var trend))
			return trend;
		return null;
	}

	/// <summary>
	/// Invariant integers only, so null, blank or "12.0" return null.
	/// </summary>
	public static int? ParseInt(string? text)
	{
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v))
			return v;
		return null;
	}

	/// <summary>
	/// The time of day is dropped, and the first attempt keeps the string's own kind, such as UTC,
	/// without converting.
	/// </summary>
	public static DateOnly? ParseDate(string? text)
	{
		if (string.IsNullOrWhiteSpace(text))
			return null;
		if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dt))
			return DateOnly.FromDateTime(dt);
		if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
			return DateOnly.FromDateTime(dt);
		return null;
	}

	/// <summary>
	/// A null value still writes the element and its uom attribute, with empty text.
	/// </summary>
	public static XElement Measure(string localName, decimal? value, string uom) =>
		new(
			Ns + localName,
			new XAttribute("uom", uom),
			value.HasValue
				? NumberDisplay.Format(value, 10)
				: "");
}
