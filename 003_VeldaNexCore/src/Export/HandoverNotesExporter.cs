/*
 * Builds a handover note for a well's daily report, either as a Word document through the Open XML
 * SDK or as a Letter-size PDF through QuestPDF. Both export methods write the same content in the
 * same order: a title, then a line with the well name, report number, long date and measured depth
 * in the formatter's foot unit, then an optional company man briefing, then the engineer notes.
 * The static constructor runs the QuestPDF setup before either export method can run.
 */
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using VeldaNex.Core.Entities;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using ReportExport;

namespace VeldaNex.Core.Export;

/// <summary>
/// Exports handover notes to Word or PDF.
/// </summary>
public static partial class HandoverNotesExporter
{
    /// <summary>
    /// A static constructor runs before the first access to any member of the class, so
    /// QuestPdfSetup.Configure has finished before ExportPdf creates a document.
    /// </summary>
    static HandoverNotesExporter()
    {
        QuestPdfSetup.Configure();
    }

    public static void ExportWord(Well well, DailyReport report, string companyManBriefing, string engineerNotes, string filePath)
    {
        ValueFormatter formatter = new ValueFormatter(null);
        // The using declaration disposes the package when the method returns, which happens after
        // mainPart.Document.Save at the end.
        using var wordprocessingDocument = WordprocessingDocument.Create(filePath, WordprocessingDocumentType.Document);
        var mainPart = wordprocessingDocument.AddMainDocumentPart();
        mainPart.Document = new DocumentFormat.OpenXml.Wordprocessing.Document(new Body());
        var body = mainPart.Document.Body!;

        AddParagraph(R.Key("Handover Notes"), true, 32, body);
        // The depth is converted from feet by formatter.Value and formatted by
        // NumberDisplay.Format with 10. The PDF path reaches the same call through Format.
        AddParagraph($"{well.Name} - Report #{report.ReportNumber} - {report.ReportDate.ToString(R.Format("DateLong"))} - {NumberDisplay.Format(formatter.Value(report.MeasuredDepthFt, U.Foot), 10)} {formatter.Units.Unit(U.Foot)}", false, 22, body);
        AddParagraph(R.Empty, false, 22, body);

        // The briefing block, including its trailing blank paragraph, is left out when the
        // briefing is null, empty or whitespace. The engineer notes are always written, with a
        // placeholder text when they are blank.
        if (!string.IsNullOrWhiteSpace(companyManBriefing))
        {
            AddParagraph(R.Key("Company Man Briefing:"), true, 22, body);
            AddParagraph(companyManBriefing, false, 22, body);
            AddParagraph(R.Empty, false, 22, body);
        }

        AddParagraph(R.Key("Engineer Notes:"), true, 22, body);
        AddParagraph(string.IsNullOrWhiteSpace(engineerNotes) ? R.Key("No engineer notes entered.") : engineerNotes, false, 22, body);

        mainPart.Document.Save();
    }

    public static void ExportPdf(Well well, DailyReport report, string companyManBriefing, string engineerNotes, string filePath)
    {
        ValueFormatter formatter = new ValueFormatter(null);
        QuestPDF.Fluent.Document.Create(container =>
        {
            container.Page(page =>
            {
                page.Size(PageSizes.Letter);
                page.Margin(40);
                page.DefaultTextStyle(x => x.FontSize(10));
                page.Header().Text(R.Key("Handover Notes")).FontSize(18).SemiBold();
                page.Content().Column(column =>
                {
                    column.Spacing(8);
                    column.Item().Text($"{well.Name} - Report #{report.ReportNumber} - {report.ReportDate.ToString(R.Format("DateLong"))} - {Format(formatter.Value(report.MeasuredDepthFt, U.Foot))} {formatter.Units.Unit(U.Foot)}");
                    if (!string.IsNullOrWhiteSpace(companyManBriefing))
                    {
                        column.Item().PaddingTop(8).Text(R.Key("Company Man Briefing:")).SemiBold();
                        column.Item().Text(companyManBriefing);
                    }

                    column.Item().PaddingTop(8).Text(R.Key("Engineer Notes:")).SemiBold();
                    column.Item().Text(string.IsNullOrWhiteSpace(engineerNotes) ? R.Key("No engineer notes entered.") : engineerNotes);
                });
                ReportSoftwareMark.ApplyQuestPdfFooter(page);
            });
        }).GeneratePdf(filePath);
    }

    /// <summary>
    /// The PDF header line uses this helper, so its depth text comes from the same
    /// NumberDisplay.Format call as the Word export.
    /// </summary>
    private static string Format(decimal? value)
    {
        return NumberDisplay.Format(value, 10);
    }
}
