/*
 * Writes a two-slide PowerPoint file for one daily report. The first slide is a title with the
 * well, report number, date, depth and activity. The second holds fluid properties, up to six
 * volume lines, inventory totals and any remarks. ExportDailyReport prepares all text first and
 * then builds the package. CreateMaster must run before CreateLayout, and both before CreateSlide,
 * because each slide links to the single layout that the master lists under relationship ID
 * "rIdLayout1".
 */
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using D = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;

namespace VeldaNex.Core.Export;

public static class ReportPowerPointExporter
{
    public static void ExportDailyReport(Well well, DailyReport report, string filePath)
    {
        var formatter = new ReportValueFormatter(null);
        report = ReportValueFormatter.DeepCopy(report);
        well = ReportValueFormatter.DeepCopy(well);
        var output = ReportOutputEngine.Calculate(well, report, null);
        // Missing report sections fall back to new empty instances, so the text below can read
        // their nested fields without null checks.
        var wellData = report.WellSheet ?? new WellReportData();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        var props = mud.CalculationSample;
        var inventoryData = report.Inventory ?? new InventoryReportData();
        string[] titleLines =
        [
            $"{WellReportKind.HeaderTitle(well.ReportKind)}: {well.Name}",
            $"Report {report.ReportNumber} - {report.ReportDate:yyyy-MM-dd}",
            $"Depth {formatter.Format(formatter.Convert(output.MeasuredDepthFt, UnitCategory.Length, null), 10, "")} {formatter.Units.Unit(UnitCategory.Length, null)}" +
            $" - {wellData.General.Activity ?? ""}"
        ];
        var lines = new List<string>
        {
            "Fluid: " + formatter.Format(formatter.Convert(props.MudWeightPpg ?? mud.MudWeightPpg, UnitCategory.MudWeight, null), 10, "") + " " +
            formatter.Units.Unit(UnitCategory.MudWeight, null) +
            $"\nPV {formatter.Format(formatter.Convert(props.PlasticViscosityCp, UnitCategory.Viscosity, null), 10, "")} {formatter.Units.Unit(UnitCategory.Viscosity, null)}" +
            $"\nYP {formatter.Format(formatter.Convert(props.YieldPointLbPer100ft2, UnitCategory.YieldPoint, null), 10, "")} {formatter.Units.Unit(UnitCategory.YieldPoint, null)}"
        };
        // Only the first six volume entries are listed, in their existing order.
        lines.AddRange(output.Volumes.Take(6).Select(formatter.Format));
        lines.Add($"Inventory {formatter.Format(new decimal?(inventoryData.Totals.DailyTotal))} / {formatter.Format(new decimal?(inventoryData.Totals.CumulativeTotal))}");
        if (!string.IsNullOrWhiteSpace(report.Remarks))
        {
            lines.Add("Remarks: " + report.Remarks);
        }
        using var document = PresentationDocument.Create(filePath, PresentationDocumentType.Presentation);
        var part = document.AddPresentationPart();
        // 9144000 x 6858000 EMU is 10 x 7.5 inches at 914400 EMU per inch, a 4:3 slide. The notes
        // page uses the same numbers turned to portrait.
        part.Presentation = new P.Presentation(new SlideIdList(), new SlideSize { Cx = 9144000, Cy = 6858000 },
            new NotesSize { Cx = 6858000, Cy = 9144000 }, new DefaultTextStyle());
        var master = CreateMaster(part);
        var layout = CreateLayout(master);
        CreateSlide(part, layout, titleLines, true);
        CreateSlide(part, layout, lines.ToArray(), false);
        part.Presentation.Save();
    }

    private static SlideMasterPart CreateMaster(PresentationPart part)
    {
        var masterPart = part.AddNewPart<SlideMasterPart>();
        // Layout IDs in a master must be at least 2147483648 (2^31). The relationship ID here must
        // match the one CreateLayout passes to AddNewPart.
        masterPart.SlideMaster = new SlideMaster(new CommonSlideData(new ShapeTree()), new P.ColorMap(),
            new SlideLayoutIdList(new SlideLayoutId { Id = 2147483648U, RelationshipId = "rIdLayout1" }), new TextStyles());
        return masterPart;
    }

    private static SlideLayoutPart CreateLayout(SlideMasterPart master)
    {
        // Adding the part under the fixed ID "rIdLayout1" makes the master's SlideLayoutId entry
        // resolve to this layout.
        var layout = master.AddNewPart<SlideLayoutPart>("rIdLayout1");
        layout.SlideLayout = new SlideLayout(new CommonSlideData(new ShapeTree()), new ColorMapOverride(new MasterColorMapping()));
        return layout;
    }

    private static void CreateSlide(PresentationPart part, SlideLayoutPart layout, string[] lines, bool first)
    {
        var slidePart = part.AddNewPart<SlidePart>();
        // Every slide references the same layout part instead of receiving its own copy.
        slidePart.AddPart(layout);
        var tree = new ShapeTree(new P.NonVisualGroupShapeProperties(
            new D.NonVisualDrawingProperties { Id = 1, Name = "" }, new D.NonVisualGroupShapeDrawingProperties(), new ApplicationNonVisualDrawingProperties()),
            new P.GroupShapeProperties(new TransformGroup()));
        // All lines, including the newlines already embedded in the first content entry, go into
        // one run of one paragraph.
        var text = string.Join("\n", lines);
        // Each slide has just this placeholder shape with ID 2 under the group's ID 1. The flag
        // changes only the shape's name.
        tree.Append(new Shape(new P.NonVisualShapeProperties(new D.NonVisualDrawingProperties { Id = 2, Name = first ? "Title" : "Content" },
            new D.NonVisualShapeDrawingProperties(new ShapeLocks { NoGrouping = true }), new ApplicationNonVisualDrawingProperties(new PlaceholderShape())),
            new D.ShapeProperties(), new D.TextBody(new BodyProperties(), new ListStyle(), new Paragraph(new Run(new DocumentFormat.OpenXml.Drawing.Text(text))))));
        slidePart.Slide = new Slide(new CommonSlideData(tree));
        var ids = part.Presentation.SlideIdList!;
        // Slide IDs start at 256, the lowest allowed value, and rise with the count already
        // listed. The title slide gets 256 and the content slide 257.
        var id = (uint)(ids.Elements<SlideId>().Count() + 256);
        ids.Append(new SlideId { Id = id, RelationshipId = part.GetIdOfPart(slidePart) });
    }
}
