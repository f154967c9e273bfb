/*
 * Applies one print layout to the report workbooks in three ways: through ClosedXML page setup
 * before saving, by patching the saved file's sheet XML inside the zip package, and through
 * late-bound Excel COM automation on a live worksheet. ApplyPrintFormat and
 * ApplyFenmeRixPrintFormat both start with ApplyStandardPage for paper, orientation and margins,
 * and differ only in fitting, centering, headers and print area. EnsureSavedPrintFormat must run
 * on a file already written to disk. It locates the report sheet through workbook.xml and its
 * relationships file, then edits that sheet's XML text with regular expressions. The COM path sets
 * the same values, but its margins are in points rather than inches.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Print layout for operator CALVORIX workbooks.
/// Legal paper, centered, 1.0 cm margins.
/// </summary>
internal static class CalvorixExcelPageSetup
{
    /// <summary>Operations sheet — full CALVORIX grid (columns A..BH).</summary>
    public const string PrintArea = "A1:BH105";

    /// <summary>
    /// Converts the centimetre constants into the inches that ClosedXML margins take.
    /// </summary>
    private const double CmPerInch = 2.54;

    /// <summary>All page margins (left, right, top, bottom) in centimetres.</summary>
    public const double MarginCm = 1.0;

    /// <summary>Header/footer band height in centimetres.</summary>
    public const double HeaderFooterCm = 0.8;

    /// <summary>
    /// Numbers passed to the COM PaperSize and Orientation properties, which take numeric
    /// enumeration values rather than ClosedXML enums.
    /// </summary>
    private const int XlPaperLegal = 5;
    private const int XlPortrait = 1;
    /// <summary>
    /// 72 points per inch divided by 2.54 cm per inch, so the 1.0 cm margin becomes about 28.35
    /// points and the 0.8 cm header band about 22.68 points for COM.
    /// </summary>
    private const double PointsPerCm = 28.346456692913385;

    /// <summary>
    /// 1.0 / 2.54 gives about 0.394 inches for margins, and 0.8 / 2.54 gives about 0.315 inches for
    /// the header and footer bands.
    /// </summary>
    public static double MarginInches => MarginCm / CmPerInch;
    public static double HeaderFooterInches => HeaderFooterCm / CmPerInch;

    public static void ApplyPrintFormat(IXLWorksheet ws)
    {
        ApplyStandardPage(ws, XLPageOrientation.Portrait);
        // Scales the print area down to exactly one page wide and one page tall.
        ws.PageSetup.FitToPages(1, 1);
        ws.PageSetup.CenterHorizontally = true;
        ws.PageSetup.CenterVertically = true;

        ws.PageSetup.Header.Clear(XLHFOccurrence.AllPages);
        ws.PageSetup.Footer.Clear(XLHFOccurrence.AllPages);

        // Clearing first leaves PrintArea as the only range, because Add on its own would append
        // it next to any existing area.
        ws.PageSetup.PrintAreas.Clear();
        ws.PageSetup.PrintAreas.Add(PrintArea);
    }

    /// <summary>
    /// Field Operations prints landscape, fitted to one page tall, not centered.
    /// </summary>
    public static void ApplyFenmeRixPrintFormat(IXLWorksheet ws)
    {
        ApplyStandardPage(ws, XLPageOrientation.Landscape);
        // Zero pages wide leaves the width unconstrained, so only the height is held to one page;
        // headers and print areas are left as they are.
        ws.PageSetup.FitToPages(0, 1);
        ws.PageSetup.CenterHorizontally = false;
        ws.PageSetup.CenterVertically = false;
    }

    /// <summary>
    /// Shared by both ClosedXML paths: legal paper, the given orientation, and the four page
    /// margins plus the header and footer bands, all in inches.
    /// </summary>
    private static void ApplyStandardPage(IXLWorksheet ws, XLPageOrientation orientation)
    {
        ws.PageSetup.PaperSize = XLPaperSize.LegalPaper;
        ws.PageSetup.PageOrientation = orientation;

        ws.PageSetup.Margins.Left = MarginInches;
        ws.PageSetup.Margins.Right = MarginInches;
        ws.PageSetup.Margins.Top = MarginInches;
        ws.PageSetup.Margins.Bottom = MarginInches;
        ws.PageSetup.Margins.Header = HeaderFooterInches;
        ws.PageSetup.Margins.Footer = HeaderFooterInches;
    }

    /// <summary>
    /// Re-opens the saved workbook as a zip package and patches the report
    /// sheet's XML in place: sets <c>fitToHeight</c> to 1, ensures
    /// <c>fitToPage="1"</c> on <c>&lt;sheetPr&gt;</c>, and empties the
    /// odd/even/first page headers. The sheet entry is only rewritten when
    /// something changed.
    /// </summary>
    public static void EnsureSavedPrintFormat(string xlsxPath)
    {
        // Update mode allows entries to be deleted and recreated, and disposing the archive at
        // method exit writes the changes back to the file.
        using var zip = System.IO.Compression.ZipFile.Open(
            xlsxPath, System.IO.Compression.ZipArchiveMode.Update);

        // Tries the sheet resolved by name first, then the fixed sheet2.xml entry, then the first
        // entry whose path starts with xl/worksheets/sheet and ends with .xml; with none of these
        // the file stays untouched.
        var sheetEntry = FindReportSheetEntry(zip)
                         ?? zip.GetEntry("xl/worksheets/sheet2.xml")
                         ?? zip.Entries.FirstOrDefault(e =>
                                e.FullName.StartsWith("xl/worksheets/sheet", StringComparison.OrdinalIgnoreCase)
                                && e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
        if (sheetEntry is null) return;

        string xml;
        using (var sr = new System.IO.StreamReader(sheetEntry.Open()))
            xml = sr.ReadToEnd();

        // Only the exact text fitToHeight="0" is rewritten, at every occurrence; any other height
        // value stays as written.
        string updated = Regex.Replace(
            xml,
            "fitToHeight=\"0\"",
            "fitToHeight=\"1\"");

        // In SpreadsheetML, the fitToPage flag on sheetPr switches on fit-to-page scaling, so
        // fitToHeight alone would not take effect.
        updated = EnsureFitToPage(updated);

        // Clear any content left in the odd/even/first page headers.
        updated = Regex.Replace(
            updated,
            @"<((?:\w+:)?(?:odd|even|first)Header)>.*?</\1>",
            "<$1></$1>");

        // Compared as plain strings, so a sheet already in the right form is never rewritten or
        // recompressed.
        if (updated == xml) return;

        // The old entry is removed and a new one is created under the same path to hold the edited
        // XML.
        sheetEntry.Delete();
        using var w = new System.IO.StreamWriter(
            zip.CreateEntry(sheetEntry.FullName, System.IO.Compression.CompressionLevel.Optimal).Open());
        // The writer is declared after the archive, so it is disposed first and the entry is
        // flushed before the archive is written out.
        w.Write(updated);
    }

    /// <summary>
    /// Sets <c>fitToPage="1"</c> on the worksheet's <c>&lt;sheetPr&gt;</c>,
    /// creating the <c>&lt;pageSetUpPr&gt;</c> child when it's missing.
    /// </summary>
    private static string EnsureFitToPage(string xml)
    {
        // Existing <pageSetUpPr> — update its fitToPage attr.
        var pageSetUpPr = Regex.Match(xml, @"<(?:(\w+):)?pageSetUpPr\b[^>]*?/?>");
        // Only the first pageSetUpPr in the document is examined; "1" or "true" already count as
        // set, so nothing is changed.
        if (pageSetUpPr.Success)
        {
            if (Regex.IsMatch(pageSetUpPr.Value, "\\bfitToPage=\"(?:1|true)\""))
                return xml;

            // Strips any existing fitToPage attribute, for example turning <pageSetUpPr
            // fitToPage="0" autoPageBreaks="0"/> into <pageSetUpPr autoPageBreaks="0"/>.
            string replaced = Regex.Replace(
                pageSetUpPr.Value,
                @"\s*\bfitToPage=""[^""]*""",
                "");
            // Puts fitToPage="1" right after the element name, which in the example gives
            // <pageSetUpPr fitToPage="1" autoPageBreaks="0"/>.
            replaced = Regex.Replace(
                replaced,
                @"^<((?:\w+:)?pageSetUpPr)",
                "<$1 fitToPage=\"1\"");

            // Splices the rewritten tag back in at the matched index and length, leaving the rest
            // of the XML byte-for-byte unchanged.
            return xml.Remove(pageSetUpPr.Index, pageSetUpPr.Length)
                      .Insert(pageSetUpPr.Index, replaced);
        }

        // No <pageSetUpPr>; add one inside the <sheetPr> element. A
        // self-closing <sheetPr/> is expanded so the result stays valid XML.
        var sheetPr = Regex.Match(xml, @"<(?:(\w+):)?sheetPr\b[^>]*?(/?)>");
        if (!sheetPr.Success)
            return xml;

        // Reuses the sheetPr namespace prefix, so the new child and any closing tag match the
        // element they belong to.
        string prefix = sheetPr.Groups[1].Success
            ? sheetPr.Groups[1].Value + ":"
            : "";
        string fitToPage = $"<{prefix}pageSetUpPr fitToPage=\"1\" />";
        // Group 2 holds "/" only when sheetPr is self-closing and so has no closing tag to insert
        // before.
        if (sheetPr.Groups[2].Value == "/")
        {
            string openingTag = sheetPr.Value;
            // Drops the trailing "/>" and closes the tag, so <sheetPr /> becomes
            // <sheetPr><pageSetUpPr fitToPage="1" /></sheetPr>.
            string expandedOpeningTag = openingTag[..^2].TrimEnd() + ">";
            return xml.Remove(sheetPr.Index, sheetPr.Length)
                      .Insert(sheetPr.Index, expandedOpeningTag + fitToPage + "</" + prefix + "sheetPr>");
        }

        // Appending just before </sheetPr> makes pageSetUpPr the last child, which is where the
        // schema sequence (tabColor, outlinePr, pageSetUpPr) places it.
        int closeTag = xml.IndexOf("</" + prefix + "sheetPr>", sheetPr.Index, StringComparison.Ordinal);
        if (closeTag >= 0)
            return xml.Insert(closeTag, fitToPage);

        // A sheetPr with no closing tag after it leaves the XML unchanged.
        return xml;
    }

   /// <summary>
   /// Maps a sheet name to its zip entry. It finds the sheet element by name in workbook.xml, takes
   /// its r:id, finds the matching Relationship in the rels file, and turns its Target into an
   /// archive path. Candidates are tried in list order and the first entry that exists wins; if
   /// either workbook part is missing, it returns null.
   /// </summary>
   private static System.IO.Compression.ZipArchiveEntry? FindReportSheetEntry(System.IO.Compression.ZipArchive zip)
{
    string? workbook = ReadEntry(zip, "xl/workbook.xml");
    string? rels = ReadEntry(zip, "xl/_rels/workbook.xml.rels");
    if (workbook is null || rels is null)
        return null;

    foreach (var sheetName in CalvorixWorkbookSheets.ReportSheetCandidates)
    {
        // The name is matched case-insensitively and regex-escaped, so names containing special
        // characters are matched literally.
        var sheetMatch = Regex.Match(
            workbook,
            @"<(?:\w+:)?sheet\b[^>]*\bname=""" + Regex.Escape(sheetName) + @"""[^>]*>",
            RegexOptions.IgnoreCase);

        if (!sheetMatch.Success)
            continue;

        // Only the literal attribute prefix "r:" is recognised here.
        var relMatch = Regex.Match(sheetMatch.Value, @"\br:id=""([^""]+)""");

        if (!relMatch.Success)
            continue;

        // If no Relationship matches, its Value is empty, so the Target match below fails and the
        // next candidate is tried.
        var relationshipMatch = Regex.Match(
            rels,
            @"<Relationship\b[^>]*\bId=""" + Regex.Escape(relMatch.Groups[1].Value) + @"""[^>]*>");

        var targetMatch = Regex.Match(relationshipMatch.Value, @"\bTarget=""([^""]+)""");

        if (!targetMatch.Success)
            continue;

        // A relative target such as worksheets/sheet2.xml becomes xl/worksheets/sheet2.xml, and an
        // absolute /xl/worksheets/sheet2.xml loses only its leading slash.
        string target = targetMatch.Groups[1].Value.TrimStart('/');

        if (!target.StartsWith("xl/", StringComparison.OrdinalIgnoreCase))
            target = "xl/" + target;

        var entry = zip.GetEntry(target);

        if (entry is not null)
            return entry;
    }

    return null;
}

/// <summary>
/// Reads a whole entry as text, or returns null when the archive has no entry with that name.
/// </summary>
private static string? ReadEntry(System.IO.Compression.ZipArchive zip, string name)
{
    var entry = zip.GetEntry(name);

    if (entry is null)
        return null;

    using var reader = new System.IO.StreamReader(entry.Open());
    return reader.ReadToEnd();
}

    /// <summary>
    /// Same setup via Excel COM automation.
    /// </summary>
    public static void ApplyPrintFormatCom(object worksheet)
    {
        // Late-bound reflection calls reach the COM PageSetup object without a compile-time
        // reference to the Excel interop types.
        var pageSetup = worksheet.GetType().InvokeMember(
            "PageSetup",
            BindingFlags.GetProperty,
            null, worksheet, null)!;

        SetCom(pageSetup, "PaperSize", XlPaperLegal);
        SetCom(pageSetup, "Orientation", XlPortrait);
        SetCom(pageSetup, "PrintArea", PrintArea);
        // Setting Zoom to false is what makes Excel honour FitToPagesWide and FitToPagesTall, so
        // it is set before them.
        SetCom(pageSetup, "Zoom", false);
        SetCom(pageSetup, "FitToPagesWide", 1);
        SetCom(pageSetup, "FitToPagesTall", 1);
        // COM margins are in points: 1.0 cm × 28.35 gives about 28.35 points.
        SetCom(pageSetup, "LeftMargin", MarginCm * PointsPerCm);
        SetCom(pageSetup, "RightMargin", MarginCm * PointsPerCm);
        SetCom(pageSetup, "TopMargin", MarginCm * PointsPerCm);
        SetCom(pageSetup, "BottomMargin", MarginCm * PointsPerCm);
        SetCom(pageSetup, "HeaderMargin", HeaderFooterCm * PointsPerCm);
        SetCom(pageSetup, "FooterMargin", HeaderFooterCm * PointsPerCm);
        SetCom(pageSetup, "CenterHorizontally", true);
        SetCom(pageSetup, "CenterVertically", true);
        // Empty strings clear all six header and footer sections.
        SetCom(pageSetup, "LeftHeader", "");
        SetCom(pageSetup, "CenterHeader", "");
        SetCom(pageSetup, "RightHeader", "");
        SetCom(pageSetup, "LeftFooter", "");
        SetCom(pageSetup, "CenterFooter", "");
        SetCom(pageSetup, "RightFooter", "");
    }

    /// <summary>
    /// Each property is set with its own late-bound call, so an exception from one set stops the
    /// sets that follow it.
    /// </summary>
    private static void SetCom(object target, string name, object value)
    {
        target.GetType().InvokeMember(
            name,
            BindingFlags.SetProperty,
            null, target, new[] { value });
    }
}
