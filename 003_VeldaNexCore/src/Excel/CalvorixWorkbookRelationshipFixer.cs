/*
 * Post-processes a saved .xlsx package in place by opening it as a zip archive in update mode. The
 * first pass rewrites absolute "/…" targets of internal relationships into paths relative to the
 * folder of the part that owns them. The second pass loads each drawing part and removes every
 * top-level anchor with an image reference that does not match an image relationship in the
 * drawing's .rels. An edited part is replaced by deleting its entry and creating a new entry with
 * the same name. The first pass changes only targets and the second reads only Id and Type, so the
 * two passes do not depend on each other's output.
 */
using System.IO.Compression;
using System.Xml.Linq;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Normalises the workbook's own OPC package relationship parts. The absolute target in
/// package relationships cannot refer to a host file path. This does not touch external hyperlinks.
/// </summary>
internal static class CalvorixWorkbookRelationshipFixer
{
    private const string RelationshipNamespace =
        "http://schemas.openxmlformats.org/package/2006/relationships";
    private const string DrawingMainNamespace =
        "http://schemas.openxmlformats.org/drawingml/2006/main";
    private const string OfficeRelationshipNamespace =
        "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

    public static void MakePackageTargetsRelative(string workbookPath)
    {
        using var archive = ZipFile.Open(workbookPath, ZipArchiveMode.Update);
        // The entry list is copied with ToList so that deleting and adding entries inside the loop
        // does not affect the iteration.
        foreach (var entry in archive.Entries.Where(item =>
            item.FullName.EndsWith(".rels", StringComparison.OrdinalIgnoreCase)).ToList())
        {
            XDocument document;
            // The read stream is closed before the entry is deleted and created again.
            using (var stream = entry.Open()) document = XDocument.Load(stream);

            var changed = false;
            // For example, "xl/_rels/workbook.xml.rels" gives "xl", and the package root
            // "_rels/.rels" gives "".
            var sourceDirectory = SourceDirectory(entry.FullName);
            foreach (var relationship in document.Root?.Elements(
                XName.Get("Relationship", RelationshipNamespace)) ?? Enumerable.Empty<XElement>())
            {
                var mode = (string?)relationship.Attribute("TargetMode");
                if (string.Equals(mode, "External", StringComparison.OrdinalIgnoreCase)) continue;
                var target = relationship.Attribute("Target");
                var value = target?.Value;
                // Targets that are already relative, as well as empty targets, are left as they
                // are.
                if (string.IsNullOrWhiteSpace(value) || !value.StartsWith("/", StringComparison.Ordinal)) continue;
                target!.Value = RelativeTarget(sourceDirectory, value.TrimStart('/'));
                changed = true;
            }

            if (!changed) continue;

            var relationshipPath = entry.FullName;
            // The parsed document stays in memory, so the old entry can be deleted before the new
            // one is written.
            entry.Delete();
            using var output = archive.CreateEntry(relationshipPath, CompressionLevel.Optimal).Open();
            document.Save(output);
        }

        // Remove only drawing anchors whose BLIP relationship target is absent.
        foreach (var entry in archive.Entries.Where(item =>
            item.FullName.StartsWith("xl/drawings/drawing", StringComparison.OrdinalIgnoreCase) &&
            item.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList())
        {
            // For example, "xl/drawings/drawing1.xml" maps to
            // "xl/drawings/_rels/drawing1.xml.rels".
            var relationshipPath = entry.FullName.Insert(
                entry.FullName.LastIndexOf("/", StringComparison.Ordinal) + 1,
                "_rels/") + ".rels";
            var relationships = archive.GetEntry(relationshipPath);
            // When the drawing has no .rels part the set is empty, so every anchor that references
            // an image is removed.
            var imageIds = relationships is null
                ? new HashSet<string>(StringComparer.Ordinal)
                : ReadImageRelationshipIds(relationships);

            XDocument document;
            using (var stream = entry.Open()) document = XDocument.Load(stream);
            var changed = false;
            // The children are copied with ToList so that Remove can run during the loop.
            foreach (var anchor in document.Root?.Elements().ToList() ?? [])
            {
                var imageReferences = anchor.Descendants(XName.Get("blip", DrawingMainNamespace))
                    .Select(image => (string?)image.Attribute(
                        XName.Get("embed", OfficeRelationshipNamespace)))
                    .Where(id => id is not null)
                    .ToList();
                // An anchor is kept only when all of its embed ids resolve. Anchors with no image
                // reference pass the next check, so shapes and charts survive. An anchor with one
                // missing id out of two is removed as a whole.
                if (imageReferences.Count > 0 && imageReferences.All(id => imageIds.Contains(id!)))
                    continue;
                if (imageReferences.Count == 0) continue;
                anchor.Remove();
                changed = true;
            }

            if (!changed) continue;
            var drawingPath = entry.FullName;
            entry.Delete();
            using var output = archive.CreateEntry(drawingPath, CompressionLevel.Optimal).Open();
            document.Save(output);
        }
    }

    /// <summary>
    /// Collects the Ids of relationships whose Type ends in "/image". A part with no root element
    /// gives an empty set.
    /// </summary>
    private static HashSet<string> ReadImageRelationshipIds(ZipArchiveEntry entry)
    {
        using var stream = entry.Open();
        var root = XDocument.Load(stream).Root;
        return root?.Elements(XName.Get("Relationship", RelationshipNamespace))
            .Where(relationship => ((string?)relationship.Attribute("Type"))?
                .EndsWith("/image", StringComparison.Ordinal) == true)
            .Select(relationship => (string?)relationship.Attribute("Id"))
            .Where(id => !string.IsNullOrWhiteSpace(id))
            .Select(id => id!)
            .ToHashSet(StringComparer.Ordinal) ?? new HashSet<string>(StringComparer.Ordinal);
    }

    private static string SourceDirectory(string relationshipPath)
    {
        // Only the package-root .rels part is handled without a "/_rels/" segment. Any other path
        // without one throws, which stops the whole call.
        if (relationshipPath.Equals("_rels/.rels", StringComparison.Ordinal)) return "";
        var marker = relationshipPath.LastIndexOf("/_rels/", StringComparison.Ordinal);
        if (marker < 0) throw new InvalidDataException(
            $"Invalid workbook relationship part path: {relationshipPath}");
        return relationshipPath[..marker];
    }

    /// <summary>
    /// Segments are compared ordinally, so case matters. Example: source "xl/worksheets" and target
    /// "xl/media/image1.png" share one segment ("xl"), which gives "../media/image1.png". From the
    /// root, the target comes back unchanged.
    /// </summary>
    private static string RelativeTarget(string sourceDirectory, string packageTarget)
    {
        var from = sourceDirectory.Split('/', StringSplitOptions.RemoveEmptyEntries);
        var to = packageTarget.Split('/', StringSplitOptions.RemoveEmptyEntries);

        var common = 0;
        while (common < from.Length && common < to.Length &&
               string.Equals(from[common], to[common], StringComparison.Ordinal)) common++;

        return string.Join('/',
            Enumerable.Repeat("..", from.Length - common).Concat(to.Skip(common)));
    }
}
