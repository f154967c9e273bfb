/*
 * Writes two Word documents through the Open XML SDK: a daily report for one well and a recap
 * covering many reports. Each method creates the package at filePath, adds a main document part
 * with an empty body, and appends paragraphs in reading order through AddParagraph. It then saves
 * before the using declaration disposes the package. Measured values are converted with a
 * UnitConverter built from null and printed next to that converter's unit text, while costs go
 * through FormatCost. Notes, interval summaries and the recap cost section are written only when
 * their source data is present.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

public static partial class ReportWordExporter
{
    public static void ExportDailyReport(
        Well well,
        DailyReport report,
        string filePath)
    {
        // Both inputs are replaced by their localized results before anything else, so the engine
        // calculation and every field read below work from those results rather than the caller's
        // arguments.
        report = UnitConverter.LocalizeForCurrentCulture(report);
        well = UnitConverter.LocalizeForCurrentCulture(well);
        var localUnits = new UnitConverter(null);
        // Depth, volume rows and annular hydraulics all come from this one result, computed once
        // and reused by every section below.
        var engine = ReportOutputEngine.Calculate(well, report);
        // A missing well sheet becomes an empty one, so wellSheet itself is never null in the
        // reads below.
        var wellSheet = report.WellSheet ?? new WellReportData();

        // The using declaration keeps the package open until the method returns, which is after
        // the Save call at the end.
        using var doc = WordprocessingDocument.Create(
            filePath,
            WordprocessingDocumentType.Document);

        var mainPart = doc.AddMainDocumentPart();
        mainPart.Document = new Document(new Body());
        // Body cannot be null here because the Document was just constructed with one.
        var body = mainPart.Document.Body!;

        // Heading lines pass true as the third argument; the title uses size 32 and every other
        // paragraph in this method uses size 22.
        AddParagraph(
            body,
            WellReportKind.HeaderTitle(well.ReportKind) + " - " + well.Name,
            true,
            32);
        // One line joins the report label, filled with report number and date, and the measured
        // depth converted from feet to the local length unit with its unit text appended.
        AddParagraph(
            body,
            string.Format(global::VeldaNex.Core.TextCatalog.ReportLabel, report.ReportNumber, report.ReportDate.ToString(TextCatalog.CurrentDateFormat)) + " | " + localUnits.FormatNumber(localUnits.ConvertToLocal(engine.MeasuredDepthFt, UnitSystem.Length), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Length),
            false,
            size: 22);
        AddParagraph(
            body,
            TextCatalog.TreatOutActivity + (wellSheet.General.Activity ?? TextCatalog.NotAvailable),
            false,
            size: 22);
        // The same catalog text is placed before each later section heading.
        AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble, false, size: 22);

        AddParagraph(body, global::VeldaNex.Core.TextCatalog.MudSummary, true, size: 22);

        var mud = report.Mud ?? new MudProperties();
        // EnsureStructure runs before CalculationSample is read, on the fallback object as well as
        // on a real one.
        mud.EnsureStructure();
        var mudSample = mud.CalculationSample;
        // Mud weight prefers the sample's value and falls back to the mud-level MudWeightPpg when
        // the sample has none; PV and YP come only from the sample.
        AddParagraph(
            body,
            string.Format(global::VeldaNex.Core.TextCatalog.DensityWithValue, localUnits.FormatNumber(localUnits.ConvertToLocal(mudSample.MudWeightPpg ?? mud.MudWeightPpg, UnitSystem.MudWeight), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.MudWeight)) +
            " | " + TextCatalog.PvLabel + " " + localUnits.FormatNumber(localUnits.ConvertToLocal(mudSample.PlasticViscosityCp, UnitSystem.Pv), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Pv) +
            " | " + TextCatalog.YpShortLabel + " " + localUnits.FormatNumber(localUnits.ConvertToLocal(mudSample.YieldPointLbPer100ft2, UnitSystem.Yp), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Yp),
            false,
            size: 22);
        AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble, false, size: 22);

        AddParagraph(body, TextCatalog.VolumesAndIntervals, true, size: 22);
        // At most eight volume rows are printed, so with twelve rows, rows nine to twelve are
        // dropped; ConvertVolumeRowToLocal turns each row into its paragraph text.
        foreach (var row in engine.Volumes.Take(8))
            AddParagraph(body, localUnits.ConvertVolumeRowToLocal(row), false, size: 22);

        AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble, false, size: 22);

        AddParagraph(body, TextCatalog.AnnularValues, true, size: 22);
        // Only the first four annular sections are printed, each with ECD in the local mud-weight
        // unit and pressure loss in the local pressure unit.
        foreach (var row in engine.AnnularHydraulics.Take(4))
        {
            AddParagraph(
                body,
                $"{row.Section}: ECD {localUnits.FormatNumber(localUnits.ConvertToLocal(row.EcdPpg, UnitSystem.MudWeight), 10, TextCatalog.NotAvailableDouble)} {localUnits.Units.Unit(UnitSystem.MudWeight)} | {TextCatalog.AnnularDropHeader} {localUnits.FormatNumber(localUnits.ConvertToLocal(row.PressureLossPsi, UnitSystem.Pressure), 10, TextCatalog.NotAvailableDouble)} {localUnits.Units.Unit(UnitSystem.Pressure)}",
                false,
                size: 22);
        }

        AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble, false, size: 22);
        AddParagraph(body, TextCatalog.CostSummary, true, size: 22);

        // A missing inventory becomes an empty one; unlike the two-page Excel export, the totals
        // are printed as stored, with no recalculation here.
        var inventory = report.Inventory ?? new InventoryReportData();

        AddParagraph(body, global::VeldaNex.Core.TextCatalog.DailyInventory + localUnits.FormatCost(inventory.Totals.DailyTotal), false, size: 22);
        AddParagraph(body, global::VeldaNex.Core.TextCatalog.ProductTotal + localUnits.FormatCost(inventory.Totals.CumulativeTotal), false, size: 22);

        // The notes block, with its preceding catalog line and heading, is written only when
        // Remarks has non-whitespace text.
        if (!string.IsNullOrWhiteSpace(report.Remarks))
        {
            AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble, false, size: 22);
            AddParagraph(body, TextCatalog.NotesLower, true, size: 22);
            AddParagraph(body, report.Remarks, false, size: 22);
        }

        // Save writes the in-memory document into the main part and must come before the package
        // is disposed at method end.
        mainPart.Document.Save();
    }

    /// <summary>
    /// Writes the recap without localizing it first, unlike the daily export; only the unit
    /// conversions inside each line adapt the values.
    /// </summary>
    public static void ExportRecapSummary(
        RecapSummary recap,
        string filePath)
    {
        var localUnits = new UnitConverter(null);

        using var doc = WordprocessingDocument.Create(
            filePath,
            WordprocessingDocumentType.Document);

        var mainPart = doc.AddMainDocumentPart();
        mainPart.Document = new Document(new Body());
        var body = mainPart.Document.Body!;

        // These calls pass no flag or size, so they use AddParagraph's default arguments.
        AddParagraph(body, TextCatalog.WellSummaryPrefix + recap.WellName, true);
        AddParagraph(body, recap.FilterDescription);

        // The header line formats the report count and the total drilled depth converted from
        // feet.
        AddParagraph(
            body,
            string.Format(global::VeldaNex.Core.TextCatalog.ReportsDepthSpace, recap.ReportCount, localUnits.FormatNumber(localUnits.ConvertToLocal(recap.TotalDepthDrilledFt, UnitSystem.Length), 1, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Length)));
        AddParagraph(body, TextCatalog.DailyCostPrefixWithSpace + localUnits.FormatCost(recap.TotalDailyCost) + TextCatalog.CumulativePrefix + localUnits.FormatCost(recap.FinalCumulativeCost));
        AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble);

        AddParagraph(body, global::VeldaNex.Core.TextCatalog.FormationTimeline, true);
        // Each recap row becomes one paragraph, and a null DrillingInterval prints the
        // NotAvailable text; a non-blank RecapRemarks adds a second paragraph indented by four
        // spaces beneath it.
        foreach (var item in recap.Rows)
        {
            AddParagraph(
                body,
                string.Format(global::VeldaNex.Core.TextCatalog.RecapReportLineFormat, item.ReportNumber, item.ReportDate.ToString(TextCatalog.CurrentDateFormat), item.DrillingInterval ?? TextCatalog.NotAvailable, localUnits.FormatNumber(localUnits.ConvertToLocal(item.MdFt, UnitSystem.Length), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Length), localUnits.FormatNumber(localUnits.ConvertToLocal(item.MudWeightPpg, UnitSystem.MudWeight), 10, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.MudWeight), localUnits.FormatNumber(localUnits.ConvertToLocal(item.PlasticViscosityCp, UnitSystem.Pv), 0, TextCatalog.NotAvailableDouble) + " " + localUnits.Units.Unit(UnitSystem.Pv), localUnits.FormatCost(item.DailyCost), localUnits.FormatCost(item.CumulativeCost)));
            if (!string.IsNullOrWhiteSpace(item.RecapRemarks))
                AddParagraph(body, "    " + item.RecapRemarks);
        }

        // The interval section is written only when at least one interval summary exists.
        if (recap.IntervalSummaries.Count > 0)
        {
            AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble);
            AddParagraph(body, global::VeldaNex.Core.TextCatalog.DepthIntervalSummary, true);
            foreach (var item in recap.IntervalSummaries)
                AddParagraph(body, $"{item.Interval}: {item.ReportCount} reports | {localUnits.FormatNumber(localUnits.ConvertToLocal(item.TotalDepthDrilledFt, UnitSystem.Length), 1, TextCatalog.NotAvailableDouble)} {localUnits.Units.Unit(UnitSystem.Length)} | {localUnits.FormatCost(item.TotalCost)}");
        }

        // The cost section depends on Items, not on the totals: when items exist, the four totals
        // are printed in one line and at most 30 items follow.
        if (recap.CostSummary.Items.Count > 0)
        {
            AddParagraph(body, global::VeldaNex.Core.TextCatalog.NotAvailableDouble);
            AddParagraph(body, TextCatalog.CostSummary, true);
            AddParagraph(body, $"Product {localUnits.FormatCost(recap.CostSummary.TotalProductCost)} | {TextCatalog.ReportPackaging} {localUnits.FormatCost(recap.CostSummary.TotalPackageCost)} | {TextCatalog.ReportServices} {localUnits.FormatCost(recap.CostSummary.TotalServiceCost)} | Engineering {localUnits.FormatCost(recap.CostSummary.TotalEngineeringCost)}");
            foreach (var item in recap.CostSummary.Items.Take(30))
                AddParagraph(body, $"{item.Category}: {item.Name}: {localUnits.FormatCost(item.TotalCost)}");
        }

        mainPart.Document.Save();
    }
}
