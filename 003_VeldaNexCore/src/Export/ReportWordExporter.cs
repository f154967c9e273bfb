/*
 * Exports drilling report data to Word (.docx) files through the Open XML SDK. ExportDailyReport
 * fills the spreadsheet template with one report, renders that workbook to SVG, and places the SVG
 * as a single full-page picture. ExportRecapSummary writes a multi-report recap as plain
 * paragraphs of formatted numbers, units and costs. Both methods create the file at filePath
 * themselves and share no state.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using ReportExport;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using JsonPropertyNames = Resources.JsonPropertyNames;

namespace VeldaNex.Core.Export;

public static class ReportWordExporter
{
    /// <summary>
    /// The steps must run in this order: resolve the template, fill a temporary workbook, render it
    /// to SVG, then build the Word package around that SVG.
    /// </summary>
    public static void ExportDailyReport(Well well, DailyReport report, string filePath)
    {
        var template = CalvorixTemplatePaths.ResolveTemplate();
        // A missing template fails here, before any temporary file or output document is created.
        if (!File.Exists(template))
            throw new FileNotFoundException(JsonPropertyNames.ReportWordExporter_CalvorixTemplateMissing_FileNotFoundException, template);

        // A GUID in the name keeps parallel exports from sharing one temporary workbook.
        var tempXlsx = Path.Combine(Path.GetTempPath(), $"SoldeVanCalvorix_{Guid.NewGuid():N}.xlsx");
        try
        {
            // The filled workbook exists only as input for the SVG renderer on the next line.
            CalvorixTemplateExporter.Export(report, well, template, tempXlsx);
            var svg = CalvorixHtmlPreviewExporter.RenderSvg(tempXlsx);

            // The output document is created only after the SVG renders, so a rendering failure
            // does not create the .docx. Because this using is scoped to the try block, the
            // package is disposed before the finally block deletes the workbook.
            using var doc = WordprocessingDocument.Create(filePath, WordprocessingDocumentType.Document);
            var main = doc.AddMainDocumentPart();

            // The SVG text is stored as UTF-8 bytes in its own image part. The drawing below
            // refers to that part by relationship ID.
            var imagePart = main.AddImagePart(ImagePartType.Svg);
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(svg)))
                imagePart.FeedData(ms);

            // The extents are in EMUs at 914,400 per inch, so 7772400 by 12801600 is 8.5 by 14
            // inches. This matches the page size set below, so the picture fills the page exactly.
            var drawing = new Drawing(
                new DW.Inline(
                    new DW.Extent
                    {
                        Cx = 7772400L,
                        Cy = 12801600L
                    },
                    new DW.DocProperties
                    {
                        Id = 1U,
                        Name = JsonPropertyNames.ReportWordExporter_CalvorixSvgImageAltText_Name
                    },
                    new DW.NonVisualGraphicFrameDrawingProperties(
                        new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(
                    new A.GraphicData(
                        new PIC.Picture(
                            new PIC.NonVisualPictureProperties(
                                new PIC.NonVisualDrawingProperties { Id = 0U, Name = JsonPropertyNames.ReportWordExporter_CalvorixSvgImageAltText_Name },
                                new PIC.NonVisualPictureDrawingProperties()),
                            new PIC.BlipFill(
                                new A.Blip { Embed = main.GetIdOfPart(imagePart) },
                                new A.Stretch(new A.FillRectangle())),
                                new PIC.ShapeProperties(
                                    new A.Transform2D(
                                        new A.Offset { X = 0L, Y = 0L },
                                        new A.Extents { Cx = 7772400L, Cy = 12801600L }),
                                    new A.PresetGeometry(new A.AdjustValueList())
                                    { Preset = A.ShapeTypeValues.Rectangle })))
                        { Uri = JsonPropertyNames.ReportWordExporter_GraphicDataUri_HttpsSchemas_OpenXmlOrgDrawingmlPresentationml2006Picture })));

            // Page size is in twentieths of a point at 1,440 per inch, so 12240 by 20160 is the
            // same 8.5 by 14 inches as the image. With all margins at zero, no white border is
            // left around the picture.
            var sectPr = new SectionProperties(
                new PageSize
                {
                    Width = 12240U,
                    Height = 20160U,
                    Orient = PageOrientationValues.Portrait
                },
                new PageMargin
                {
                    Top = 0,
                    Bottom = 0,
                    Left = 0U,
                    Right = 0U,
                    Header = 0U,
                    Footer = 0U,
                    Gutter = 0U
                });

            // The single paragraph uses exact line spacing, and its before, after and line values
            // all come from one shared constant. The section properties are the last child of the
            // body, where they apply to the whole document.
            main.Document = new Document(
                new Body(
                    new Paragraph(
                        new ParagraphProperties(
                            new SpacingBetweenLines
                            {
                                Before = JsonPropertyNames.ZeroString,
                                After = JsonPropertyNames.ZeroString,
                                Line = JsonPropertyNames.ZeroString,
                                LineRule = LineSpacingRuleValues.Exact
                            }),
                        new Run(drawing)),
                    sectPr));

            // Saving writes the document XML into the main part. The package itself is written out
            // when the using declaration disposes doc.
            doc.MainDocumentPart!.Document.Save();
        }
        finally
        {
            // This runs on success and on any exception after the temporary path was chosen, so no
            // temporary workbook is left behind.
            CalvorixExportFileIO.TryDelete(tempXlsx);
        }
    }

    /// <summary>
    /// The recap is built as a flat list of paragraphs: header lines, then one line per report,
    /// then optional interval and cost sections.
    /// </summary>
    public static void ExportRecapSummary(RecapSummary recap, string filePath)
    {
        // Every depth, density and viscosity value below goes through this formatter's Convert
        // before Number. The same unit key then selects the label from fmt.Units, so each value
        // and its label use the same unit.
        var fmt = new ValueFormatter(null);

        using var doc = WordprocessingDocument.Create(filePath, WordprocessingDocumentType.Document);
        var main = doc.AddMainDocumentPart();
        main.Document = new Document(new Body());
        // The body is created just above, so the null-forgiving operator only silences the
        // nullable warning.
        var body = main.Document.Body!;

        // Each call adds one paragraph with one run. Preserve keeps leading and trailing spaces in
        // the text, which Word would otherwise collapse.
        void P(string text, bool bold = false)
        {
            var run = new Run();
            if (bold) run.RunProperties = new RunProperties(new Bold());
            run.AppendChild(new Text(text) { Space = SpaceProcessingModeValues.Preserve });
            body.AppendChild(new Paragraph(run));
        }

        P(JsonPropertyNames.ReportWordExporter_Fmt_WellPrefix + recap.WellName, bold: true);
        P(recap.FilterDescription);
        // The depth, cost and labels are joined into one string, so each header line is a single
        // run.
        P(JsonPropertyNames.ReportWordExporter_Fmt_ReportsColon + recap.ReportCount
          + JsonPropertyNames.ReportWordExporter_Fmt_TotalDepthColon + fmt.Number(fmt.Convert(recap.TotalDepthDrilledFt, JsonPropertyNames.DepthFt, null), 1, JsonPropertyNames.ReportWordExporter_Fmt_Empty)
          + JsonPropertyNames.ReportWordExporter_Fmt_Space + fmt.Units.Unit(JsonPropertyNames.DepthFt, null));
        P(JsonPropertyNames.ReportWordExporter_Fmt_CostsTotalSelected + fmt.Cost(recap.TotalDailyCost)
          + JsonPropertyNames.ReportWordExporter_Fmt_CumulativeLatest + fmt.Cost(recap.FinalCumulativeCost));
        P(JsonPropertyNames.ReportWordExporter_Fmt_Empty);

        P(JsonPropertyNames.ReportWordExporter_Fmt_CalvorixReports, bold: true);
        // Rows print in the order recap.Rows holds them. A null DrillingInterval prints as the
        // shared empty constant.
        foreach (var row in recap.Rows)
        {
            var text = JsonPropertyNames.ReportWordExporter_Fmt_In + row.ReportNumber
                     + JsonPropertyNames.ReportWordExporter_Fmt_Space + row.ReportDate.ToString(JsonPropertyNames.UnitsReference_Format_Odyyyy)
                     + JsonPropertyNames.ReportWordExporter_Fmt_Interval + (row.DrillingInterval ?? JsonPropertyNames.Empty)
                     + JsonPropertyNames.ReportWordExporter_Fmt_MdColonSpace + fmt.Number(fmt.Convert(row.MdFt, JsonPropertyNames.DepthFt, null), 10, JsonPropertyNames.ReportWordExporter_Fmt_Empty) + JsonPropertyNames.ReportWordExporter_Fmt_Space + fmt.Units.Unit(JsonPropertyNames.DepthFt, null)
                     + JsonPropertyNames.ReportWordExporter_Fmt_MWColonSpace + fmt.Number(fmt.Convert(row.MudWeightPpg, JsonPropertyNames.OilChemDensity, null), 10, JsonPropertyNames.ReportWordExporter_Fmt_Empty) + JsonPropertyNames.ReportWordExporter_Fmt_Space + fmt.Units.Unit(JsonPropertyNames.OilChemDensity, null)
                     + JsonPropertyNames.ReportWordExporter_Fmt_PVColonSpace + fmt.Number(fmt.Convert(row.PlasticViscosityCp, JsonPropertyNames.RheologyViscosity, null), 0, JsonPropertyNames.ReportWordExporter_Fmt_Empty) + JsonPropertyNames.ReportWordExporter_Fmt_Space + fmt.Units.Unit(JsonPropertyNames.RheologyViscosity, null)
                     + JsonPropertyNames.ReportWordExporter_Fmt_DailyNl + fmt.Cost(row.DailyCost)
                     + JsonPropertyNames.ReportWordExporter_Fmt_CumDollarEquals + fmt.Cost(row.CumulativeCost);
            P(text);

            // Remarks get their own paragraph only when they contain non-whitespace text; blank or
            // null remarks add nothing.
            if (!string.IsNullOrWhiteSpace(row.RecapRemarks))
                P(JsonPropertyNames.ReportWordExporter_Fmt_Remarks + row.RecapRemarks);
        }

        // The blank spacer and the section heading are written only when there is at least one
        // interval, so an empty recap shows no bare heading.
        if (recap.IntervalSummaries.Count > 0)
        {
            P(JsonPropertyNames.ReportWordExporter_Fmt_Empty);
            P(JsonPropertyNames.ReportWordExporter_Fmt_BitRunSummary, bold: true);
            foreach (var interval in recap.IntervalSummaries)
            {
                var text = interval.Interval + JsonPropertyNames.ReportWordExporter_Fmt_Reports + interval.ReportCount + JsonPropertyNames.ReportWordExporter_Fmt_TotalDepthEquals + fmt.Number(fmt.Convert(interval.TotalDepthDrilledFt, JsonPropertyNames.DepthFt, null), 1, JsonPropertyNames.ReportWordExporter_Fmt_Empty) + JsonPropertyNames.ReportWordExporter_Fmt_Space + fmt.Units.Unit(JsonPropertyNames.DepthFt, null) + JsonPropertyNames.ReportWordExporter_Fmt_TotalCostEquals + fmt.Cost(interval.TotalCost);
                P(text);
            }
        }

        // The cost section is skipped when there are no items, even if the summary totals are
        // nonzero.
        if (recap.CostSummary.Items.Count > 0)
        {
            P(JsonPropertyNames.ReportWordExporter_Fmt_Empty);
            P(JsonPropertyNames.ReportWordExporter_Fmt_SelectedCostSummary, bold: true);
            var costLine = JsonPropertyNames.ReportWordExporter_Fmt_ProductPackageServiceEngineeringEquals
                         + fmt.Cost(recap.CostSummary.TotalProductCost) + JsonPropertyNames.ReportWordExporter_Fmt_OslashPackage + fmt.Cost(recap.CostSummary.TotalPackageCost)
                         + JsonPropertyNames.ReportWordExporter_Fmt_OslashService + fmt.Cost(recap.CostSummary.TotalServiceCost) + JsonPropertyNames.ReportWordExporter_Fmt_OslashEngineering + fmt.Cost(recap.CostSummary.TotalEngineeringCost);
            P(costLine);
            // Take(30) caps the listing at the first 30 items in their existing order. With 45
            // items, items 31 to 45 are left out, while the totals line above still covers all of
            // them.
            foreach (var answer in recap.CostSummary.Items.Take(30))
                P(answer.Category + JsonPropertyNames.ReportWordExporter_Fmt_em + answer.Name + JsonPropertyNames.ReportWordExporter_Fmt_Reports + fmt.Cost(answer.TotalCost));
        }

        // The recap document is saved here, and the package is written when doc is disposed at the
        // end of the method.
        main.Document.Save();
    }
}
