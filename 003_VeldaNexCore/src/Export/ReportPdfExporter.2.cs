/*
 * Renders drilling-fluid reports to PDF files with QuestPDF. The daily export normalises the well
 * and report, runs ReportOutputEngine for calculated volumes and hydraulics, and lays out one
 * Letter page that mixes operator-entered mud values with those results. The recap export takes an
 * already aggregated RecapSummary and draws a landscape table with one row per report. It adds a
 * cost-summary page only when cost items exist. Both exports convert values through a UnitDisplay
 * built from the optional DisplayUnits before formatting, then write the PDF to the given path.
 */
using System.IO;
using System.Linq;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace VeldaNex.Core.Export;

public static class ReportPdfExporter
{
    /// <summary>
    /// The static constructor runs once, before the first export, so QuestPdfSetup.Configure has
    /// already been applied when any Document.Create call runs.
    /// </summary>
    static ReportPdfExporter()
    {
        QuestPdfSetup.Configure();
    }

    /// <summary>
    /// Controlled one-page daily drilling-fluid report.
    /// </summary>
    public static void ExportDailyReport(Well well, DailyReport report, string filePath, DisplayUnits? units = null)
    {
        var display = new UnitDisplay(units);
        // The report and well are replaced by what EnsureImmutable returns, so the calculation and
        // the layout both read those returned instances.
        report = UnitDisplay.EnsureImmutable(report);
        well = UnitDisplay.EnsureImmutable(well);
        var output = ReportOutputEngine.Calculate(well, report);
        // Missing sections become empty defaults, so the layout below never dereferences a null
        // section.
        var ws = report.WellSheet ?? new WellReportData();
        var md = report.Mud ?? new MudProperties();
        // EnsureStructure runs on whichever mud object was chosen, including a fresh one, before
        // CalculationSample is read further down.
        md.EnsureStructure();
        var inv = report.Inventory ?? new InventoryReportData();

        Document.Create(doc =>
        {
            doc.Page(page =>
            {
                page.Size(PageSizes.Letter);
                // QuestPDF measures in points by default, so 36 is half an inch.
                page.Margin(36);
                page.DefaultTextStyle(x => x.FontSize(10));

                page.Header().Text($"{WellReportKind.HeaderTitle(well.ReportKind)} — {well.Name}").FontSize(16).SemiBold();
                page.Content().Column(col =>
                {
                    col.Spacing(6);
                    // Measured depth comes from the calculated output, not from the report fields.
                    // It is converted to the display depth unit and shown to 3 decimals.
                    col.Item().Text($"Report {report.ReportNumber} · {report.ReportDate:yyyy-MM-dd} · MD {display.Fmt(display.DepthOf(output.MeasuredDepthFt), 3)} {display.Units.Unit(DisplayQuantities.Depth)}");
                    col.Item().Text($"Activity: {ws.General.Activity ?? "—"}");
                    col.Item().PaddingTop(8).Text("Calculation sample (operator-entered)").SemiBold();
                    var samp = md.CalculationSample;
                    // Mud weight falls back to the mud's own weight when the sample has none. PV
                    // and YP have no such fallback.
                    col.Item().Text($"MW {display.Fmt(display.MudWeightOf(samp.MudWeightPpg ?? md.MudWeightPpg), 3)} {display.Units.Unit(DisplayQuantities.MudWeight)} · PV {display.Fmt(display.ViscosityOf(samp.PlasticViscosityCp), 3)} {display.Units.Unit(DisplayQuantities.Viscosity)} · YP {display.Fmt(display.YieldOf(samp.YieldPointLbPer100ft2), 3)} {display.Units.Unit(DisplayQuantities.Yield)}");
                    col.Item().PaddingTop(8).Text("Volumes who what where (calculated)").SemiBold();
                    // Only the first 10 calculated volumes are printed, and any later ones are
                    // left out.
                    foreach (var v in output.Volumes.Take(10))
                        col.Item().Text(display.Fmt(v));
                    col.Item().PaddingTop(8).Text("Annular hydraulics (calculated)").SemiBold();
                    // Likewise, only the first 8 annular sections are printed.
                    foreach (var h in output.AnnularHydraulics.Take(8))
                        col.Item().Text($"{h.Section}: ECD {display.Fmt(display.MudWeightOf(h.EcdPpg), 3)} {display.Units.Unit(DisplayQuantities.MudWeight)} · ΔP {display.Fmt(display.PressureLossOf(h.PressureLossPsi), 3)} {display.Units.Unit(DisplayQuantities.PressureLoss)}");

                    col.Item().PaddingTop(8).Text("Daily volumes and operations").SemiBold();
                    // These inventory totals are formatted without a unit conversion or a digits
                    // argument.
                    col.Item().Text($"Mud {display.Fmt(inv.Totals.DailyTotal)} · Products cum {display.Fmt(inv.Totals.CumulativeTotal)}");
                    // The remarks heading and text appear only when the remarks contain
                    // non-whitespace text.
                    if (!string.IsNullOrWhiteSpace(report.Remarks))
                    {
                        col.Item().PaddingTop(8).Text("Remarks / advice").SemiBold();
                        col.Item().Text(report.Remarks);
                    }
                });
                // The page number and total are placeholders that QuestPDF fills in at layout
                // time, so they stay right if the content spills onto extra pages.
                page.Footer().AlignCenter().Text(x =>
                {
                    x.Span("Page ");
                    x.CurrentPageNumber();
                    x.Span(" of ");
                    x.TotalPages();
                });
            });
        }).GeneratePdf(filePath);
    }

    public static void ExportRecap(RecapSummary recap, string filePath, DisplayUnits? units = null)
    {
        var display = new UnitDisplay(units);
        Document.Create(doc =>
        {
            doc.Page(page =>
            {
                // Landscape Letter gives room for the twelve-column table.
                page.Size(PageSizes.Letter.Landscape());
                page.Margin(24);
                page.DefaultTextStyle(x => x.FontSize(8));

                page.Header().Column(col =>
                {
                    col.Item().Text("Recap – " + recap.WellName).FontSize(14).SemiBold();
                    col.Item().Text($"{recap.FilterDescription} Count: {recap.ReportCount} Final Cumulative Cost: {display.Fmt(recap.FinalCumulativeCost)}");
                });
                page.Content().Table(t =>
                {
                    t.ColumnsDefinition(c =>
                    {
                        // Eleven columns have fixed widths in points. The last, relative column
                        // takes the remaining width, and the Activity text lands there.
                        c.ConstantColumn(32);
                        c.ConstantColumn(58);
                        c.ConstantColumn(72);
                        c.ConstantColumn(48);
                        c.ConstantColumn(48);
                        c.ConstantColumn(40);
                        c.ConstantColumn(36);
                        c.ConstantColumn(36);
                        c.ConstantColumn(52);
                        c.ConstantColumn(52);
                        c.ConstantColumn(44);
                        c.RelativeColumn();
                    });
                    // QuestPDF repeats a table header on every page of the table. The unit labels
                    // come from the same display settings used to convert the row values.
                    t.Header(h =>
                    {
                        foreach (var label in new[] { "#", "Date", "Drilling Interval", $"MD ({display.Units.Unit(DisplayQuantities.Depth)})", $"TVD ({display.Units.Unit(DisplayQuantities.Depth)})", $"MW ({display.Units.Unit(DisplayQuantities.MudWeight)})", $"PV ({display.Units.Unit(DisplayQuantities.Viscosity)})", $"YP ({display.Units.Unit(DisplayQuantities.Yield)})", $"Daily ({display.Display.CurrencySymbol})", $"Cumulative ({display.Display.CurrencySymbol})", $"24h Ft ({display.Units.Unit(DisplayQuantities.Depth)})", "Activity" })
                            h.Cell().Background(Colors.Grey.Lighten3).Padding(3).Text(label).SemiBold();
                    });
                    // Cells fill the grid left to right, so each row must add exactly twelve cells
                    // in header order. One missing or extra cell shifts every later value into the
                    // wrong column.
                    foreach (var r in recap.Rows)
                    {
                        t.Cell().Padding(2).Text(r.ReportNumber.ToString());
                        t.Cell().Padding(2).Text(r.ReportDate.ToString("yyyy-MM-dd"));
                        t.Cell().Padding(2).Text(r.DrillingInterval ?? "—");
                        t.Cell().Padding(2).Text(display.Fmt(display.DepthOf(r.MdFt), 3));
                        t.Cell().Padding(2).Text(display.Fmt(display.DepthOf(r.TvdFt), 3));
                        t.Cell().Padding(2).Text(display.Fmt(display.MudWeightOf(r.MudWeightPpg), 3));
                        // Decimal places differ per column: depths and MW use 3, PV uses 0, YP
                        // uses 1, and footage drilled uses 1.
                        t.Cell().Padding(2).Text(display.Fmt(display.ViscosityOf(r.PlasticViscosityCp), 0));
                        t.Cell().Padding(2).Text(display.Fmt(display.YieldOf(r.YieldPointLbPer100ft2), 1));
                        t.Cell().Padding(2).Text(display.Fmt(r.DailyCost));
                        t.Cell().Padding(2).Text(display.Fmt(r.CumulativeCost));
                        t.Cell().Padding(2).Text(display.Fmt(display.DepthOf(r.DepthDrilledFt), 1));
                        t.Cell().Padding(2).Text(r.Activity ?? "—");
                    }
                });
            });
            // A second page definition is added to the same document only when the cost summary
            // has items, so an empty summary yields just the table pages.
            if (recap.CostSummary.Items.Count > 0)
                doc.Page(page =>
                {
                    page.Size(PageSizes.Letter);
                    page.Margin(36);
                    page.DefaultTextStyle(x => x.FontSize(9));
                    page.Header().Text("Cost summary by item / package").FontSize(12).SemiBold();
                    page.Content().Column(col =>
                    {
                        col.Spacing(4);
                        col.Item().Text($"Products: {display.Fmt(recap.CostSummary.TotalProductCost)} · Packages: {display.Fmt(recap.CostSummary.TotalPackageCost)} · Services: {display.Fmt(recap.CostSummary.TotalServiceCost)} · Engineering: {display.Fmt(recap.CostSummary.TotalEngineeringCost)}");
                        // Only the first 40 cost items are listed.
                        foreach (var item in recap.CostSummary.Items.Take(40))
                            col.Item().Text($"{item.Category} · {item.Name} · {display.Fmt(item.TotalCost)} · {display.Fmt(item.TotalUsed, 2)} {item.Unit}");
                    });
                });
        }).GeneratePdf(filePath);
    }
}
