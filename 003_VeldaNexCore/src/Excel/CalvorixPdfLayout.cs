/*
 * Holds the mud-report page-setup rules and applies them three ways: through ClosedXML on a
 * worksheet, through COM on a live Excel sheet, and by editing workbook.xml inside a saved xlsx.
 * Both ClosedXML entry points share ApplyMudReportPdf for paper, orientation and margins, then
 * differ in fit and centering. Margins are kept in centimeters and converted: to inches for
 * ClosedXML and to points for COM. The xlsx patch rewrites _FilterDatabase defined names with
 * regular expressions and replaces the zip entry only when the text actually changed.
 */
using System.IO.Compression;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Page setup for the PDF export of the mud report:
/// legal paper; 1 cm margins; fit to one page; center h and center v; every page no header/footer.
/// </summary>
internal static class CalvorixPdfLayout
{
    /// <summary>
    /// Columns A to BH and rows 1 to 105. The ClosedXML setup, the COM setup and the XML patch all
    /// use this range.
    /// </summary>
    public const string MudReportPrintArea = "A1:BH105";
    private const double CentimetersPerInch = 2.54;

    /// <summary>Page margin in centimeters.</summary>
    public const double MarginCentimeters = 1d;

    /// <summary>Header/footer distance in centimeters.</summary>
    public const double HeaderFooterCentimeters = 0.8;

    private const int ExcelPaperLegal = 5;
    private const int FitToOnePage = 1;

    /// <summary>Points per centimeter.</summary>
    private const double Points = 72.0 / CentimetersPerInch;

    /// <summary>
    /// 1 / 2.54 ≈ 0.394 in for the page margins and 0.8 / 2.54 ≈ 0.315 in for the header and footer
    /// distance.
    /// </summary>
    public static double MarginInches => MarginCentimeters / CentimetersPerInch;

    public static double HeaderFooterInches => HeaderFooterCentimeters / CentimetersPerInch;

    /// <summary>
    /// Portrait, PrintArea=A1:BH105, fit to one page, CenterH/CenterV, no header/footer.
    /// </summary>
    public static void ApplyCalvorixPdf(ClosedXML.Excel.IXLWorksheet ws)
    {
        // The shared paper and margin setup runs first. The existing print areas are cleared
        // before the single range is added, so only that range remains.
        ApplyMudReportPdf(ws, ClosedXML.Excel.XLPageOrientation.Portrait);
        ws.PageSetup.FitToPages(FitToOnePage, FitToOnePage);
        ws.PageSetup.CenterHorizontally = true;
        ws.PageSetup.CenterVertically = true;
        ws.PageSetup.Header.Clear(ClosedXML.Excel.XLHFOccurrence.AllPages);
        ws.PageSetup.Footer.Clear(ClosedXML.Excel.XLHFOccurrence.AllPages);
        ws.PageSetup.PrintAreas.Clear();
        ws.PageSetup.PrintAreas.Add(MudReportPrintArea);
    }

    public static void ApplyCenteringPdf(ClosedXML.Excel.IXLWorksheet ws)
    {
        ApplyMudReportPdf(ws, ClosedXML.Excel.XLPageOrientation.Landscape);
        // Landscape, with 0 pages wide leaving the width unconstrained and the height limited to
        // one page. Headers, footers and the print area are left untouched.
        ws.PageSetup.FitToPages(0, FitToOnePage);
        ws.PageSetup.CenterHorizontally = false;
        ws.PageSetup.CenterVertically = false;
    }

    private static void ApplyMudReportPdf(ClosedXML.Excel.IXLWorksheet ws, ClosedXML.Excel.XLPageOrientation orientation)
    {
        ws.PageSetup.PaperSize = ClosedXML.Excel.XLPaperSize.LegalPaper;
        ws.PageSetup.PageOrientation = orientation;
        ws.PageSetup.Margins.Left = MarginInches;
        ws.PageSetup.Margins.Right = MarginInches;
        ws.PageSetup.Margins.Top = MarginInches;
        ws.PageSetup.Margins.Bottom = MarginInches;
        ws.PageSetup.Margins.Header = HeaderFooterInches;
        ws.PageSetup.Margins.Footer = HeaderFooterInches;
    }

    /// <summary>Adjust print area attributes after ClosedXML regeneration.</summary>
    public static void PatchPrintAreaDefinedName(string xlsxPath)
    {
        // The zip is opened in update mode. If xl/workbook.xml is absent, the first entry whose
        // name starts with xl/workbook and ends in .xml is used. With no such entry, nothing
        // changes.
        using var archive = ZipFile.Open(xlsxPath, ZipArchiveMode.Update);
        var entry = archive.GetEntry("xl/workbook.xml")
            ?? archive.Entries.FirstOrDefault(e =>
                e.FullName.StartsWith("xl/workbook", StringComparison.OrdinalIgnoreCase) &&
                e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
        if (entry == null) return;

        string xml;
        using (var reader = new StreamReader(entry.Open()))
            xml = reader.ReadToEnd();

        // First, hidden="1" is stripped from a _FilterDatabase opening tag while the rest of the
        // tag is kept. Then the print-area pass runs. Finally, any self-closing _FilterDatabase
        // element that still carries hidden="1" is removed entirely.
        var updated = System.Text.RegularExpressions.Regex.Replace(xml,
            @"(?i)(<definedName\b[^>]*\bname=""_xlnm\._FilterDatabase""[^>]*)(\bhidden=""1"")([^>]*>)",
            "$1$3");
        updated = PatchPrintAreaDefinitions(updated);
        updated = System.Text.RegularExpressions.Regex.Replace(updated,
            @"(?i)<definedName\b[^>]*\bname=""_xlnm\._FilterDatabase""[^>]*(\bhidden=""1"")[^>]*/>",
            string.Empty);
        // When no pass changed the text, the archive is left as it was; otherwise the entry is
        // deleted and recreated under the same name with the new text.
        if (updated == xml) return;

        entry.Delete();
        using var writer = new StreamWriter(archive.CreateEntry(entry.FullName, CompressionLevel.Optimal).Open());
        writer.Write(updated);
    }

    private static string PatchPrintAreaDefinitions(string xml)
    {
        // This finds the first _FilterDatabase element that has content. If that element still
        // contains hidden="1", the whole document is returned unchanged. Otherwise xpacket end
        // markers and hidden attributes are removed inside the match, and the result is spliced
        // back in at the same index.
        var print = System.Text.RegularExpressions.Regex.Match(xml,
            @"(?is)<definedName\b[^>]*\bname=""_xlnm\._FilterDatabase""[^>]*>.*?</definedName>");

        if (print.Success)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(print.Value, @"(?i)\bhidden=""1"""))
                return xml;

            var keep = System.Text.RegularExpressions.Regex.Replace(print.Value,
                @"\s*<\?xpacket\s+end=""w""\?>", string.Empty);
            keep = System.Text.RegularExpressions.Regex.Replace(keep,
                @"\s+hidden=""1""", string.Empty);
            return xml.Remove(print.Index, print.Length).Insert(print.Index, keep);
        }

        // This path is taken only when there is no element with content; group 1 captures the
        // attribute text after the name of a self-closing element.
        var stray = System.Text.RegularExpressions.Regex.Match(xml,
            @"(?i)<definedName\b[^>]*\bname=""_xlnm\._FilterDatabase""([^>]*)/>");

        if (!stray.Success)
            return xml;

        // The captured attributes plus localSheetId="0" form both the new element's attribute list
        // and part of the closing sequence searched for below.
        string localSheetId = stray.Groups[1].Success
            ? stray.Groups[1].Value + @" localSheetId=""0"""
            : string.Empty;
        string definedName = "<definedName" + localSheetId + ">" + MudReportPrintArea + "</definedName>";
        if (stray.Groups[2].Value == "/")
        {
            var compact = stray.Value;
            string open = compact[..^2].TrimEnd() + ">";
            return xml.Remove(stray.Index, stray.Length).Insert(stray.Index, open + definedName + "</definedName>" + localSheetId + "</definedName>");
        }

        // The new element, which wraps MudReportPrintArea, is inserted only where that exact
        // closing sequence follows the match; otherwise the text is returned unchanged.
        int explicitClose = xml.IndexOf("</definedName>" + localSheetId + "</definedName>", stray.Index, StringComparison.Ordinal);
        if (explicitClose >= 0)
            return xml.Insert(explicitClose, definedName);

        return xml;
    }

    /// <summary>Applies the same PDF page setup to an Excel COM worksheet.</summary>
    public static void ApplyCalvorixPdfToComSheet(object worksheet)
    {
        // This mirrors the ClosedXML setup but in COM units: paper and orientation as numbers,
        // margins in points. Zoom must be false for the FitToPages values to take effect.
        var pageSetup = worksheet.GetType().InvokeMember("PageSetup", System.Reflection.BindingFlags.GetProperty, null, worksheet, null)!;
        SetComProperty(pageSetup, "PaperSize", ExcelPaperLegal);
        SetComProperty(pageSetup, "Orientation", 1);
        SetComProperty(pageSetup, "PrintArea", MudReportPrintArea);
        SetComProperty(pageSetup, "Zoom", false);
        SetComProperty(pageSetup, "FitToPagesWide", FitToOnePage);
        SetComProperty(pageSetup, "FitToPagesTall", FitToOnePage);
        SetComProperty(pageSetup, "LeftMargin", Points);
        SetComProperty(pageSetup, "RightMargin", Points);
        SetComProperty(pageSetup, "TopMargin", Points);
        SetComProperty(pageSetup, "BottomMargin", Points);
        // 0.8 cm × 28.35 ≈ 22.68 points for both the header and footer distances.
        SetComProperty(pageSetup, "HeaderMargin", HeaderFooterCentimeters * Points);
        SetComProperty(pageSetup, "FooterMargin", HeaderFooterCentimeters * Points);
        SetComProperty(pageSetup, "CenterHorizontally", true);
        SetComProperty(pageSetup, "CenterVertically", true);
        // Empty strings in all six header and footer slots give the same result as clearing them
        // on every page in ApplyCalvorixPdf.
        SetComProperty(pageSetup, "LeftHeader", string.Empty);
        SetComProperty(pageSetup, "CenterHeader", string.Empty);
        SetComProperty(pageSetup, "RightHeader", string.Empty);
        SetComProperty(pageSetup, "LeftFooter", string.Empty);
        SetComProperty(pageSetup, "CenterFooter", string.Empty);
        SetComProperty(pageSetup, "RightFooter", string.Empty);
    }

    private static void SetComProperty(object target, string name, object value)
        => target.GetType().InvokeMember(name, System.Reflection.BindingFlags.SetProperty, null, target, new[] { value });
}
