/*
 * Builds PDF files with QuestPDF from drilling report data. One method renders a single daily
 * report for a well, and the other renders a multi-report recap table with an optional cost page.
 * Both build a ValueFormatter from the optional display units and pass each number through its A
 * overloads with a Strings key before printing. The daily export first passes the well and report
 * through ValueFormatter.A and CalvorixExportPreparer.Prepare, then computes derived figures with
 * ReportOutputEngine.Calculate, and only then lays out the page.
 */
using System.Collections.Generic;
using System.Linq;
using ReportExport;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using Strings = Resources.JsonPropertyNames;

namespace VeldaNex.Core.Export;

/// <summary>
/// Holds no state of its own; each export call builds a whole document and writes it to filePath
/// through GeneratePdf.
/// </summary>
public static class ReportPdfExporter
{
    /// <summary>
    /// The runtime runs this static constructor before the first use of either export method, so
    /// QuestPdfSetup.Configure has run before any Document.Create below.
    /// </summary>
    static ReportPdfExporter() => QuestPdfSetup.Configure();
    /// <summary>
    /// A null units value is handed straight to the ValueFormatter constructor. The well and report
    /// parameters are reassigned to what ValueFormatter.A returns, so every later step works on
    /// those returned objects.
    /// </summary>
    public static void ExportDailyReport(Well well, DailyReport report, string filePath, DisplayUnits? units = null)
    {
        var formatter = new ValueFormatter(units);
        report = ValueFormatter.A(report);
        well = ValueFormatter.A(well);
        // Preparation runs after the reassignment and before ReportOutputEngine.Calculate, so the
        // calculation reads the prepared well and report.
        CalvorixExportPreparer.Prepare(well, report);

        // The third argument is null here; output supplies the measured depth, volume rows and
        // annular hydraulics printed below.
        var output = ReportOutputEngine.Calculate(well, report, null);
        // A missing sheet, mud or inventory falls back to a new instance, so the layout can read
        // their members without null checks. EnsureStructure is called on the mud object whether
        // it came from the report or was just created.
        var sheet = report.WellSheet ?? new();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        var inventory = report.Inventory ?? new();

        Document.Create(doc =>
        {
            doc.Page(page =>
            {
                page.Size(PageSizes.Legal);
                page.Margin(28.35f, Unit.Point);
                page.DefaultTextStyle(x => x.FontSize(10));
                page.Header().Text(WellReportKind.HeaderTitle(well.ReportKind) + Strings.PG() + well.Name).FontSize(16).SemiBold();
                page.Content().Column(column =>
                {
                    column.Spacing(6);
                    // Each value is formatted in two nested A calls: the inner one takes the raw
                    // value and a Strings key, and the outer one takes that result, 3 and a
                    // fallback string. The label after it comes from formatter.Units.Unit with the
                    // same key.
                    column.Item().Text($"{Strings.Pg()}{report.ReportNumber}{Strings.PH()}{report.ReportDate.ToString(Strings.OY())}{Strings.Ph()}{formatter.A(formatter.A(output.MeasuredDepthFt, Strings.fk(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.fk(), null)}");
                    column.Item().Text(Strings.Pi() + (sheet.General.Activity ?? Strings.jz()));

                    column.Item().PaddingTop(8).Text(Strings.ahU()).SemiBold();
                    var cs = mud.CalculationSample;
                    // Mud weight uses the calculation sample's value and falls back to the
                    // mud-level value when the sample's is null. Plastic viscosity and yield point
                    // come from the sample only.
                    column.Item().Text(
                        $"{Strings.Pj()}{formatter.A(formatter.A(cs.MudWeightPpg ?? mud.MudWeightPpg, Strings.KU(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.KU(), null)}" + $"{Strings.amg()}{formatter.A(formatter.A(cs.PlasticViscosityCp, Strings.aj(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.aj(), null)}" + $"{Strings.amH()}{formatter.A(formatter.A(cs.YieldPointLbPer100ft2, Strings.KX(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.KX(), null)}");
                    column.Item().PaddingTop(8).Text(Strings.amh()).SemiBold();
                    // Only the first 10 volume rows are printed, and further down only the first 8
                    // hydraulics sections; any extra rows are left out of the page.
                    foreach (var row in output.Volumes.Take(10))
                        column.Item().Text(formatter.A(row));
                    // ToArray runs the lazy iterator once, so the length check and the loop read
                    // the same items. The geometry heading appears only when at least one casing,
                    // open-hole or drill-string entry exists.
                    var issues = DescribeWellGeometry(sheet, formatter).ToArray();
                    if (issues.Length > 0)
                    {
                        column.Item().PaddingTop(8).Text(Strings.Qf()).SemiBold();
                        foreach (var issue in issues)
                            column.Item().Text(issue);
                    }
                    column.Item().PaddingTop(8).Text(Strings.zG()).SemiBold();
                    foreach (var hydraulics in output.AnnularHydraulics.Take(8))
                        column.Item().Text($"{hydraulics.Section}{Strings.amI()}{formatter.A(formatter.A(hydraulics.EcdPpg, Strings.KU(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.KU(), null)}{Strings.ami()}{formatter.A(formatter.A(hydraulics.PressureLossPsi, Strings.Di(), null), 3, Strings.jz())}{Strings.J()}{formatter.Units.Unit(Strings.Di(), null)}");
                    column.Item().PaddingTop(8).Text(Strings.Gs()).SemiBold();
                    // The inventory totals are cast to decimal? before formatting, so they go
                    // through the same A overload the recap uses for costs.
                    column.Item().Text(Strings.amJ() + formatter.A((decimal?)inventory.Totals.DailyTotal) + Strings.amj() + formatter.A((decimal?)inventory.Totals.CumulativeTotal));
                    // The remarks heading and text are skipped when the remarks are null, empty or
                    // only whitespace.
                    if (!string.IsNullOrWhiteSpace(report.Remarks))
                    {
                        column.Item().PaddingTop(8).Text(Strings.DQ()).SemiBold();
                        column.Item().Text(report.Remarks);
                    }
                });
                ReportSoftwareMark.ApplyQuestPdfFooter(page);
            });
        }).GeneratePdf(filePath);
    }
    /// <summary>
    /// Lazily yields one line per casing entry, then per open-hole entry, then per drill-string
    /// entry, in that order. A null description becomes Strings.D(), and the same key is the
    /// fallback in each A call, where the daily page body uses Strings.jz() instead.
    /// </summary>
    private static IEnumerable<string> DescribeWellGeometry(WellReportData sheet, ValueFormatter units)
    {
        foreach (var item in sheet.CasedHole)
            yield return $"{Strings.aml()}{item.Description ?? Strings.D()}{Strings.amM()}{units.A(units.A(item.OdIn, Strings.Kf(), null), 3, Strings.D())}{Strings.amm()}{units.A(units.A(item.IdIn, Strings.Kf(), null), 3, Strings.D())}{Strings.amN()}{units.A(units.A(item.TopFt, Strings.fk(), null), 3, Strings.D())}{Strings.amn()}{units.A(units.A(item.ShoeFt, Strings.fk(), null), 3, Strings.D())}";
        foreach (var item in sheet.OpenHole)
            yield return $"{Strings.amO()}{item.Description ?? Strings.D()}{Strings.amm()}{units.A(units.A(item.IdIn, Strings.Kf(), null), 3, Strings.D())}{Strings.amo()}{units.A(units.A(item.MdFt, Strings.fk(), null), 3, Strings.D())}";
        foreach (var item in sheet.DrillString)
            yield return $"{Strings.amP()}{item.Description ?? Strings.D()}{Strings.amM()}{units.A(units.A(item.OdIn, Strings.Kf(), null), 3, Strings.D())}{Strings.amm()}{units.A(units.A(item.IdIn, Strings.Kf(), null), 3, Strings.D())}{Strings.amp()}{units.A(units.A(item.LengthFt, Strings.fk(), null), 3, Strings.D())}";
    }

    /// <summary>
    /// Lays out a landscape Letter page with a 12-column table holding one row per recap row. A
    /// second, portrait page listing cost items is added only when the cost summary has any.
    /// </summary>
    public static void ExportRecap(RecapSummary recap, string filePath, DisplayUnits? units = null)
    {
        var formatter = new ValueFormatter(units);
        Document.Create(doc =>
        {
            doc.Page(page =>
            {
                page.Size(PageSizes.Letter.Landscape());
                page.Margin(24, Unit.Point);
                page.DefaultTextStyle(x => x.FontSize(8));
                page.Header().Column(column =>
                {
                    column.Item().Text(Strings.zx() + recap.WellName).FontSize(14).SemiBold();
                    column.Item().Text(
                        $"{recap.FilterDescription}{Strings.oa()}{recap.ReportCount}" +
                        $"{Strings.amK()}{formatter.A((decimal?)recap.FinalCumulativeCost)}{Strings.amk()}");
                });
                page.Content().Table(table =>
                {
                    table.ColumnsDefinition(x =>
                    {
                        // Eleven fixed widths in points, plus one relative column that takes the
                        // remaining width. QuestPDF fills table cells in order, so the 12 header
                        // titles and the 12 cells per row must stay in this same order or values
                        // shift into the wrong columns.
                        x.ConstantColumn(32);
                        x.ConstantColumn(58);
                        x.ConstantColumn(72);
                        x.ConstantColumn(48);
                        x.ConstantColumn(48);
                        x.ConstantColumn(40);
                        x.ConstantColumn(36);
                        x.ConstantColumn(36);
                        x.ConstantColumn(52);
                        x.ConstantColumn(52);
                        x.ConstantColumn(44);
                        x.RelativeColumn();
                    });

                    table.Header(header =>
                    {
                        // Titles for unit-bearing columns are built with formatter.A and the
                        // matching Strings key. The two cost titles append the display currency
                        // symbol.
                        foreach (var title in new[]
                        {
                            Strings.zL(), Strings.zl(), Strings.ch(),
                            formatter.A(Strings.cU(), Strings.fk(), null), formatter.A(Strings.cu(), Strings.fk(), null),
                            formatter.A(Strings.aG(), Strings.KU(), null), formatter.A(Strings.aM(), Strings.aj(), null),
                            formatter.A(Strings.ao(), Strings.KX(), null), Strings.amJ() + formatter.Display.CurrencySymbol,
                            Strings.amL() + formatter.Display.CurrencySymbol,
                            formatter.A(Strings.HT(), Strings.fk(), null), Strings.cr()
                        })
                        {
                            header.Cell().Background(Colors.Grey.Lighten3).Padding(3).Text(title).SemiBold();
                        }
                    });

                    // Rows are written in the order recap.Rows yields them, with no sorting or
                    // limit.
                    foreach (var row in recap.Rows)
                    {
                        table.Cell().Padding(2).Text(row.ReportNumber.ToString());
                        table.Cell().Padding(2).Text(row.ReportDate.ToString(Strings.OY()));
                        table.Cell().Padding(2).Text(row.DrillingInterval ?? Strings.D());
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.MdFt, Strings.fk(), null), 3, Strings.jz()));
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.TvdFt, Strings.fk(), null), 3, Strings.jz()));
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.MudWeightPpg, Strings.KU(), null), 3, Strings.jz()));
                        // Digits differ by column: 3 for MD, TVD and mud weight, 0 for plastic
                        // viscosity, and 1 for yield point and depth drilled.
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.PlasticViscosityCp, Strings.aj(), null), 0, Strings.jz()));
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.YieldPointLbPer100ft2, Strings.KX(), null), 1, Strings.jz()));
                        // Daily and cumulative costs use the single-argument A overload, with no
                        // unit key or digit count.
                        table.Cell().Padding(2).Text(formatter.A(row.DailyCost));
                        table.Cell().Padding(2).Text(formatter.A(row.CumulativeCost));
                        table.Cell().Padding(2).Text(formatter.A(formatter.A(row.DepthDrilledFt, Strings.fk(), null), 1, Strings.jz()));
                        table.Cell().Padding(2).Text(row.Activity ?? Strings.D());
                    }
                });
                ReportSoftwareMark.ApplyQuestPdfFooter(page);
            });

            // The cost page is added only when CostSummary has at least one item; otherwise the
            // document has only the table page.
            if (recap.CostSummary.Items.Count > 0)
            {
                doc.Page(page =>
                {
                    page.Size(PageSizes.Letter);
                    page.Margin(36, Unit.Point);
                    page.DefaultTextStyle(x => x.FontSize(9));
                    page.Header().Text(Strings.aAb()).FontSize(12).SemiBold();
                    page.Content().Column(column =>
                    {
                        column.Spacing(4);
                        // The four category totals are cast to decimal? and printed on one line
                        // above the item list.
                        column.Item().Text($"{Strings.aah()}{formatter.A((decimal?)recap.CostSummary.TotalProductCost)}{Strings.aaI()}{formatter.A((decimal?)recap.CostSummary.TotalPackageCost)}{Strings.aai()}{formatter.A((decimal?)recap.CostSummary.TotalServiceCost)}{Strings.aaJ()}{formatter.A((decimal?)recap.CostSummary.TotalEngineeringCost)}");
                        // Only the first 40 items are listed, in their given order; the totals
                        // line above still reflects the summary's own totals.
                        foreach (var item in recap.CostSummary.Items.Take(40))
                            column.Item().Text($"{item.Category}{Strings.oa()}{item.Name}{Strings.Ta()}{formatter.A((decimal?)item.TotalCost)}{Strings.wP()}{formatter.A((decimal?)item.TotalUsed, 2, Strings.D())}{Strings.J()}{item.Unit}{Strings.FQ()}");
                    });
                    // Each page gets the footer separately, so this second page needs its own
                    // call.
                    ReportSoftwareMark.ApplyQuestPdfFooter(page);
                });
            }
        }).GeneratePdf(filePath);
    }
}
