/*
 * Round-trip tests for the VeldaNex.Core exports and imports. Each test writes files from one
 * sample well and Report into a temp directory made per test instance and deleted by Dispose. The
 * files are then reopened with ClosedXML, the Open XML SDK or the project's own readers to check
 * that chosen values survive. Import tests feed an exported Calvorix workbook or a WITSML package
 * back through the mapping and import services and compare the rebuilt report. Other tests build
 * small inputs by hand: a mapping preview, a workbook with custom number formats, and a zip
 * package with relationship parts.
 */
using System.IO.Compression;
using System.Xml.Linq;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Services;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Tests;

/// <summary>The exports, well files, WITSML and import jobs (VeldaNex.Core, part A).</summary>
public class CoreExportTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own directory and a fresh
    /// well it may change.
    /// </summary>
    private readonly string dir = Directory.CreateTempSubdirectory("vnx-export-").FullName;
    private readonly Well well = new() { Name = "Alpha-7", Operator = "North Op", Rig = "Rig 9", MudCompanyName = "Mudco" };

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// number also sets the March day, so Report() is report 3 on 3 March 2025; the read-back tests
    /// compare against the values set here.
    /// </summary>
    private DailyReport Report(int number = 3)
    {
        var report = new DailyReport { WellId = well.Id, ReportNumber = number, ReportDate = new DateOnly(2025, 3, number), MeasuredDepthFt = 5000m, Remarks = "Circulated and conditioned mud." };
        report.WellSheet = new WellReportData();
        report.WellSheet.General.MdFt = 5000m;
        report.WellSheet.General.Activity = "Drilling";
        report.WellSheet.OpenHole[0] = new OpenHoleRow { IdIn = 8.5m, MdFt = 5000m };
        report.WellSheet.DrillString[0] = new DrillStringRow { Description = "DP", OdIn = 5m, IdIn = 4.276m, LengthFt = 5000m };
        report.Mud = new MudProperties { MudSystemType = "Water-based" };
        report.Mud.Samples[0].MudWeightPpg = 10.2m;
        report.Mud.Samples[0].PlasticViscosityCp = 18m;
        report.Mud.Samples[0].YieldPointLbPer100ft2 = 12m;
        report.Mud.Samples[0].Fann600 = 48m;
        report.Mud.Samples[0].Fann300 = 30m;
        report.Pump = new PumpReportData { PumpPressurePsi = 2800m };
        report.Pump.Pumps[0].InUse = true;
        report.Pump.Pumps[0].DisplacementBblPerStroke = 0.1m;
        report.Pump.Pumps[0].StrokePerMin = 80m;
        report.Volume = new VolumeReportData();
        report.Volume.ActivePits[0].VolumeBbl = 400m;
        report.Inventory = new InventoryReportData();
        report.Inventory.Products[0].Initial = 10m;
        report.Inventory.Products[0].Used = 3m;
        report.Inventory.Products[0].Price = 20m;
        return report;
    }

    private string PathOf(string name) => Path.Combine(dir, name);

    [Fact]
    public void CalvorixWorkbookFromBundledTemplateHoldsValuesInTheWriterCells()
    {
        // The exporter writes into fixed template cells: AM1 for the report number, AM2 for the
        // ISO date, A10 for the well name and O34 for mud weight.
        var path = CalvorixTemplateExporter.Export(Report(), well, CalvorixTemplatePaths.ResolveTemplate(), PathOf("calvorix.xlsx"));
        using var wb = new XLWorkbook(path);
        var ws = CalvorixWorkbookSheets.FindReport(wb)!;
        Assert.Equal("3", ws.Cell("AM1").GetString());
        Assert.Equal("2025-03-03", ws.Cell("AM2").GetString());
        Assert.Equal("Alpha-7", ws.Cell("A10").GetString());
        Assert.Equal(10.2, ws.Cell("O34").GetDouble(), 3);
    }

    [Fact]
    public void PdfReportsEmbedTheBundledLatoFont()
    {
        // Turning environment fonts off leaves QuestPDF only the fonts the program bundles; the
        // setting is process-wide, so the old value is restored in finally.
        var previous = QuestPDF.Settings.UseEnvironmentFonts;
        QuestPDF.Settings.UseEnvironmentFonts = false;
        try
        {
            var report = Report();
            ReportPdfExporter.ExportDailyReport(well, report, PathOf("daily.pdf"));
            ReportPdfExporter.ExportRecap(RecapEngine.Build(well, [report, Report(4)]), PathOf("recap.pdf"));
            HandoverNotesExporter.ExportPdf(well, report, "Briefing", "Watch the shakers.", PathOf("handover.pdf"));
            foreach (var name in new[] { "daily.pdf", "recap.pdf", "handover.pdf" })
            {
                // Latin1 maps each byte to one character, so the raw PDF can be searched as text;
                // /FontFile2 marks an embedded TrueType font program.
                var text = System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(PathOf(name)));
                Assert.StartsWith("%PDF-", text);
                Assert.Contains("Lato", text);
                Assert.Contains("/FontFile2", text);
            }
        }
        finally { QuestPDF.Settings.UseEnvironmentFonts = previous; }
    }

    [Fact]
    public void HydraulicsWorkbookListsAnnularAndBitSections()
    {
        HydraulicsReportExporter.Export(well, Report(), PathOf("hydraulics.xlsx"));
        using var wb = new XLWorkbook(PathOf("hydraulics.xlsx"));
        // Collects the text of every used cell on the first sheet; the section titles and the TFA
        // header only need to appear somewhere in it.
        var texts = wb.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToList();
        Assert.Contains("Annular Hydraulics", texts);
        Assert.Contains("Bit Hydraulics", texts);
        Assert.Contains("TFA (in²)", texts);
    }

    [Fact]
    public void WordAndPowerPointDailyReportsOpen()
    {
        ReportWordExporter.ExportDailyReport(well, Report(), PathOf("daily.docx"));
        ReportPowerPointExporter.ExportDailyReport(well, Report(), PathOf("daily.pptx"));
        using (var word = WordprocessingDocument.Open(PathOf("daily.docx"), false))
            Assert.Single(word.MainDocumentPart!.ImageParts);
        using var deck = PresentationDocument.Open(PathOf("daily.pptx"), false);
        Assert.NotEmpty(deck.PresentationPart!.SlideParts);
        // The well name must appear in the first slide's text.
        Assert.Contains("Alpha-7", deck.PresentationPart.SlideParts.First().Slide.InnerText);
    }

    [Theory]
    [InlineData("alpha.h5")]
    [InlineData("alpha.json")]
    public void WellFileReadsBackTheSameWellAndReports(string name)
    {
        // The logo flag is set to true, so the round trip has to keep a non-default value.
        well.UseMudCompanyLogoOnExport = true;
        // The two cases differ only in file name; both must read back the well header and reports
        // 3 and 4 in order.
        VeldaNexExchangeService.ExportFile(well, [Report(3), Report(4)], PathOf(name));
        var back = VeldaNexExchangeService.ImportFile(PathOf(name));
        Assert.Equal(well.Name, back.Well.Name);
        Assert.Equal(well.Rig, back.Well.Rig);
        Assert.Equal(well.MudCompanyName, back.Well.MudCompanyName);
        Assert.True(back.Well.UseMudCompanyLogoOnExport);
        Assert.Equal([3, 4], back.Reports.Select(r => r.ReportNumber));
        var report = back.Reports[0];
        Assert.Equal(new DateOnly(2025, 3, 3), report.ReportDate);
        Assert.Equal(5000m, report.MeasuredDepthFt);
        Assert.Equal("Drilling", report.WellSheet!.General.Activity);
        Assert.Equal("Water-based", report.Mud!.MudSystemType);
        Assert.Equal(10.2m, report.Mud.Samples[0].MudWeightPpg);
        Assert.Equal(48m, report.Mud.Samples[0].Fann600);
        Assert.Equal(80m, report.Pump!.Pumps[0].StrokePerMin);
        Assert.Equal(400m, report.Volume!.ActivePits[0].VolumeBbl);
    }

    [Fact]
    public void WitsmlPackageImportsBackTheSameReport()
    {
        // Only files[0] is imported, so that one file must carry both the well header and the
        // report.
        var files = WitsmlExportService.ExportWellPackage(well, Report(), dir);
        var back = WitsmlImportService.Import(files[0]);
        Assert.Equal("Alpha-7", back.Well.Name);
        Assert.Equal("Rig 9", back.Well.Rig);
        var report = Assert.Single(back.Reports);
        Assert.Equal(3, report.ReportNumber);
        Assert.Equal(new DateOnly(2025, 3, 3), report.ReportDate);
        Assert.Equal(5000m, report.MeasuredDepthFt);
        Assert.Equal(10.2m, report.Mud!.Samples[0].MudWeightPpg);
        Assert.Equal(18m, report.Mud.Samples[0].PlasticViscosityCp);
    }

    [Fact]
    public void CalvorixExportPreviewsAndMaterializesAsAReport()
    {
        var path = CalvorixTemplateExporter.Export(Report(), well, CalvorixTemplatePaths.ResolveTemplate(), PathOf("calvorix.xlsx"));
        using var stream = File.OpenRead(path);
        // The reader returns every sheet, and the report sheet is picked by name; TryApply must
        // recognise the exported layout so that no mapping review is flagged before Materialize.
        var sheet = ExcelWorkbookReader.Read(stream, path).First(s => s.Name == CalvorixWorkbookSheets.ReportSheetName);
        var preview = new ExcelReportPreview { Source = sheet };
        Assert.True(ExcelNativeProfile.TryApply(preview));
        Assert.False(preview.RequiresMappingReview);
        var mapped = ExcelImportMapping.Materialize(preview, path);
        Assert.Equal(3, mapped.Report.ReportNumber);
        Assert.Equal(new DateOnly(2025, 3, 3), mapped.Report.ReportDate);
        Assert.Equal("Alpha-7", mapped.Well.Name);
        Assert.Equal(10.2m, mapped.Report.Mud!.Samples[0].MudWeightPpg);
    }

    [Fact]
    public void CompactDateTextMaterializesAsTheReportDate()
    {
        // Eight-digit text in yyyyMMdd form must become the report date with no warning.
        var preview = new ExcelReportPreview { Fields = [new() { Destination = "report.ReportDate", Value = "20250303" }] };
        var mapped = ExcelImportMapping.Materialize(preview, "compact.xlsx");
        Assert.Empty(mapped.Warnings);
        Assert.Equal(new DateOnly(2025, 3, 3), mapped.Report.ReportDate);
    }

    [Fact]
    public void NumbersWithColourOrQuotedTextFormatsAreNotReadAsDates()
    {
        using (var wb = new XLWorkbook())
        {
            // A colour tag in one format and quoted unit text in the other must not make the
            // reader treat 12.5 and 40 as dates.
            var ws = wb.AddWorksheet("Mud");
            (ws.Cell("A1").Value, ws.Cell("A1").Style.NumberFormat.Format) = (12.5, "[Red]0.0");
            (ws.Cell("A2").Value, ws.Cell("A2").Style.NumberFormat.Format) = (40, "0 \"bbls\"");
            wb.SaveAs(PathOf("formats.xlsx"));
        }
        using var stream = File.OpenRead(PathOf("formats.xlsx"));
        Assert.Equal(["12.5", "40"], ExcelWorkbookReader.Read(stream, "formats.xlsx")[0].Cells.Select(c => c.Value));
    }

    [Fact]
    public void MergedImportLeavesAnotherProductAloneForARowWithNoName()
    {
        var target = Report();
        target.Inventory!.Products = [new() { Product = "Barite", Unit = "sx", Initial = 100m }];
        // The source product row has no name; mapping only its Initial must neither overwrite
        // Barite's 100 nor add a second row.
        var source = new DailyReport { Inventory = new InventoryReportData { Products = [new() { Initial = 5m }] } };
        var preview = new ExcelReportPreview { Fields = [new() { Destination = "report.Inventory.Products[0].Initial", Value = "5" }] };
        ExcelImportMapping.MergeMappedFields(target, source, preview);
        Assert.Equal(100m, Assert.Single(target.Inventory.Products).Initial);
    }

    [Fact]
    public void RecapWorkbookHasOneRowPerReport()
    {
        RecapExcelExporter.Export(RecapEngine.Build(well, [Report(3), Report(4)]), PathOf("recap.xlsx"));
        using var wb = new XLWorkbook(PathOf("recap.xlsx"));
        var summary = wb.Worksheet(1);
        Assert.Contains("Alpha-7", summary.Cell(1, 1).GetString());
        // The header row is found by its "Report #" text, so title rows above it can vary; the two
        // rows below must hold reports 3 and 4 in order.
        var header = summary.CellsUsed().First(c => c.GetString() == "Report #").Address.RowNumber;
        Assert.Equal([3, 4], [summary.Cell(header + 1, 1).GetValue<int>(), summary.Cell(header + 2, 1).GetValue<int>()]);
    }

    [Fact]
    public void DisplayUnitManifestReadsBackTheConversionsItWrote()
    {
        // 0.45359237 is the pound-to-kilogram factor; after serialising and reading back, the
        // sheet, address and both doubles must be unchanged.
        var json = DisplayUnitManifest.Serialize([new() { Sheet = "Report", Address = "G22", Scale = 0.45359237, Offset = 0 }]);
        var entry = Assert.Single(DisplayUnitManifest.Deserialize(json));
        Assert.Equal(("Report", "G22", 0.45359237, 0d), (entry.Sheet, entry.Address, entry.Scale, entry.Offset));
    }

    [Fact]
    public void PackageCleanerMakesTheRootTargetRelativeAndKeepsChartsItsRelationshipsBack()
    {
        const string rels = "http://schemas.openxmlformats.org/package/2006/relationships";
        const string r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        var path = PathOf("package.xlsx");
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            // In Create mode a ZipArchive allows only one open entry, so the writer is disposed
            // before the next entry is made.
            void Write(string name, string xml) { using var writer = new StreamWriter(zip.CreateEntry(name).Open()); writer.Write(xml); }
            Write("_rels/.rels", $"<Relationships xmlns=\"{rels}\"><Relationship Id=\"rId1\" Type=\"{r}/officeDocument\" Target=\"/xl/workbook.xml\"/></Relationships>");
            Write("xl/charts/chart1.xml", $"<c:chartSpace xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"{r}\"><c:chart><r:chart r:id=\"rId1\"/></c:chart></c:chartSpace>");
            Write("xl/charts/_rels/chart1.xml.rels", $"<Relationships xmlns=\"{rels}\"><Relationship Id=\"rId1\" Type=\"{r}/chart\" Target=\"chart2.xml\"/></Relationships>");
        }
        // After cleaning, the root target must drop its leading slash, and the chart must still
        // hold its single r:chart element.
        ReportExport.PackageCleaner.FixWorkbookPackage(path);
        using var package = ZipFile.OpenRead(path);
        XDocument Read(string name) { using var stream = package.GetEntry(name)!.Open(); return XDocument.Load(stream); }
        Assert.Equal("xl/workbook.xml", (string?)Read("_rels/.rels").Root!.Element(XName.Get("Relationship", rels))!.Attribute("Target"));
        Assert.Single(Read("xl/charts/chart1.xml").Descendants(XName.Get("chart", r)));
    }
}
