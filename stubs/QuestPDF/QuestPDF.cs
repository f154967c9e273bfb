// Stand-in for QuestPDF (not served here): the fluent members VeldaNex calls build a small element tree
// (text, columns, tables with repeated header rows, page number fields) that is laid out by MigraDocCore
// and written by PdfSharpCore. Fonts come from files on disk (the app folder, Settings.FontDiscoveryPaths
// and, when UseEnvironmentFonts is on, the system font folders) and are embedded; the default family is Lato.
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Fonts;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using MColor = MigraDocCore.DocumentObjectModel.Color;
using MUnit = MigraDocCore.DocumentObjectModel.Unit;

namespace QuestPDF
{
    public static class Settings
    {
        public static LicenseType? License { get; set; }
        public static List<string> FontDiscoveryPaths { get; } = [];
        public static bool UseEnvironmentFonts { get; set; } = true;
    }
}

namespace QuestPDF.Infrastructure
{
    public enum LicenseType { Community, Professional, Enterprise }
    public enum Unit { Point, Inch, Centimetre, Millimetre }

    public interface IDocumentContainer { void Page(Action<PageDescriptor> handler); }
    public interface IContainer { }

    public sealed class TextStyle
    {
        internal float? Size;
        internal bool Bold, Italic;
        internal string? Color;
        public static TextStyle Default => new();
        /// <summary>
        /// This sets the size on this same instance and returns it, while QuestPDF's TextStyle is
        /// immutable and FontSize returns a new style.
        /// </summary>
        public TextStyle FontSize(float size) { Size = size; return this; }
    }
}

namespace QuestPDF.Helpers
{
    public sealed record PageSize(float Width, float Height);

    public static class PageSizes
    {
        public static PageSize Letter => new(612, 792);
        public static PageSize Legal => new(612, 1008);
        public static PageSize A4 => new(595.4f, 842);
    }

    public static class PageSizeExtensions
    {
        public static PageSize Landscape(this PageSize size) => new(Math.Max(size.Width, size.Height), Math.Min(size.Width, size.Height));
        public static PageSize Portrait(this PageSize size) => new(Math.Min(size.Width, size.Height), Math.Max(size.Width, size.Height));
    }

    public static class Colors
    {
        public const string Black = "#000000", White = "#FFFFFF";
        public static class Grey
        {
            public const string Lighten1 = "#BDBDBD", Lighten2 = "#E0E0E0", Lighten3 = "#EEEEEE", Medium = "#9E9E9E", Darken1 = "#757575";
        }
    }
}

namespace QuestPDF.Fluent
{
    /// <summary>A box that holds one element (text, column or table) with its padding, background and alignment.</summary>
    public sealed class Container : IContainer
    {
        internal float PadTop, Pad;
        internal string? Fill;
        internal bool Center;
        internal object? Child;
    }

    public sealed class TextSpanDescriptor
    {
        internal readonly TextStyle Style = new();
        internal string Text = "";
        internal int Field; // 0 text, 1 current page, 2 total pages
        public TextSpanDescriptor FontSize(float size) { Style.Size = size; return this; }
        /// <summary>
        /// SemiBold maps to plain bold here, so the Bold file is tried first, whereas QuestPDF uses
        /// the semibold weight.
        /// </summary>
        public TextSpanDescriptor SemiBold() { Style.Bold = true; return this; }
        public TextSpanDescriptor Bold() { Style.Bold = true; return this; }
        public TextSpanDescriptor Italic() { Style.Italic = true; return this; }
        public TextSpanDescriptor FontColor(string color) { Style.Color = color; return this; }
    }

    public sealed class TextDescriptor
    {
        internal readonly List<TextSpanDescriptor> Spans = [];
        public TextSpanDescriptor Span(string? text) { var s = new TextSpanDescriptor { Text = text ?? "" }; Spans.Add(s); return s; }
        public TextSpanDescriptor CurrentPageNumber() { var s = new TextSpanDescriptor { Field = 1 }; Spans.Add(s); return s; }
        public TextSpanDescriptor TotalPages() { var s = new TextSpanDescriptor { Field = 2 }; Spans.Add(s); return s; }
    }

    public sealed class ColumnDescriptor
    {
        internal float Gap;
        internal readonly List<Container> Items = [];
        public void Spacing(float value) => Gap = value;
        public IContainer Item() { var c = new Container(); Items.Add(c); return c; }
    }

    public sealed class TableColumnsDefinitionDescriptor
    {
        internal readonly List<(float Size, bool Relative)> Columns = [];
        public void ConstantColumn(float width) => Columns.Add((width, false));
        public void RelativeColumn(float size = 1) => Columns.Add((size, true));
    }

    public sealed class TableCellDescriptor
    {
        internal readonly List<Container> Cells = [];
        public IContainer Cell() { var c = new Container(); Cells.Add(c); return c; }
    }

    public sealed class TableDescriptor
    {
        internal readonly TableColumnsDefinitionDescriptor Definition = new();
        internal readonly TableCellDescriptor HeaderCells = new(), BodyCells = new();
        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler) => handler(Definition);
        public void Header(Action<TableCellDescriptor> handler) => handler(HeaderCells);
        public IContainer Cell() => BodyCells.Cell();
    }

    public sealed class PageDescriptor
    {
        internal PageSize PageSize = PageSizes.A4;
        internal float MarginPt;
        internal readonly TextStyle DefaultStyle = new();
        internal readonly Container HeaderBox = new(), ContentBox = new(), FooterBox = new();
        public void Size(PageSize size) => PageSize = size;
        public void Margin(float value) => MarginPt = value;
        public void Margin(float value, Infrastructure.Unit unit) => MarginPt = value * unit switch
        {
            Infrastructure.Unit.Inch => 72f, Infrastructure.Unit.Centimetre => 72f / 2.54f, Infrastructure.Unit.Millimetre => 72f / 25.4f, _ => 1f
        };
        /// <summary>
        /// Only changes made to the passed style take effect, and the style the function returns is
        /// ignored. QuestPDF applies the returned style.
        /// </summary>
        public void DefaultTextStyle(Func<TextStyle, TextStyle> style) => style(DefaultStyle);
        public IContainer Header() => HeaderBox;
        public IContainer Content() => ContentBox;
        public IContainer Footer() => FooterBox;
    }

    public static class ContainerExtensions
    {
        private static Container C(IContainer c) => (Container)c;
        /// <summary>
        /// Centering affects only text paragraphs, and a centered column or table is laid out as
        /// usual. QuestPDF centres any element.
        /// </summary>
        public static IContainer AlignCenter(this IContainer c) { C(c).Center = true; return c; }
        public static IContainer PaddingTop(this IContainer c, float v) { C(c).PadTop += v; return c; }
        public static IContainer Padding(this IContainer c, float v) { C(c).Pad += v; return c; }
        /// <summary>
        /// The fill is drawn only for table cells (in EmitTable) and is ignored on other
        /// containers, whereas QuestPDF paints the background of any container.
        /// </summary>
        public static IContainer Background(this IContainer c, string color) { C(c).Fill = color; return c; }
        public static TextSpanDescriptor Text(this IContainer c, string? text)
        {
            var d = new TextDescriptor();
            C(c).Child = d;
            return d.Span(text);
        }
        public static void Text(this IContainer c, Action<TextDescriptor> content) { var d = new TextDescriptor(); content(d); C(c).Child = d; }
        public static void Column(this IContainer c, Action<ColumnDescriptor> content) { var d = new ColumnDescriptor(); content(d); C(c).Child = d; }
        public static void Table(this IContainer c, Action<TableDescriptor> content) { var d = new TableDescriptor(); content(d); C(c).Child = d; }
    }

    public sealed class Document : IDocumentContainer
    {
        private readonly List<PageDescriptor> pages = [];
        private Document() { }

        public static Document Create(Action<IDocumentContainer> handler)
        {
            var document = new Document();
            handler(document);
            return document;
        }

        public void Page(Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            pages.Add(page);
        }

        public byte[] GeneratePdf()
        {
            using var stream = new MemoryStream();
            Render().Save(stream, false);
            return stream.ToArray();
        }

        public void GeneratePdf(string filePath) => Render().Save(filePath);

        private PdfSharpCore.Pdf.PdfDocument Render()
        {
            FontFiles.Install();
            var doc = new MigraDocCore.DocumentObjectModel.Document();
            doc.Styles[StyleNames.Normal].Font.Name = FontFiles.DefaultFamily;
            foreach (var page in pages)
            {
                var section = doc.AddSection();
                var size = page.PageSize;
                var setup = section.PageSetup;
                setup.Orientation = size.Width > size.Height ? Orientation.Landscape : Orientation.Portrait;
                setup.PageWidth = MUnit.FromPoint(Math.Min(size.Width, size.Height));
                setup.PageHeight = MUnit.FromPoint(Math.Max(size.Width, size.Height));
                setup.LeftMargin = setup.RightMargin = MUnit.FromPoint(page.MarginPt);
                // The header and footer sit inside the margins; the body starts below the header's height.
                setup.HeaderDistance = setup.FooterDistance = MUnit.FromPoint(page.MarginPt);
                setup.TopMargin = MUnit.FromPoint(page.MarginPt + Height(page.HeaderBox, page.DefaultStyle));
                setup.BottomMargin = MUnit.FromPoint(page.MarginPt + Height(page.FooterBox, page.DefaultStyle));
                var width = size.Width - 2 * page.MarginPt;
                Emit(page.HeaderBox, section.Headers.Primary.Elements, page.DefaultStyle, width);
                Emit(page.ContentBox, section.Elements, page.DefaultStyle, width);
                Emit(page.FooterBox, section.Footers.Primary.Elements, page.DefaultStyle, width);
            }
            var renderer = new PdfDocumentRenderer(true) { Document = doc };
            renderer.RenderDocument();
            return renderer.PdfDocument;
        }

        private static float Height(Container box, TextStyle style) => box.Child switch
        {
            TextDescriptor t => box.PadTop + 2 * box.Pad + 1.3f * Math.Max(1, t.Spans.Select(s => s.Style.Size ?? style.Size ?? 12).DefaultIfEmpty(12).Max())
                                * (1 + t.Spans.Sum(s => s.Text.Count(ch => ch == '\n'))) + 4,
            ColumnDescriptor c => box.PadTop + 2 * box.Pad + c.Items.Sum(i => Height(i, style)) + c.Gap * Math.Max(0, c.Items.Count - 1),
            _ => 0
        };

        private static void Emit(Container box, DocumentElements target, TextStyle style, float width, float spaceBefore = 0)
        {
            switch (box.Child)
            {
                case TextDescriptor text:
                    var p = target.AddParagraph();
                    p.Format.SpaceBefore = MUnit.FromPoint(spaceBefore + box.PadTop + box.Pad);
                    p.Format.SpaceAfter = MUnit.FromPoint(box.Pad);
                    p.Format.LeftIndent = p.Format.RightIndent = MUnit.FromPoint(box.Pad);
                    if (box.Center) p.Format.Alignment = ParagraphAlignment.Center;
                    foreach (var span in text.Spans)
                    {
                        var f = p.AddFormattedText();
                        f.Font.Size = span.Style.Size ?? style.Size ?? 12;
                        f.Bold = span.Style.Bold;
                        f.Italic = span.Style.Italic;
                        if (span.Style.Color is { } color) f.Color = ToColor(color);
                        if (span.Field == 1) f.AddPageField();
                        else if (span.Field == 2) f.AddNumPagesField();
                        else
                        {
                            var lines = span.Text.Replace("\r\n", "\n").Split('\n');
                            for (var i = 0; i < lines.Length; i++)
                            {
                                if (i > 0) f.AddLineBreak();
                                if (lines[i].Length > 0) f.AddText(lines[i]);
                            }
                        }
                    }
                    break;
                case ColumnDescriptor column:
                    for (var i = 0; i < column.Items.Count; i++)
                        Emit(column.Items[i], target, style, width - 2 * box.Pad, (i == 0 ? spaceBefore + box.PadTop + box.Pad : column.Gap));
                    break;
                case TableDescriptor table:
                    EmitTable(table, target, style, width);
                    break;
            }
        }

        private static void EmitTable(TableDescriptor table, DocumentElements target, TextStyle style, float width)
        {
            var t = target.AddTable();
            t.LeftPadding = t.RightPadding = MUnit.FromPoint(0);
            var defs = table.Definition.Columns;
            var fixedWidth = defs.Where(c => !c.Relative).Sum(c => c.Size);
            var relative = defs.Where(c => c.Relative).Sum(c => c.Size);
            foreach (var (size, isRelative) in defs)
                t.AddColumn(MUnit.FromPoint(isRelative ? Math.Max(10, (width - fixedWidth) * size / relative) : size));
            void Rows(List<Container> cells, bool heading)
            {
                for (var i = 0; i < cells.Count; i += defs.Count)
                {
                    var row = t.AddRow();
                    // Heading rows are repeated at the top of every page the table runs onto.
                    row.HeadingFormat = heading;
                    for (var j = 0; j < defs.Count && i + j < cells.Count; j++)
                    {
                        var cell = cells[i + j];
                        if (cell.Fill is { } fill) row.Cells[j].Shading.Color = ToColor(fill);
                        Emit(cell, row.Cells[j].Elements, style, (float)t.Columns[j].Width.Point);
                    }
                }
            }
            Rows(table.HeaderCells.Cells, true);
            Rows(table.BodyCells.Cells, false);
        }

        private static MColor ToColor(string hex)
        {
            var h = hex.TrimStart('#');
            // Only the six-digit #RRGGBB form is read. A shorter string throws, and a longer one
            // has its first six digits taken as red, green and blue. QuestPDF also accepts three-
            // and eight-digit forms.
            return new MColor(Convert.ToByte(h[..2], 16), Convert.ToByte(h[2..4], 16), Convert.ToByte(h[4..6], 16));
        }
    }

    /// <summary>Finds TrueType files by family and style and hands their bytes to PdfSharpCore, which embeds them.</summary>
    internal sealed class FontFiles : IFontResolver
    {
        internal const string DefaultFamily = "Lato";
        private static readonly object Sync = new();
        private readonly Dictionary<string, string> faces = new(StringComparer.OrdinalIgnoreCase);

        public string DefaultFontName => DefaultFamily;

        private static readonly FontFiles Instance = new();

        /// <summary>Rescans the font folders; PdfSharpCore takes one resolver per process, so the same instance is kept.</summary>
        internal static void Install()
        {
            lock (Sync)
            {
                var folders = new List<string> { AppContext.BaseDirectory };
                folders.AddRange(QuestPDF.Settings.FontDiscoveryPaths);
                if (QuestPDF.Settings.UseEnvironmentFonts)
                    folders.AddRange(["/usr/share/fonts", "/usr/local/share/fonts", "/Library/Fonts", "/System/Library/Fonts",
                        Environment.GetFolderPath(Environment.SpecialFolder.Fonts), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts")]);
                Instance.faces.Clear();
                foreach (var folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
                    foreach (var file in Directory.EnumerateFiles(folder, "*.ttf", SearchOption.AllDirectories))
                        Instance.faces.TryAdd(Path.GetFileNameWithoutExtension(file), file);
                if (GlobalFontSettings.FontResolver != Instance)
                    GlobalFontSettings.FontResolver = Instance;
            }
        }

        public FontResolverInfo? ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            var family = familyName.Replace(" ", "");
            string[] styles = (isBold, isItalic) switch
            {
                (true, true) => ["BoldItalic", "SemiboldItalic", "Italic", "Bold", "Regular"],
                (true, false) => ["Bold", "Semibold", "SemiBold", "Regular"],
                (false, true) => ["Italic", "Regular"],
                _ => ["Regular", ""]
            };
            foreach (var fam in new[] { family, DefaultFamily })
                foreach (var style in styles)
                {
                    var name = style.Length == 0 ? fam : fam + "-" + style;
                    if (faces.ContainsKey(name))
                        return new FontResolverInfo(name, isBold && !style.Contains("Bold", StringComparison.OrdinalIgnoreCase) && !style.Contains("Semi", StringComparison.OrdinalIgnoreCase),
                            isItalic && !style.Contains("Italic", StringComparison.Ordinal));
                }
            // With no file for the family or for Lato, this throws. QuestPDF ships Lato inside its
            // package, while here Lato must be among the scanned .ttf files, named as family-style
            // (for example Lato-Bold).
            throw new InvalidOperationException($"No font file found for family '{familyName}'.");
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faces[faceName]);
    }
}
