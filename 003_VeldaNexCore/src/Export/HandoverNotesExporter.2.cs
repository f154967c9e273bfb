/*
 * Writes a shift-handover document for one well and daily report, as a Word file through OpenXML
 * or a PDF through QuestPDF. Both carry the same content: a title, a summary line with well name,
 * report number, date and measured depth converted to the display length unit, a briefing section
 * only when the briefing is not blank, and engineer notes that fall back to "(none)". Each export
 * builds its own ExportFormatHelpers, so it uses the unit context current at the time of the call.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Formulas;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace VeldaNex.Core.Export;

/// <summary>Writes shift-handover notes for a daily report to a Word or PDF file.</summary>
public static class HandoverNotesExporter
{
    /// <summary>
    /// The static constructor runs before the first use of either export method, so QuestPDF is
    /// configured before any PDF is generated.
    /// </summary>
    static HandoverNotesExporter() => QuestPdfSetup.Configure();

    public static void ExportWord(Well well, DailyReport report, string companyManBriefing, string engineerNotes, string filePath)
    {
        var helpers = new ExportFormatHelpers();
        // The using declaration disposes the package when the method ends, which finishes writing
        // the file.
        using var doc = WordprocessingDocument.Create(filePath, WordprocessingDocumentType.Document);
        var main = doc.AddMainDocumentPart();
        main.Document = new DocumentFormat.OpenXml.Wordprocessing.Document(new Body());
        var body = main.Document.Body;

        // OpenXML font sizes are in half-points, so 32 gives a 16 pt title and 22 gives 11 pt body
        // text; null text becomes empty and Preserve keeps leading and trailing spaces.
        static Paragraph P(string text, bool bold, int fontSize)
        {
            var runProps = new RunProperties(
                bold ? new Bold() : new Bold { Val = false },
                new FontSize { Val = fontSize.ToString() });
            return new Paragraph(new Run(runProps, new Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve }));
        }

        body.Append(P("Shift Handover", true, 32));
        body.Append(P($"{well.Name} | Report #{report.ReportNumber} | {report.ReportDate:yyyy-MM-dd} | MD {NumberDisplay.Format(helpers.ToDisplay(report.MeasuredDepthFt, UnitSymbols.Foot), 10)} {helpers.Units.Unit(UnitSymbols.Foot)}", false, 22));
        // An empty paragraph acts as a spacer between sections.
        body.Append(P("", false, 22));

        if (!string.IsNullOrWhiteSpace(companyManBriefing))
        {
            body.Append(P("Company Man briefing:", true, 22));
            body.Append(P(companyManBriefing, false, 22));
            body.Append(P("", false, 22));
        }

        body.Append(P("Engineer notes:", true, 22));
        body.Append(P(string.IsNullOrWhiteSpace(engineerNotes) ? "(none)" : engineerNotes, false, 22));

        main.Document.Save();
    }

    public static void ExportPdf(Well well, DailyReport report, string companyManBriefing, string engineerNotes, string filePath)
    {
        var helpers = new ExportFormatHelpers();
        // The page is US Letter with a 40-point margin and 10 pt default text; the header carries
        // the title, so the content column starts with the summary line.
        QuestPDF.Fluent.Document.Create(c =>
        {
            c.Page(p =>
            {
                p.Size(PageSizes.Letter);
                p.Margin(40);
                p.DefaultTextStyle(x => x.FontSize(10));
                p.Header().Text("Shift Handover").SemiBold().FontSize(18);
                p.Content().Column(col =>
                {
                    col.Spacing(8);
                    col.Item().Text($"{well.Name} | Report #{report.ReportNumber} | {report.ReportDate:yyyy-MM-dd} | MD {FormatMd(helpers.ToDisplay(report.MeasuredDepthFt, UnitSymbols.Foot))} {helpers.Units.Unit(UnitSymbols.Foot)}");

                    if (!string.IsNullOrWhiteSpace(companyManBriefing))
                    {
                        col.Item().PaddingTop(8).Text("Company Man briefing:").SemiBold();
                        col.Item().Text(companyManBriefing);
                    }

                    col.Item().PaddingTop(8).Text("Engineer notes:").SemiBold();
                    col.Item().Text(string.IsNullOrWhiteSpace(engineerNotes) ? "(none)" : engineerNotes);
                });
                p.Footer().AlignCenter().Text("SoldeVan Suite");
            });
        }).GeneratePdf(filePath);
    }

    /// <summary>
    /// Uses the same format call as the Word summary line, so both outputs show the depth alike.
    /// </summary>
    private static string FormatMd(decimal? value) => NumberDisplay.Format(value, 10);
}
