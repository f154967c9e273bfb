/*
 * Renders a fixed 105-row by 60-column block of one worksheet from an .xlsx file as an SVG page,
 * and wraps that SVG, base64-encoded, in an iframe inside editor widget markup. RenderSvg reads
 * column widths and row heights through ClosedXML, converts them to pixels, and scales the whole
 * grid by one factor so it fits and is centred on an 816 by 1344 page inside a 38-unit margin.
 * Merged ranges are collected first so each one is drawn once from its top-left cell. Each
 * remaining cell then emits its background, any borders and any text, and pictures read by
 * LoadPictures straight from the package's drawing XML are layered on top. RenderLegacyHtml lays
 * out the same grid and pictures as an HTML table instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>
/// All members are static and share no state; each public call opens the workbook file afresh, so
/// nothing carries over between calls.
/// </summary>
public static class CalvorixHtmlPreviewExporter
{
    /// <summary>
    /// Fixed rendered area: rows 1–105 and columns 1–60, always drawn in full whether or not the
    /// cells hold data. Arrays built from these ranges are indexed from zero, so the row - 1 and
    /// column - 1 indexing relies on both starts being 1, and the merge filters repeat these bounds
    /// as literals, so they must change together.
    /// </summary>
    private const int RowStart = 1, RowEnd = 105, ColStart = 1, ColEnd = 60;
    private const double PageWidthPoints = 816, PageHeightPoints = 1_344;
    /// <summary>
    /// Margin kept on every side, leaving a 740 by 1268 area for the scaled grid; 38/96 inch is
    /// about 1 cm, in line with the PDF header's margin.
    /// </summary>
    private const double PageMarginPoints = 38;
    /// <summary>
    /// XML namespaces for the package relationship parts, the spreadsheet drawing anchors (from,
    /// to, ext and their col and row children), the DrawingML blip element, and the r:embed
    /// attribute that links a blip to an image relationship.
    /// </summary>
    private const string RelationshipNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
    private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
    private const string MainNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private const string OfficeRelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

    /// <summary>
    /// Wraps the SVG from RenderSvg in the iframe markup built by DynamicPreview.
    /// </summary>
    public static string Render(string workbookPath) => DynamicPreview(RenderSvg(workbookPath));

    /// <summary>
    /// Produces exactly the same markup as Render.
    /// </summary>
    public static string RenderForWord(string workbookPath) => DynamicPreview(RenderSvg(workbookPath));

    /// <summary>
    /// Base64-encodes the UTF-8 SVG and puts it in a data: URL served as text/html in the iframe's
    /// src, so the SVG's quotes and angle brackets need no escaping inside the attribute. The
    /// surrounding divs carry editor widget classes and data attributes, and the iframe's inline
    /// size is fixed at 500 by 25.
    /// </summary>
    private static string DynamicPreview(string svg)
    {
        var encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(svg));
        return string.Concat("<div class=\"editor_code editor_xlsx_preview\" data-resize=\"0\" style=\"box-sizing:border-box !important;-webkit-box-sizing:border-box !important;display:inline-block;width:100%;\" data-processed-file=\"xlsx\">",
            "<div class=\"cke_widget_wrapper cke_widget_block cke_widget_frame_viewer cke_widget_wrapper_div_container cke_widget_selected cke_widget_focused DQE_container_overwrite\" data-cke-display-name=\"div\" data-cke-widget-wrapper=\"1\" tabindex=\"-1\" role=\"region\" aria-label=\"File viewer toolbox\">",
            "<iframe data-native-file=\"1\" referrerpolicy=\"origin\" class=\"frame_viewer cke_widget_element\" data-cke-display-name=\"frame\" name=\"quillEditor\" scrolling=\"no\" allow=\"camera;microphone;autoplay\" sandbox=\"allow-top-navigation allow-scripts allow-forms allow-same-origin allow-popups\" allowfullscreen=\"\" style=\"height: 25px; width: 500px; margin: auto; border: none;\" file-type=\"xlsx\" data-cke-widget-wrapper=\"1\" src=\"data:text/html;charset=utf-8;base64,",
            encoded, "\"></iframe></div></div>");
    }

    /// <summary>
    /// Builds a standalone SVG document for the report sheet. Each column and row is converted to
    /// pixels, summed, multiplied by one scale factor so the grid fits without distortion, and
    /// offset so it is centred. Output order matters because later SVG elements paint over earlier
    /// ones: per cell a background, then borders and text, then all pictures, then the footer
    /// label.
    /// </summary>
    public static string RenderSvg(string workbookPath)
    {
        using var workbook = new XLWorkbook(workbookPath);
        var sheet = CalvorixWorkbookSheets.FindReport(workbook);
        // Index i holds the pixel size of column i + 1, and likewise for rows below. A default
        // column width of 8.43 gives 5 + round(59.01) = 64 pixels, and a default 15-point row
        // gives 20 pixels.
        var widths = Enumerable.Range(ColStart, ColEnd - ColStart + 1).Select(column => ColumnPixels(sheet.Column(column).Width)).ToArray();
        var heights = Enumerable.Range(RowStart, RowEnd - RowStart + 1).Select(row => RowPixels(sheet.Row(row).Height)).ToArray();
        var sourceWidth = widths.Sum();
        var sourceHeight = heights.Sum();
        // The smaller ratio wins so the grid fits in both directions. With 60 columns of 64 and
        // 105 rows of 20 the source is 3840 by 2100; 740 / 3840 = 0.1927 beats 1268 / 2100 =
        // 0.6038, so the grid becomes 740 wide and about 404.7 high.
        var scale = Math.Min((PageWidthPoints - PageMarginPoints * 2) / sourceWidth, (PageHeightPoints - PageMarginPoints * 2) / sourceHeight);
        var renderedWidth = sourceWidth * scale;
        var renderedHeight = sourceHeight * scale;
        // Centres the scaled grid inside the margins. In the example above left is 38 + 0 = 38 and
        // top is 38 + (1268 - 404.7) / 2 ≈ 469.7.
        var left = PageMarginPoints + (PageWidthPoints - PageMarginPoints * 2 - renderedWidth) / 2;
        var top = PageMarginPoints + (PageHeightPoints - PageMarginPoints * 2 - renderedHeight) / 2;
        // Picture boxes come back in the same unscaled pixel units as widths and heights, and are
        // scaled and shifted only when the image elements are written.
        var pictures = LoadPictures(workbookPath, widths, heights, sourceWidth, sourceHeight);
        // merged maps the top-left cell of each merge to its size in rows and columns; covered
        // holds every other cell of the merge, which the drawing loop skips so the merge is drawn
        // once as one large box. For a merge B2:C3, merged[(2,2)] = (2,2) and covered gets (2,3),
        // (3,2) and (3,3).
        var merged = new Dictionary<(int Row, int Column), (int Rows, int Columns)>();
        var covered = new HashSet<(int Row, int Column)>();
        foreach (var range in sheet.MergedRanges)
        {
            var firstRow = range.RangeAddress.FirstAddress.RowNumber;
            var lastRow = range.RangeAddress.LastAddress.RowNumber;
            var firstColumn = range.RangeAddress.FirstAddress.ColumnNumber;
            var lastColumn = range.RangeAddress.LastAddress.ColumnNumber;
            // Merges that reach outside the rendered grid are ignored entirely, so their cells are
            // drawn as ordinary separate cells.
            if (firstRow < 1 || lastRow > 105 || firstColumn < 1 || lastColumn > 60)
            {
                continue;
            }

            merged[(firstRow, firstColumn)] = (lastRow - firstRow + 1, lastColumn - firstColumn + 1);
            for (var row = firstRow; row <= lastRow; row++)
            {
                for (var column = firstColumn; column <= lastColumn; column++)
                {
                    // The anchor cell itself stays out of covered, so the drawing loop still
                    // visits it and gives it the merged size.
                    if (row != firstRow || column != firstColumn)
                    {
                        covered.Add((row, column));
                    }
                }
            }
        }

        // Prefix sums of scaled sizes: offsetsX[i] is the distance from the grid's left edge to
        // the start of column i + 1, and the extra final slot holds the total width. A span of
        // columns c through e is then offsetsX[e] - offsetsX[c - 1].
        var offsetsX = new double[widths.Length + 1];
        var offsetsY = new double[heights.Length + 1];
        for (var index = 0; index < widths.Length; index++)
        {
            offsetsX[index + 1] = offsetsX[index] + widths[index] * scale;
        }

        for (var index = 0; index < heights.Length; index++)
        {
            offsetsY[index + 1] = offsetsY[index] + heights[index] * scale;
        }

        var svgBuilder = new System.Text.StringBuilder(800_000);
        // The viewBox matches the page constants while width=100% lets the SVG scale to its
        // container; the white rect paints the whole page, margins included.
        svgBuilder.Append("""
<svg class="calvorix-page" xmlns="http://www.w3.org/2000/svg" xmlns:xlink="http://www.w3.org/1999/xlink" viewBox="0 0 816 1344" width="100%">
<rect width="816" height="1344" fill="#fff"/>
""");
        for (var row = RowStart; row <= RowEnd; row++)
        {
            for (var column = ColStart; column <= ColEnd; column++)
            {
                if (covered.Contains((row, column)))
                {
                    continue;
                }

                var cell = sheet.Cell(row, column);
                var style = cell.Style;
                var hasMerge = merged.TryGetValue((row, column), out var mergedSize);
                // Last row and column of the drawn box, inclusive. For a merge starting at column
                // 3 and spanning 3 columns, columnEnd = 3 - 1 + 3 = 5, and width = offsetsX[5] -
                // offsetsX[2], the scaled widths of columns 3, 4 and 5 together.
                var rowEnd = row - 1 + (hasMerge ? mergedSize.Rows : 1);
                var columnEnd = column - 1 + (hasMerge ? mergedSize.Columns : 1);
                var x = left + offsetsX[column - 1];
                var y = top + offsetsY[row - 1];
                var width = offsetsX[columnEnd] - offsetsX[column - 1];
                var height = offsetsY[rowEnd] - offsetsY[row - 1];
                // Cells with no fill pattern, or whose fill is not an explicit RGB colour (Css
                // returns null for theme or indexed colours), get white. Every visited cell gets a
                // rect, empty or not.
                var background = style.Fill.PatternType == XLFillPatternValues.None ? "#fff" : Css(style.Fill.BackgroundColor) ?? "#fff";
                svgBuilder.Append($"<rect x=\"{N(x)}\" y=\"{N(y)}\" width=\"{N(width)}\" height=\"{N(height)}\" fill=\"{background}\"/>");
                // Each side is drawn as its own line along the cell's edge, so two neighbouring
                // cells that both have a border on their shared edge both draw it.
                Border(svgBuilder, x, y, width, height, "top", style.Border.TopBorder, style.Border.TopBorderColor, scale);
                Border(svgBuilder, x, y, width, height, "right", style.Border.RightBorder, style.Border.RightBorderColor, scale);
                Border(svgBuilder, x, y, width, height, "bottom", style.Border.BottomBorder, style.Border.BottomBorderColor, scale);
                Border(svgBuilder, x, y, width, height, "left", style.Border.LeftBorder, style.Border.LeftBorderColor, scale);
                // The displayed value is formatted with the current culture, so number and date
                // text depends on the machine's culture settings. Empty text produces neither a
                // text element nor an overlay rect.
                var text = cell.GetFormattedString(CultureInfo.CurrentCulture);
                if (!string.IsNullOrEmpty(text))
                {
                    // Font points convert to pixels at 96/72 and then follow the grid scale, with
                    // a floor of 3. At scale 0.1927 an 11-point font gives 14.67 × 0.1927 ≈ 2.83,
                    // so it is drawn at 3.
                    var fontSize = Math.Max(3, style.Font.FontSize * 96 / 72 * scale);
                    var lineHeight = fontSize * 1.05;
                    // The wrap width leaves 2 units of padding on each side, the same padding
                    // textX uses for left and right anchors.
                    var lines = Wrap(text, style.Alignment.WrapText, width - 4, fontSize);
                    var textHeight = lines.Count * lineHeight;
                    // Top alignment puts the first baseline one font size below the cell top;
                    // every other vertical alignment, bottom included, centres the block using 0.8
                    // of a font size as the ascent, never less than one font size down. For a
                    // 20-high cell, font size 10 and one line: (20 - 10.5) / 2 + 8 = 12.75 below
                    // the top.
                    var baseline = style.Alignment.Vertical == XLAlignmentVerticalValues.Top ? y + fontSize : y + Math.Max(fontSize, (height - textHeight) / 2 + fontSize * 0.8);
                    // Horizontal alignment maps to SVG text-anchor; General, Left, Justify and all
                    // remaining values anchor at the start.
                    var anchor = style.Alignment.Horizontal switch
                    {
                        XLAlignmentHorizontalValues.Center or XLAlignmentHorizontalValues.CenterContinuous => "middle",
                        XLAlignmentHorizontalValues.Right => "end",
                        _ => "start"
                    };
                    // The anchor point is the centre for middle, 2 units in from the right edge
                    // for end, and 2 units in from the left otherwise. Each tspan below repeats
                    // this x so wrapped lines keep the alignment.
                    var textX = anchor == "middle" ? x + width / 2 : anchor == "end" ? x + width - 2 : x + 2;
                    var color = Css(style.Font.FontColor) ?? "#000";
                    svgBuilder.Append($"<text x=\"{N(textX)}\" y=\"{N(baseline)}\" text-anchor=\"{anchor}\" font-family=\"{WebUtility.HtmlEncode(style.Font.FontName)}\" font-size=\"{N(fontSize)}\" fill=\"{color}\"");
                    if (style.Font.Bold)
                    {
                        svgBuilder.Append(" font-weight=\"bold\"");
                    }

                    if (style.Font.Italic)
                    {
                        svgBuilder.Append(" font-style=\"italic\"");
                    }

                    if (style.Font.Underline != XLFontUnderlineValues.None)
                    {
                        svgBuilder.Append(" text-decoration=\"underline\"");
                    }

                    // The id ties the text to the transparent rect appended after it, whose
                    // data-cell holds the same value, e.g. r12c4 for row 12, column 4.
                    var cellId = $"r{row}c{column}";
                    svgBuilder.Append($" id=\"{cellId}\"");
                    svgBuilder.Append('>');
                    // Lines are stacked 1.05 font sizes apart below the first baseline; no clip is
                    // applied, so text longer than the cell runs past its box.
                    for (var index = 0; index < lines.Count; index++)
                    {
                        svgBuilder.Append($"<tspan x=\"{N(textX)}\" y=\"{N(baseline + index * lineHeight)}\">{WebUtility.HtmlEncode(lines[index])}</tspan>");
                    }

                    svgBuilder.Append("</text>");
                    // The transparent rect covers the full cell box, merged spans included, and
                    // comes after the text so it lies on top of it.
                    svgBuilder.Append($"<rect class=\"calvorix-cell\" data-cell=\"{cellId}\" x=\"{N(x)}\" y=\"{N(y)}\" width=\"{N(width)}\" height=\"{N(height)}\" fill=\"transparent\"/>");
                }
            }
        }

        // Pictures are appended after all cells so they lie above backgrounds, borders and text.
        // Their unscaled boxes get the same scale and left/top offset as the grid, and
        // preserveAspectRatio=none stretches each image to its anchored box.
        foreach (var picture in pictures)
        {
            svgBuilder.Append($"<image x=\"{N(left + picture.Left * scale)}\" y=\"{N(top + picture.Top * scale)}\" width=\"{N(picture.Width * scale)}\" height=\"{N(picture.Height * scale)}\" preserveAspectRatio=\"none\" href=\"data:{picture.ContentType};base64,{picture.Base64}\"/>");
        }

        // Small grey caption centred horizontally (816 / 2 = 408) in the bottom margin.
        svgBuilder.Append($"<text x=\"408\" y=\"1336\" text-anchor=\"middle\" font-family=\"Arial\" font-size=\"7\" fill=\"#888\">{WebUtility.HtmlEncode("Preview")}</text>");
        svgBuilder.Append("</svg>");
        return svgBuilder.ToString();
    }

    private static string RenderLegacyHtml(string workbookPath, bool forPdf)
    {
        using var workbook = new XLWorkbook(workbookPath);
        var sheet = CalvorixWorkbookSheets.FindReport(workbook);
        var widths = Enumerable.Range(ColStart, ColEnd - ColStart + 1).Select(column => ColumnPixels(sheet.Column(column).Width)).ToArray();
        var heights = Enumerable.Range(RowStart, RowEnd - RowStart + 1).Select(row => RowPixels(sheet.Row(row).Height)).ToArray();
        var sourceWidth = widths.Sum();
        var sourceHeight = heights.Sum();
        var scale = Math.Min((PageWidthPoints - PageMarginPoints * 2) / sourceWidth, (PageHeightPoints - PageMarginPoints * 2) / sourceHeight);
        var renderedWidth = sourceWidth * scale;
        var renderedHeight = sourceHeight * scale;
        var pictures = LoadPictures(workbookPath, widths, heights, sourceWidth, sourceHeight);
        var merged = new Dictionary<(int Row, int Column), (int Rows, int Columns)>();
        var covered = new HashSet<(int Row, int Column)>();
        foreach (var range in sheet.MergedRanges)
        {
            var firstRow = range.RangeAddress.FirstAddress.RowNumber;
            var lastRow = range.RangeAddress.LastAddress.RowNumber;
            var firstColumn = range.RangeAddress.FirstAddress.ColumnNumber;
            var lastColumn = range.RangeAddress.LastAddress.ColumnNumber;
            if (firstRow < 1 || lastRow > 105 || firstColumn < 1 || lastColumn > 60)
            {
                continue;
            }

            merged[(firstRow, firstColumn)] = (lastRow - firstRow + 1, lastColumn - firstColumn + 1);
            for (var row = firstRow; row <= lastRow; row++)
            {
                for (var column = firstColumn; column <= lastColumn; column++)
                {
                    if (row != firstRow || column != firstColumn)
                    {
                        covered.Add((row, column));
                    }
                }
            }
        }

        var html = new System.Text.StringBuilder(160_000);
        // This header declares Word's Print view inside a conditional comment read by Word, plus a
        // legal-size page with a 1 cm margin.
        if (forPdf)
        {
            html.Append("""
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml" xmlns:v="urn:schemas-microsoft-com:vml" xmlns:o="urn:schemas-microsoft-com:office:office" xmlns:w="urn:schemas-microsoft-com:office:word">
<head>
<meta charset="utf-8"/>
<meta name="viewport" content="width=device-width, initial-scale=1"/>
<meta name="ProgId" content="Word.Document"/>
<style>
<!--
@page { size: 21.59cm 35.56cm; margin: 1.00cm; }
body { margin: 0; }
-->
</style>
<!--[if gte mso 9]><xml><w:WordDocument><w:View>Print</w:View><w:Zoom>100</w:Zoom><w:TrackMoves>false</w:TrackMoves><w:TrackFormatting/><w:DoNotPromoteQF/><w:ValidateAgainstSchemas/><w:SaveIfXMLInvalid>false</w:SaveIfXMLInvalid><w:IgnoreMixedContent>false</w:IgnoreMixedContent><w:AlwaysShowPlaceholderText>false</w:AlwaysShowPlaceholderText><w:DoNotPromoteQF/><w:Compatibility><w:BreakWrappedTables/><w:SnapToGridInCell/><w:WrapTextWithPunct/><w:UseAsianBreakRules/></w:Compatibility></w:WordDocument></xml><![endif]-->
</head>
<body>
""");
        }
        else
        {
            html.Append("""
<!DOCTYPE html>
<html lang="en" xmlns="http://www.w3.org/1999/xhtml"><head><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><meta name="theme-color" content="#12b886" /><style>html,body{min-width:0;width:100%;max-width:100%;overflow-x:hidden;margin:0;padding:0}
*{box-sizing:border-box}
html,body{-webkit-text-size-adjust:100%}
main{min-width:0;width:100%;max-width:100%;margin:0;padding:0 5px}
.calvorix-doc-panel{max-width:100%;min-width:0}
.calvorix-xlsx-preview,.calvorix-printed-page{width:100% !important;min-width:0;overflow:hidden !important;padding:0;border-radius:4px;box-sizing:border-box;background:#fff}
.calvorix-printed-page{display:block;width:100% !important;height:auto !important;max-width:100%;margin:0}
.calvorix-pictures{position:absolute;z-index:1;inset:0;pointer-events:none;overflow:hidden}
.calvorix-pictures>div{position:absolute}.calvorix-pictures img{width:100%;height:100%;object-fit:fill;-webkit-user-select:none;user-select:none}
.calvorix-xl{font-family:Calibri,Arial,sans-serif;font-size:11pt;table-layout:fixed;width:100%;min-width:0;max-width:100%;border-collapse:collapse;border-spacing:0;background:#fff;color:inherit}
.calvorix-xl td{padding:0;vertical-align:bottom;overflow:hidden;background:#fff;border:none;height:24px}
@media (max-width: 700px){main{padding:0 2px}}</style></head>
<body>
""");
        }

        // Replace only touches {{WIDTH}} and {{HEIGHT}} tokens already in the builder and leaves
        // other text unchanged; the values are the scaled grid size to one decimal.
        html.Replace("{{WIDTH}}", renderedWidth.ToString("0.0", CultureInfo.InvariantCulture));
        html.Replace("{{HEIGHT}}", renderedHeight.ToString("0.0", CultureInfo.InvariantCulture));
        // One col per column at its scaled width, formatted with the invariant culture so the
        // decimal point stays a dot whatever the locale.
        foreach (var width in widths)
        {
            html.Append($"<col style=\"width:{(width * scale).ToString("0.0", CultureInfo.InvariantCulture)}px\">");
        }

        html.Append("</colgroup>");
        for (var row = RowStart; row <= RowEnd; row++)
        {
            // Each row gets a tr with its scaled height, even when every cell in it is covered by
            // a merge from above.
            html.Append($"<tr style=\"height:{(heights[row - 1] * scale).ToString("0.0", CultureInfo.InvariantCulture)}px\">");
            for (var column = ColStart; column <= ColEnd; column++)
            {
                if (covered.Contains((row, column)))
                {
                    continue;
                }

                var cell = sheet.Cell(row, column);
                var hasMerge = merged.TryGetValue((row, column), out var mergedSize);
                html.Append("<td");
                if (hasMerge)
                {
                    // Merge anchors span their rows and columns; the covered cells were skipped
                    // above, so the table's cell grid stays consistent.
                    html.Append($" rowspan=\"{mergedSize.Rows}\" colspan=\"{mergedSize.Columns}\"");
                }

                var style = cell.Style;
                html.Append(" style=\"");
                var width = heights.Skip(row - 1).Take(hasMerge ? mergedSize.Rows : 1).Sum() * scale;
                html.Append($"width:{width.ToString("0.0", CultureInfo.InvariantCulture)}px;min-width:{width.ToString("0.0", CultureInfo.InvariantCulture)}px;");
                // Same font-size rule as the SVG path: points to pixels at 96/72, times scale,
                // floored at 3.
                html.Append($"font-family:{WebUtility.HtmlEncode(style.Font.FontName)};font-size:{Math.Max(3, style.Font.FontSize * 96 / 72 * scale).ToString("0.#", CultureInfo.InvariantCulture)}px;");
                if (style.Font.Bold)
                {
                    html.Append("font-weight:700;");
                }

                if (style.Font.Italic)
                {
                    html.Append("font-style:italic;");
                }

                if (style.Font.Underline != XLFontUnderlineValues.None)
                {
                    html.Append("text-decoration:underline;");
                }

                // Text colours that are not explicit RGB leave color unset; fills are written only
                // when a pattern is set and the colour is RGB.
                AddCss(html, "color", style.Font.FontColor);
                if (style.Fill.PatternType != XLFillPatternValues.None)
                {
                    AddCss(html, "background", style.Fill.BackgroundColor);
                }

                // The Align overload is chosen by enum type: horizontal values become text-align,
                // vertical ones vertical-align.
                html.Append($"text-align:{Align(style.Alignment.Horizontal)};vertical-align:{Align(style.Alignment.Vertical)};");
                Border(html, "border-top", style.Border.TopBorder, style.Border.TopBorderColor);
                Border(html, "border-right", style.Border.RightBorder, style.Border.RightBorderColor);
                Border(html, "border-bottom", style.Border.BottomBorder, style.Border.BottomBorderColor);
                Border(html, "border-left", style.Border.LeftBorder, style.Border.LeftBorderColor);
                // Cell text uses the current culture as in the SVG path and is HTML-encoded; no
                // line wrapping is computed here.
                html.Append($"\">{WebUtility.HtmlEncode(cell.GetFormattedString(CultureInfo.CurrentCulture))}</td>");
            }

            html.Append("</tr>");
        }

        html.Append("</table></div>");
        // Positions are percentages of the unscaled grid, so they follow the table at any
        // displayed size. Example: a picture at left 138 in a 3840-wide grid gets left 3.5938%.
        foreach (var picture in pictures)
        {
            var left = picture.Left / sourceWidth * 100;
            var top = picture.Top / sourceHeight * 100;
            var width = picture.Width / sourceWidth * 100;
            var height = picture.Height / sourceHeight * 100;
            html.Append($"<img src=\"data:{picture.ContentType};base64,{picture.Base64}\" alt=\"\" style=\"position:absolute;left:{left.ToString("0.0000", CultureInfo.InvariantCulture)}%;top:{top.ToString("0.0000", CultureInfo.InvariantCulture)}%;width:{width.ToString("0.0000", CultureInfo.InvariantCulture)}%;height:{height.ToString("0.0000", CultureInfo.InvariantCulture)}%\"/>");
        }

        html.Append(forPdf ? "</body></html>" : "</div></div></main></body></html>");
        return html.ToString();
    }

    /// <summary>
    /// Reads picture placements directly from the .xlsx package as a zip archive. For each drawing
    /// part it loads the matching relationships and keeps image targets by Id, then walks the
    /// anchors: the blip's embed Id finds the image entry, the from cell plus offsets gives the
    /// top-left in grid pixels, and ext or to gives the size. columns and rows are the unscaled
    /// pixel sizes; maximumWidth and maximumHeight are their totals. Unresolvable anchors are
    /// skipped rather than failing.
    /// </summary>
    private static List<EmbeddedImage> LoadPictures(string workbookPath, IReadOnlyList<int> columns, IReadOnlyList<int> rows, int maximumWidth, int maximumHeight)
    {
        using var archive = ZipFile.OpenRead(workbookPath);
        var pictures = new List<EmbeddedImage>();
        // Matches parts such as xl/drawings/drawing1.xml; relationship files live under _rels and
        // end in .rels, so this filter leaves them out.
        foreach (var entry in archive.Entries.Where(entry => entry.FullName.StartsWith("xl/drawings/drawing", StringComparison.OrdinalIgnoreCase) && entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
        {
            // Folder of the drawing part, e.g. xl/drawings, used to resolve relative relationship
            // targets.
            var directory = entry.FullName[..entry.FullName.LastIndexOf('/')];
            // The relationships part sits in a _rels folder beside the part. For example,
            // xl/drawings/drawing1.xml becomes xl/drawings/_rels/drawing1.xml.rels. Parts
            // without one are skipped.
            var relationshipPath = entry.FullName.Insert(entry.FullName.LastIndexOf("/", StringComparison.Ordinal) + 1, "_rels/") + ".rels";
            var relationshipEntry = archive.GetEntry(relationshipPath);
            if (relationshipEntry is null)
            {
                continue;
            }

            XDocument relationships;
            using (var relationshipStream = relationshipEntry.Open())
            {
                relationships = XDocument.Load(relationshipStream);
            }

            // Keeps relationships whose Type ends in /image and whose Id is not blank, mapping Id
            // to the target's archive path. A part with no root element gives an empty map;
            // ToDictionary throws if two kept relationships share an Id.
            var targets = relationships.Root?.Elements(XName.Get("Relationship", RelationshipNamespace))
                                            .Where(relationship => ((string?)relationship.Attribute("Type"))?.EndsWith("/image", StringComparison.Ordinal) == true)
                                            .Where(relationship => !string.IsNullOrWhiteSpace((string?)relationship.Attribute("Id")))
                                            .ToDictionary(relationship => (string)relationship.Attribute("Id")!, relationship => ResolvePath(directory, (string)relationship.Attribute("Target")!), StringComparer.Ordinal)
                          ?? new Dictionary<string, string>(StringComparer.Ordinal);
            XDocument drawing;
            using (var drawingStream = entry.Open())
            {
                drawing = XDocument.Load(drawingStream);
            }

            // Each direct child of the drawing root is treated as an anchor and only its first
            // blip is used; anchors with no blip, or an embed Id not in the map, are skipped.
            foreach (var anchor in drawing.Root?.Elements() ?? Enumerable.Empty<XElement>())
            {
                var embed = (string?)anchor.Descendants(XName.Get("blip", MainNamespace)).FirstOrDefault()?.Attribute(XName.Get("embed", OfficeRelationshipNamespace));
                if (embed is null || !targets.TryGetValue(embed, out var targetPath))
                {
                    continue;
                }

                var imageEntry = archive.GetEntry(targetPath);
                if (imageEntry is null)
                {
                    continue;
                }

                // An anchor without a from element has no cell position and is skipped.
                var from = anchor.Element(XName.Get("from", DrawingNamespace));
                if (from is null)
                {
                    continue;
                }

                // from col and row are zero-based, so Take(col) sums the widths of the columns to
                // the left; indices past the grid are clamped to its size. Offsets are EMUs, 9,525
                // per pixel at 96 dpi. Example: col 2 with colOff 95250 and 64-pixel columns gives
                // 64 + 64 + 10 = 138.
                var x = Int(from, "col");
                var y = Int(from, "row");
                double left = columns.Take(Math.Clamp(x, 0, columns.Count)).Sum() + Int(from, "colOff") / 9_525.0;
                double top = rows.Take(Math.Clamp(y, 0, rows.Count)).Sum() + Int(from, "rowOff") / 9_525.0;
                double width, height;
                // ext gives the size directly as cx and cy attributes in EMUs; a missing or
                // unreadable value becomes 0 and the size check below then drops the picture.
                var extension = anchor.Element(XName.Get("ext", DrawingNamespace));
                if (extension is not null)
                {
                    width = Emu(extension, "cx") / 9_525.0;
                    height = Emu(extension, "cy") / 9_525.0;
                }
                else
                {
                    // Without ext, the size is the distance from the from point to the to point,
                    // measured the same way; anchors with neither are skipped.
                    var to = anchor.Element(XName.Get("to", DrawingNamespace));
                    if (to is null)
                    {
                        continue;
                    }

                    var toColumn = Math.Clamp(Int(to, "col"), 0, columns.Count);
                    var toRow = Math.Clamp(Int(to, "row"), 0, rows.Count);
                    width = columns.Take(toColumn).Sum() + Int(to, "colOff") / 9_525.0 - left;
                    height = rows.Take(toRow).Sum() + Int(to, "rowOff") / 9_525.0 - top;
                }

                // Drops zero or negative sizes and pictures starting at or beyond the grid's right
                // or bottom edge; one that starts inside but reaches past the edge keeps its full
                // size.
                if (width <= 0 || height <= 0 || left >= maximumWidth || top >= maximumHeight)
                {
                    continue;
                }

                // The content type comes from the file extension alone; anything other than jpg,
                // jpeg, gif or bmp is labelled image/png.
                var image = Path.GetExtension(targetPath).ToLowerInvariant();
                var contentTypeBase = image switch
                {
                    ".jpg" or ".jpeg" => "image/jpeg",
                    ".gif" => "image/gif",
                    ".bmp" => "image/bmp",
                    _ => "image/png"
                };
                // Each image is copied whole into memory and base64-encoded, so the output grows
                // by about four thirds of the image's size per picture.
                using var imageStream = imageEntry.Open();
                using var imageData = new MemoryStream();
                imageStream.CopyTo(imageData);
                pictures.Add(new EmbeddedImage(
                    Convert.ToBase64String(imageData.ToArray()),
                    contentTypeBase,
                    left,
                    top,
                    width,
                    height));
            }
        }

        return pictures;
    }

    /// <summary>
    /// Joins a relationship target onto the drawing part's folder, applying . and .. segments. For
    /// base xl/drawings and target ../media/image1.png the parts go xl, drawings → xl → xl, media,
    /// image1.png, giving xl/media/image1.png. A .. with nothing left to remove is ignored, and
    /// empty segments from doubled slashes are dropped.
    /// </summary>
    private static string ResolvePath(string baseDirectory, string target)
    {
        var parts = new List<string>(baseDirectory.Split('/', StringSplitOptions.RemoveEmptyEntries));
        foreach (var part in target.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            if (part == "..")
            {
                if (parts.Count > 0)
                {
                    parts.RemoveAt(parts.Count - 1);
                }
            }
            else if (part != ".")
            {
                parts.Add(part);
            }
        }

        return string.Join('/', parts);
    }

    /// <summary>
    /// Parses the text of a child element in the drawing namespace (col, row, colOff, rowOff) as an
    /// int; a missing element or non-numeric text gives 0.
    /// </summary>
    private static int Int(XElement parent, string name) =>
        int.TryParse(parent.Element(XName.Get(name, DrawingNamespace))?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

    /// <summary>
    /// Unlike Int, this reads an unqualified attribute such as cx or cy, as a long; missing or
    /// non-numeric gives 0.
    /// </summary>
    private static long Emu(XElement parent, string name) =>
        long.TryParse((string?)parent.Attribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0L;

    /// <summary>
    /// Converts a column width in characters to pixels: widths of 1 or more get 7 pixels per
    /// character plus 5 (10 → 75); narrower widths get 12 per character with a minimum of 1 (0.5 →
    /// 6, 0 → 1).
    /// </summary>
    private static int ColumnPixels(double excelWidth) => excelWidth < 1 ? Math.Max(1, (int)Math.Round(excelWidth * 12, MidpointRounding.AwayFromZero)) : 5 + (int)Math.Round(excelWidth * 7, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Row height in points to pixels at 96/72; zero or negative heights count as 15 points, giving
    /// 20 pixels. 12 points gives 16.
    /// </summary>
    private static int RowPixels(double points) => (int)Math.Round((points <= 0 ? 15 : points) * 96 / 72, MidpointRounding.AwayFromZero);

    /// <summary>
    /// One decimal, invariant culture, so SVG numbers always use a dot: 469.66 → 469.7.
    /// </summary>
    private static string N(double value) => value.ToString("0.0", CultureInfo.InvariantCulture);

    /// <summary>
    /// Only explicit RGB colours become #RRGGBB (pure red → #FF0000); theme and indexed colours
    /// return null so each caller applies its own default.
    /// </summary>
    private static string? Css(XLColor color) => color.ColorType == XLColorType.Color ? $"#{color.Color.R:X2}{color.Color.G:X2}{color.Color.B:X2}" : null;

    /// <summary>
    /// Draws one side of a cell box as an SVG line. Widths follow the border style and shrink with
    /// the grid scale, floored at 0.3: at scale 0.1927, Thin (1) and Medium (1.5) both end at 0.3,
    /// and the remaining styles (2) at 0.385, written as 0.4. Dash lengths are not scaled.
    /// </summary>
    private static void Border(System.Text.StringBuilder svg, double x, double y, double width, double height, string side, XLBorderStyleValues style, XLColor color, double scale)
    {
        if (style == XLBorderStyleValues.None)
        {
            return;
        }

        // Any side name other than top, right or bottom draws the left edge.
        var (x1, y1, x2, y2) = side switch
        {
            "top" => (x, y, x + width, y),
            "right" => (x + width, y, x + width, y + height),
            "bottom" => (x, y + height, x + width, y + height),
            _ => (x, y, x, y + height)
        };
        var pixels = (style switch
        {
            XLBorderStyleValues.Hair => 0.5,
            XLBorderStyleValues.Thin or XLBorderStyleValues.Dotted or XLBorderStyleValues.Dashed => 1,
            XLBorderStyleValues.Medium or XLBorderStyleValues.MediumDashDot or XLBorderStyleValues.MediumDashDotDot or XLBorderStyleValues.MediumDashed => 1.5,
            _ => 2
        }) * scale;
        // Dotted gets 1 2 and every dashed variant 4 2; all other styles get no stroke-dasharray
        // attribute.
        var dash = style == XLBorderStyleValues.Dotted ? "1 2" : style is XLBorderStyleValues.Dashed or XLBorderStyleValues.MediumDashDot or XLBorderStyleValues.MediumDashDotDot or XLBorderStyleValues.MediumDashed ? "4 2" : "none";
        svg.Append($"<line x1=\"{N(x1)}\" y1=\"{N(y1)}\" x2=\"{N(x2)}\" y2=\"{N(y2)}\" stroke=\"{Css(color) ?? "#000"}\" stroke-width=\"{N(Math.Max(0.3, pixels))}\"{(dash == "none" ? "" : $" stroke-dasharray=\"{dash}\"")}/>");
    }

    /// <summary>
    /// Splits cell text into paragraphs at \n after removing \r. When wrap is false each paragraph
    /// stays one line whatever its length. Otherwise capacity estimates characters per line by
    /// treating each character as 0.55 font sizes wide: width 60 and font size 10 give 60 / 5.5 →
    /// 10 characters, and never fewer than 1.
    /// </summary>
    private static List<string> Wrap(string value, bool wrap, double width, double fontSize)
    {
        var lines = new List<string>();
        var capacity = Math.Max(1, (int)(width / Math.Max(1, fontSize * 0.55)));
        foreach (var paragraph in value.Replace("\r", string.Empty, StringComparison.Ordinal).Split('\n'))
        {
            if (!wrap || paragraph.Length <= capacity)
            {
                lines.Add(paragraph);
                continue;
            }

            var builder = new System.Text.StringBuilder();
            // Words are packed greedily with single spaces; consecutive spaces yield empty words,
            // which add an extra space when the line already has text.
            foreach (var word in paragraph.Split(' '))
            {
                // Flushes the current line when a space plus the next word would pass capacity.
                if (builder.Length > 0 && builder.Length + word.Length + 1 > capacity)
                {
                    lines.Add(builder.ToString());
                    builder.Clear();
                }

                // A word longer than a whole line is cut into capacity-sized pieces, each on its
                // own line; with capacity 10 a 24-letter word becomes lines of 10, 10 and 4, and
                // the last piece is not joined with later words.
                if (word.Length > capacity)
                {
                    if (builder.Length > 0)
                    {
                        lines.Add(builder.ToString());
                        builder.Clear();
                    }

                    for (var start = 0; start < word.Length; start += capacity)
                    {
                        lines.Add(word.Substring(start, Math.Min(capacity, word.Length - start)));
                    }
                }
                else
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(' ');
                    }

                    builder.Append(word);
                }
            }

            // Flushes what remains of the paragraph's last line.
            if (builder.Length > 0)
            {
                lines.Add(builder.ToString());
            }
        }

        return lines;
    }

    /// <summary>
    /// CSS text-align; every value other than Center, CenterContinuous and Right becomes left.
    /// </summary>
    private static string Align(XLAlignmentHorizontalValues value) => value switch
    {
        XLAlignmentHorizontalValues.Center or XLAlignmentHorizontalValues.CenterContinuous => "center",
        XLAlignmentHorizontalValues.Right => "right",
        _ => "left"
    };

    /// <summary>
    /// CSS vertical-align; every value other than Top and Bottom, Center and Justify included,
    /// becomes middle.
    /// </summary>
    private static string Align(XLAlignmentVerticalValues value) => value switch
    {
        XLAlignmentVerticalValues.Top => "top",
        XLAlignmentVerticalValues.Bottom => "bottom",
        _ => "middle"
    };

    /// <summary>
    /// Appends property:#RRGGBB; for explicit RGB colours only; other colour types add nothing,
    /// leaving the property unset.
    /// </summary>
    private static void AddCss(System.Text.StringBuilder html, string property, XLColor color)
    {
        if (color.ColorType == XLColorType.Color)
        {
            html.Append($"{property}:#{color.Color.R.ToString("X2", CultureInfo.InvariantCulture)}{color.Color.G.ToString("X2", CultureInfo.InvariantCulture)}{color.Color.B.ToString("X2", CultureInfo.InvariantCulture)};");
        }
    }

    /// <summary>
    /// CSS counterpart of the SVG Border, writing e.g. border-top:1pt solid #000; with widths in
    /// points chosen by style and not multiplied by the grid scale; non-RGB colours fall back to
    /// #000.
    /// </summary>
    private static void Border(System.Text.StringBuilder html, string property, XLBorderStyleValues style, XLColor color)
    {
        if (style == XLBorderStyleValues.None)
        {
            return;
        }

        var width = style switch
        {
            XLBorderStyleValues.Hair => "0.5pt",
            XLBorderStyleValues.Thin or XLBorderStyleValues.Dashed or XLBorderStyleValues.Dotted => "1pt",
            XLBorderStyleValues.Medium or XLBorderStyleValues.MediumDashDot or XLBorderStyleValues.MediumDashDotDot or XLBorderStyleValues.MediumDashed => "1.5pt",
            _ => "2pt"
        };
        var lineStyle = style == XLBorderStyleValues.Dotted ? "dotted" : style is XLBorderStyleValues.Dashed or XLBorderStyleValues.MediumDashDot or XLBorderStyleValues.MediumDashDotDot or XLBorderStyleValues.MediumDashed ? "dashed" : "solid";
        html.Append($"{property}:{width} {lineStyle} ");
        if (color.ColorType == XLColorType.Color)
        {
            html.Append($"#{color.Color.R.ToString("X2", CultureInfo.InvariantCulture)}{color.Color.G.ToString("X2", CultureInfo.InvariantCulture)}{color.Color.B.ToString("X2", CultureInfo.InvariantCulture)}");
        }
        else
        {
            html.Append("#000");
        }

        html.Append(';');
    }

    /// <summary>
    /// Image bytes as base64 with their MIME type, plus the box in unscaled grid pixels measured
    /// from the top-left corner of cell A1.
    /// </summary>
    private sealed record EmbeddedImage(string Base64, string ContentType, double Left, double Top, double Width, double Height);
}
