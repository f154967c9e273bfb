/*
 * Rewrites an .xlsx package in place so that internal relationship targets are relative and chart
 * parts drop references that their relationships cannot resolve. The first pass edits every .rels
 * part, turning package-absolute targets into paths relative to the owning part's folder through
 * GetSourceDirectory and MakeRelativePath. The second pass reads each chart part's own .rels
 * through ReadRelationshipIds and removes top-level elements whose chart ids are not all listed
 * there. Changed parts are deleted and re-created under the same name inside the one archive
 * opened in Update mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
namespace ReportExport;
internal static class PackageCleaner
{
	private const string PackageRelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

	private const string DrawingMainNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

	private const string OfficeRelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

	public static void FixWorkbookPackage(string path)
	{
		using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Update))
		{
			// This is a snapshot of the entries, because entries are deleted and re-created inside
			// the loop.
			foreach (ZipArchiveEntry relsEntry in zip.Entries.Where((ZipArchiveEntry entry) => entry.FullName.EndsWith(".rels", StringComparison.OrdinalIgnoreCase)).ToList())
			{
				XDocument xml;
				using (Stream stream = relsEntry.Open())
				{
					xml = XDocument.Load(stream);
				}
				bool changed = false;
				string baseDirectory = GetSourceDirectory(relsEntry.FullName);
				// A missing root yields no relationships and leaves the part untouched.
				foreach (XElement relationship in xml.Root?.Elements(XName.Get("Relationship", "http://schemas.openxmlformats.org/package/2006/relationships")) ?? Enumerable.Empty<XElement>())
				{
					// External targets point outside the package, so only internal ones are
					// rewritten.
					if (!string.Equals((string)relationship.Attribute("TargetMode"), "External", StringComparison.OrdinalIgnoreCase))
					{
						XAttribute targetAttribute = relationship.Attribute("Target");
						string target = targetAttribute?.Value;
						// Only targets starting with "/" are package-absolute; relative ones are
						// already resolved against the part's folder and stay as they are.
						if (!string.IsNullOrWhiteSpace(target) && target.StartsWith("/", StringComparison.Ordinal))
						{
							targetAttribute.Value = MakeRelativePath(baseDirectory, target.TrimStart('/'));
							changed = true;
						}
					}
				}
				if (changed)
				{
					string fullName = relsEntry.FullName;
					// The old entry is deleted first so the archive never holds two entries with
					// the same name.
					relsEntry.Delete();
					using Stream output = zip.CreateEntry(fullName, CompressionLevel.Optimal).Open();
					xml.Save(output);
				}
			}
			foreach (ZipArchiveEntry partEntry in zip.Entries.Where((ZipArchiveEntry entry) => entry.FullName.StartsWith("xl/charts/chart", StringComparison.OrdinalIgnoreCase) && entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList())
			{
				// Builds the chart's relationship part name; for example, "xl/charts/chart1.xml"
				// becomes "xl/charts/_rels/chart1.xml.rels".
				string relsPath = partEntry.FullName.Insert(partEntry.FullName.LastIndexOf("/", StringComparison.Ordinal) + 1, "_rels/") + ".rels";
				ZipArchiveEntry relsEntry = zip.GetEntry(relsPath);
				// Without a .rels part the set is empty, so every element that carries a chart id
				// is removed.
				HashSet<string> referencedIds = ((relsEntry == null) ? new HashSet<string>(StringComparer.Ordinal) : ReadRelationshipIds(relsEntry));
				XDocument xDocument;
				using (Stream stream = partEntry.Open())
				{
					xDocument = XDocument.Load(stream);
				}
				bool changed = false;
				List<XElement> elements = xDocument.Root?.Elements().ToList() ?? new List<XElement>();
				foreach (XElement element in elements)
				{
					List<string> ids = element.Descendants(XName.Get("chart", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")).Select((XElement chart) => (string)chart.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships"))).Where((string id) => id != null).ToList();
					// Elements whose ids all resolve are kept, and elements with no ids pass the
					// check below untouched.
					if (ids.Count > 0 && ids.All((string id) => referencedIds.Contains(id)))
					{
						continue;
					}
					// Reached only with at least one unresolved id; for example, ids rId1 and rId2
					// against a .rels listing only rId1 remove the element.
					if (ids.Count != 0)
					{
						element.Remove();
						changed = true;
					}
				}
				if (changed)
				{
					string fullName = partEntry.FullName;
					partEntry.Delete();
					using Stream output = zip.CreateEntry(fullName, CompressionLevel.Optimal).Open();
					xDocument.Save(output);
				}
			}
		}
	}

	private static HashSet<string> ReadRelationshipIds(ZipArchiveEntry entry)
	{
		using Stream stream = entry.Open();
		XElement root = XDocument.Load(stream).Root;
		// Collects ids of internal relationships only and drops blank ids; a missing root gives an
		// empty set.
		return root?.Elements(XName.Get("Relationship", "http://schemas.openxmlformats.org/package/2006/relationships")).Where((XElement relationship) => !(((string)relationship.Attribute("TargetMode"))?.EndsWith("External", StringComparison.Ordinal) ?? false)).Select((XElement relationship) => (string)relationship.Attribute("Id")).Where((string value) => !string.IsNullOrWhiteSpace(value))
			.ToHashSet(StringComparer.Ordinal) ?? new HashSet<string>(StringComparer.Ordinal);
	}

	/// <summary>
	/// Returns the path before "/_rels/", the directory of the part that owns the .rels file, or ""
	/// for the package root's "_rels/.rels"; throws InvalidDataException when that segment is absent.
	/// </summary>
	private static string GetSourceDirectory(string partName)
	{
		// The package-level "_rels/.rels" belongs to the package root.
		if (partName.Equals("[Content_Types].xml", StringComparison.Ordinal) || partName.StartsWith("_rels/", StringComparison.Ordinal))
		{
			return "";
		}
		int index = partName.LastIndexOf("/_rels/", StringComparison.Ordinal);
		if (index < 0)
		{
			throw new InvalidDataException("OpenXML Distribution x: " + partName);
		}
		return partName.Substring(0, index);
	}

	private static string MakeRelativePath(string fromDirectory, string targetPath)
	{
		// Splitting drops empty segments, so leading, trailing and doubled slashes do not affect
		// the result.
		string[] fromParts = fromDirectory.Split('/', StringSplitOptions.RemoveEmptyEntries);
		string[] targetParts = targetPath.Split('/', StringSplitOptions.RemoveEmptyEntries);
		int common = 0;
		while (common < fromParts.Length && common < targetParts.Length && string.Equals(fromParts[common], targetParts[common], StringComparison.Ordinal))
		{
			common++;
		}
		// Climbs out of each unshared folder and appends the rest of the target. From
		// "xl/worksheets" to "xl/drawings/drawing1.xml" the shared part is "xl", giving
		// "../drawings/drawing1.xml"; from "" the target is returned unchanged.
		return string.Join('/', Enumerable.Concat(Enumerable.Repeat("..", fromParts.Length - common), targetParts.Skip(common)));
	}
}
