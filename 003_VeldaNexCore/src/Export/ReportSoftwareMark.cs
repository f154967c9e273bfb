using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace VeldaNex.Core.Export;

/// <summary>
/// 导出统一落款：灰斜体 『VeldaNex』。
/// </summary>
public static class ReportSoftwareMark
{
    /// <summary>
    /// The footer constants below repeat this text literally, so a change here must be made there
    /// too.
    /// </summary>
    public const string Text = "VeldaNex";

    /// <summary>SVG 填充色（浅灰）。</summary>
    public const string SvgFill = "#c8c8c8";

    /// <summary>
    /// Excel 页眉页脚格式码：Calibri 斜体、8 号、灰色（&amp;K 后接颜色 hex）。
    /// </summary>
    public const string ExcelCenterFooter = "&\"Calibri,Italic\"&8&KBBBBBBVeldaNex";

    /// <summary>
    /// ExcelCenterFooter 加 &amp;C 居中、并经 XML 转义后的形式。
    /// </summary>
    public const string ExcelXmlOddFooter = "&amp;C&amp;\"Calibri,Italic\"&amp;8&amp;KBBBBBBVeldaNex";

    /// <summary>QuestPDF：页脚居中的灰色斜体字。</summary>
    public static void ApplyQuestPdfFooter(PageDescriptor page)
    {
        // 8-point grey italic, in line with the Excel footer codes.
        page.Footer()
            .AlignCenter()
            .Text(Text)
            .FontSize(8)
            .Italic()
            .FontColor(Colors.Grey.Lighten2);
    }
}
