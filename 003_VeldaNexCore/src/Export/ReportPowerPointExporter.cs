/*
 * Builds a one-slide portrait PowerPoint daily report. The report is filled into the Excel
 * template as a temporary workbook, rendered to SVG, rasterized to PNG, and placed edge to edge on
 * a slide in a copy of the embedded blank presentation. ExportDailyReport runs these steps in
 * order and uses AddImageSlide to build and register the slide. FixRelationshipIds then reopens
 * the saved file as a plain zip and rewrites absolute relationship targets as relative ones. That
 * rewrite can only run after the PresentationDocument is disposed, because it replaces the whole
 * file.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Drawing = DocumentFormat.OpenXml.Drawing;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using Svg;

namespace VeldaNex.Core.Export;

/// <summary>
/// 简报用 PPT：空白模板 + CALVORIX 整幅 PNG 图片幻灯片。
/// </summary>
public static class ReportPowerPointExporter
{
    /// <summary>
    /// Manifest resource name; it must match the embedded template exactly or the resource lookup
    /// returns null and the export throws.
    /// </summary>
    private const string BlankTemplateResource = "VeldaNex.Core.Templates.BlankPresentation.pptx";

    /// <summary>
    /// Relationship elements in .rels parts sit in this namespace, so a lookup by local name alone
    /// would find nothing.
    /// </summary>
    private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

    /// <summary>日报页用的竖版幻灯片尺寸（8.5″ × 14″）。</summary>
    private const int SlideWidthEmu = 7_772_400;
    /// <summary>
    /// Both sizes are in EMU at 914400 per inch: 8.5 × 914400 = 7,772,400 and 14 × 914400 =
    /// 12,801,600.
    /// </summary>
    private const int SlideHeightEmu = 12_801_600;

    public static void ExportDailyReport(Well well, DailyReport report, string filePath)
    {
        var xlsxTemplate = CalvorixTemplatePaths.ResolveTemplate();
        if (!File.Exists(xlsxTemplate))
            throw new FileNotFoundException("未找到 Excel 模板，无法用于 PPT 生成", xlsxTemplate);

        var tempDir = Path.GetTempPath();
        // The GUID in "N" format gives each export its own temporary workbook, so concurrent
        // exports do not overwrite each other.
        var tempXlsx = Path.Combine(tempDir, $"PEA_Core_PPT_{Guid.NewGuid():N}.xlsx");
        try
        {
            CalvorixTemplateExporter.Export(report, well, xlsxTemplate, tempXlsx, null);
            // The SVG is read from the temporary workbook, so this must run before the finally
            // block deletes it.
            var svg = CalvorixHtmlPreviewExporter.RenderSvg(tempXlsx);

            // 复制空白模板 → 改 SlideSize → 插入图片幻灯片
            using (var raw = typeof(ReportPowerPointExporter).Assembly
                .GetManifestResourceStream(BlankTemplateResource)
                ?? throw new InvalidOperationException("嵌入的 PPT 模板缺失（重新构建以包含资源）"))
            using (var output = File.Create(filePath))
            {
                // File.Create truncates any existing file at filePath, and the copied template is
                // then reopened for editing below.
                raw.CopyTo(output);
            }

            using (var pres = PresentationDocument.Open(filePath, true))
            {
                // Single throws if the masters hold no blank layout or more than one across all of
                // them.
                var presPart = pres.PresentationPart
                    ?? throw new InvalidDataException("PPT 模板缺少 PresentationPart");
                var p = presPart.Presentation
                    ?? throw new InvalidDataException("PPT 模板缺少 presentation.xml");

                // 从 master 找到 layoutType="blank" 的版式
                var blankLayout = presPart.SlideMasterParts
                    .SelectMany(m => m.SlideLayoutParts)
                    .Single(l => l.SlideLayout?.Type?.Value == SlideLayoutValues.Blank);

                // AddImageSlide throws when SlideIdList is missing, so an empty list is created
                // first.
                p.SlideIdList ??= new SlideIdList();

                // Replaces whatever size the template had with the custom portrait size used for
                // the picture extents.
                p.SlideSize = new SlideSize
                {
                    Cx = SlideWidthEmu,
                    Cy = SlideHeightEmu,
                    Type = SlideSizeValues.Custom
                };

                AddImageSlide(presPart, blankLayout, svg, SlideWidthEmu, SlideHeightEmu);
                // Saves presentation.xml; the package properties set after this are written when
                // the document is disposed.
                p.Save();
                pres.PackageProperties.Title = "现场勘查日报";
                pres.PackageProperties.Creator = "VeldaNex";
                pres.PackageProperties.LastModifiedBy = "VeldaNex";
            }

            // Runs outside the using block so the package is fully written and closed before it is
            // rewritten as a zip.
            FixRelationshipIds(filePath);
        }
        finally
        {
            // Removes the temporary workbook whether or not the export succeeded.
            CalvorixExportFileIO.TryDelete(tempXlsx);
        }
    }

    private static void AddImageSlide(
        PresentationPart presPart,
        SlideLayoutPart layout,
        string svg,
        int slideW,
        int slideH)
    {
        var slidePart = presPart.AddNewPart<SlidePart>();
        // Links the new slide to the blank layout; a slide part needs a layout relationship.
        slidePart.AddPart(layout);

        var imagePart = slidePart.AddImagePart(ImagePartType.Png);
        using (var stream = new MemoryStream(RenderCalvorixImageBytes(svg)))
            imagePart.FeedData(stream);

        // The shape tree holds one picture at offset 0,0 with the full slide extents, and Stretch
        // fills that rectangle with the PNG.
        slidePart.Slide = new Slide(
            new CommonSlideData(
                new ShapeTree(
                    new NonVisualGroupShapeProperties(
                        new NonVisualDrawingProperties { Id = 1, Name = "" },
                        new NonVisualGroupShapeDrawingProperties(),
                        new ApplicationNonVisualDrawingProperties()),
                    new GroupShapeProperties(BuildGroupTransform()),
                    new Picture(
                        new NonVisualPictureProperties(
                            new NonVisualDrawingProperties { Id = 2, Name = "CALVORIX 勘查日报表" },
                            new NonVisualPictureDrawingProperties(new Drawing.PictureLocks { NoChangeAspect = true }),
                            new ApplicationNonVisualDrawingProperties()),
                        new BlipFill(
                            new Drawing.Blip { Embed = slidePart.GetIdOfPart(imagePart) },
                            new Drawing.Stretch(new Drawing.FillRectangle())),
                        new ShapeProperties(
                            new Drawing.Transform2D(
                                new Drawing.Offset { X = 0L, Y = 0L },
                                new Drawing.Extents { Cx = slideW, Cy = slideH }),
                            new Drawing.PresetGeometry(new Drawing.AdjustValueList())
                            { Preset = Drawing.ShapeTypeValues.Rectangle })))),
            new ColorMapOverride(new Drawing.MasterColorMapping()));

        var slideIdList = presPart.Presentation?.SlideIdList
            ?? throw new InvalidDataException("PPT 缺少 SlideIdList");
        // The new id is the largest existing id plus one, and an empty list yields 256, the lowest
        // slide id PowerPoint accepts; ids 256 and 257 give 258.
        var slideIdValue = slideIdList.Elements<SlideId>()
            .Select(s => s.Id!.Value).DefaultIfEmpty(255u).Max() + 1u;
        slideIdList.Append(
            new SlideId { Id = slideIdValue, RelationshipId = presPart.GetIdOfPart(slidePart) });
    }

    private static byte[] RenderCalvorixImageBytes(string svg)
    {
        using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(svg));
        var document = SvgDocument.Open<SvgDocument>(stream);
        // 1632 × 2688 pixels is 192 pixels per inch over 8.5″ × 14″, so the bitmap keeps the
        // slide's aspect ratio.
        using var bitmap = document.Draw(1632, 2688);
        using var output = new MemoryStream();
        bitmap.Save(output, System.Drawing.Imaging.ImageFormat.Png);
        return output.ToArray();
    }

    /// <summary>把 .rels 里以 / 开头的绝对 Target 改写为相对路径。</summary>
    private static void FixRelationshipIds(string filePath)
    {
        // The rewritten package goes to a uniquely named sibling file and replaces the original
        // only after every entry has been copied.
        var tempPath = filePath + $".tmp.{Guid.NewGuid():N}.pptx";
        try
        {
            using (var source = System.IO.Compression.ZipFile.Open(filePath, System.IO.Compression.ZipArchiveMode.Read))
            using (var destination = System.IO.Compression.ZipFile.Open(tempPath, System.IO.Compression.ZipArchiveMode.Create))
            {
                foreach (var entry in source.Entries)
                {
                    var copied = destination.CreateEntry(entry.FullName, System.IO.Compression.CompressionLevel.Optimal);
                    using var input = entry.Open();
                    using var output = copied.Open();

                    // Only .rels entries are parsed and rewritten; every other entry is copied
                    // byte for byte.
                    if (entry.FullName.EndsWith(".rels", StringComparison.OrdinalIgnoreCase))
                    {
                        var rels = System.Xml.Linq.XDocument.Load(input);
                        var root = rels.Root ?? throw new InvalidDataException(".rels 缺少根节点");
                        // The source part's folder is two levels above the .rels file:
                        // "ppt/slides/_rels/slide1.xml.rels" gives "ppt/slides", and "_rels/.rels"
                        // gives an empty string, which maps to the package root.
                        var baseDir = GetParentDirectory(GetParentDirectory(entry.FullName));
                        var basePath = new Uri(string.IsNullOrEmpty(baseDir) ? "file:///" : "file:///" + baseDir + "/");
                        foreach (var relationship in root
                            .Elements(System.Xml.Linq.XName.Get("Relationship", RelationshipsNamespace)))
                        {
                            var target = (string?)relationship.Attribute("Target");
                            // Targets that are missing or already relative are left unchanged.
                            if (target?.StartsWith("/", StringComparison.Ordinal) != true) continue;
                            var absolute = new Uri("file:///" + target.TrimStart('/'));
                            relationship.SetAttributeValue("Target", basePath.MakeRelativeUri(absolute).ToString());
                        }
                        rels.Save(output);
                    }
                    else
                    {
                        input.CopyTo(output);
                    }
                }
            }

            // Overwrites the original file with the rewritten package.
            File.Move(tempPath, filePath, true);
        }
        finally
        {
            // Deletes the temporary file only when a failure left it behind, since a successful
            // Move has already consumed it.
            if (File.Exists(tempPath)) File.Delete(tempPath);
        }
    }

    private static string GetParentDirectory(string fullName)
    {
        var sep = fullName.LastIndexOf('/');
        // A name with no slash yields an empty string, meaning the package root.
        return sep < 0 ? string.Empty : fullName.Substring(0, sep);
    }

    /// <summary>
    /// The group transform is all zeros, so the picture's own Transform2D alone places it on the
    /// slide.
    /// </summary>
    private static Drawing.TransformGroup BuildGroupTransform() => new(
        new Drawing.Offset { X = 0L, Y = 0L },
        new Drawing.Extents { Cx = 0L, Cy = 0L },
        new Drawing.ChildOffset { X = 0L, Y = 0L },
        new Drawing.ChildExtents { Cx = 0L, Cy = 0L });
}
