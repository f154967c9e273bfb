/*
 * Writes a drilling recap summary to Excel through ClosedXML, either as one workbook holding nine
 * recap sheets or as a one-sheet workbook for a single section. Each Build*Sheet method fills a
 * worksheet at fixed row and column positions. The unit and money passes that follow find sheets
 * by their Strings names and address cells by those same positions, so a layout change must be
 * matched in both places. Export builds every sheet first, then rewrites headers and values
 * through an ExcelTemplateUnitReader, then applies the workbook display settings and saves. The
 * cost group and cost product layouts are only produced by their single-sheet exports.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

public static class RecapExcelExporter
{
    /// <summary>
    /// Builds the full recap workbook and saves it to filePath. The builders must all run before
    /// ApplyUnitHeadersToRecapWorkbook, because that pass looks up each sheet by name and would
    /// find none that had not been added yet.
    /// </summary>
    public static void Export(RecapSummary recap, string filePath, DisplayUnits? units = null)
    {
        // The optional units are handed to the reader here. The single-sheet exports create their
        // reader without them.
        var reader = new ExcelTemplateUnitReader(units);
        // Path.GetDirectoryName gives null or an empty string for a bare file name, so the
        // directory is only created when the path names one.
        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var wb = new XLWorkbook();

        BuildSummarySheet(wb, recap);
        BuildCostSheet(wb, recap);
        BuildMudTrackingSheet(wb, recap);
        BuildIntervalSheet(wb, recap);
        BuildTrendsSheet(wb, recap);
        BuildBolSheet(wb, recap);
        BuildTourTreatmentSheet(wb, recap);
        BuildInventorySheet(wb, recap);
        BuildConcentrationSheet(wb, recap);

        // Rewrites header text and cell values for the chosen display units and sets money
        // formats. It ends by refitting every column's width, because the header text has changed.
        ApplyUnitHeadersToRecapWorkbook(wb, recap, reader);
        // Workbook-wide display settings come after the unit pass and before saving.
        WorkbookDisplaySettings.Apply(wb);
        wb.SaveAs(filePath);
    }

    public static void ExportBol(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapBol, ws => BuildBolSheet(ws, recap));
    }

    public static void ExportTourTreatments(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapTourTreatments, ws => BuildTourTreatmentSheet(ws, recap));
    }

    public static void ExportInventoryRecap(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapInventoryRecap, ws => BuildInventorySheet(ws, recap));
    }

    public static void ExportConcentrationRecap(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapConcentrationRecap, ws => BuildConcentrationSheet(ws, recap));
    }

    public static void ExportCostGroup(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapCostGroup, ws => BuildCostGroupSheet(ws, recap));
    }

    public static void ExportCostProduct(RecapSummary recap, string filePath)
    {
        ExportSheet(filePath, Strings.RecapCostProduct, ws => BuildCostProductSheet(ws, recap));
    }

    /// <summary>
    /// Shared path for the single-sheet exports. build fills the one sheet, and the post-processing
    /// is then chosen by comparing sheetName with the Strings constants. The tour treatments sheet
    /// matches none of them and gets only the width fit and display settings.
    /// </summary>
    private static void ExportSheet(string filePath, string sheetName, Action<IXLWorksheet> build)
    {
        // Created without display units, so these exports use the reader's own default units.
        var reader = new ExcelTemplateUnitReader();
        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var wb = new XLWorkbook();
        var ws = wb.Worksheets.Add(sheetName);
        build(ws);
        // Each branch repeats, for the lone sheet, the pass the full export gives that same
        // layout. The MoneyColumn arguments line up with the header row and column of the money
        // values: for example, the cost group header is in row 4 and its totals are in column 2.
        if (sheetName == Strings.RecapBol)
            ApplyBolUnits(ws, reader);
        if (sheetName == Strings.RecapInventoryRecap)
            WorkbookDisplaySettings.MoneyColumn(ws, 4, 4);
        if (sheetName == Strings.RecapCostGroup)
            WorkbookDisplaySettings.MoneyColumn(ws, 4, 2);
        if (sheetName == Strings.RecapCostProduct)
            WorkbookDisplaySettings.MoneyColumn(ws, 4, 5);
        if (sheetName == Strings.RecapConcentrationRecap)
            ApplyConcentrationUnits(ws, reader);
        // Widths are fitted after the unit pass, so the rewritten header text is measured. The
        // BOL, tour, inventory and concentration builders never fit widths themselves.
        ws.Columns().AdjustToContents();
        WorkbookDisplaySettings.Apply(wb);
        wb.SaveAs(filePath);
    }

    /// <summary>
    /// Layout: well name, filter text and report count in rows 1–3, headers in row 5, and one row
    /// per recap row from row 6. The unit pass later rewrites row 5 by column number, so the header
    /// order here must stay in step with it.
    /// </summary>
    private static void BuildSummarySheet(XLWorkbook wb, RecapSummary recap)
    {
        var ws = wb.Worksheets.Add(Strings.RecapSummary);
        ws.Cell(1, 1).Value = Strings.Well + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        // Produces the report count, the included-reports text and the total count as one
        // sentence, using two Strings fragments.
        ws.Cell(3, 1).Value = $"{recap.ReportCount}{Strings.RecapReportsOf}{recap.TotalReportCount}{Strings.RecapReportsIncluded}";

        var headers = new[]
        {
            Strings.ReportNumberHeader, Strings.DateHeader, Strings.IntervalHeader, Strings.MdHeader,
            Strings.TvdHeader, Strings.MudWeightHeader, Strings.PvHeader, Strings.YpHeader,
            Strings.FiltrateHeader, Strings.PhHeader, Strings.MudTypeHeader, Strings.DailyCostHeader,
            Strings.CumulativeCostHeader, Strings.DepthDrilledHeader, Strings.AdditionsBblHeader,
            Strings.LossesBblHeader, Strings.ActivityHeader, Strings.RemarksHeader,
        };
        for (int c = 0; c < headers.Length; c++)
            ws.Cell(5, c + 1).Value = headers[c];

        int row = 6;
        foreach (var r in recap.Rows)
        {
            ws.Cell(row, 1).Value = r.ReportNumber;
            // Dates are written as formatted text, not as Excel date values, so the sheet cannot
            // sort them as dates.
            ws.Cell(row, 2).Value = r.ReportDate.ToString(Strings.DateFormat);
            // Null text fields are shown as Strings.IntervalNone rather than left blank. The same
            // fallback is used for mud type, activity and remarks.
            ws.Cell(row, 3).Value = r.DrillingInterval ?? Strings.IntervalNone;
            ws.Cell(row, 4).Value = r.MdFt;
            ws.Cell(row, 5).Value = r.TvdFt;
            ws.Cell(row, 6).Value = r.MudWeightPpg;
            ws.Cell(row, 7).Value = r.PlasticViscosityCp;
            ws.Cell(row, 8).Value = r.YieldPointLbPer100ft2;
            ws.Cell(row, 9).Value = r.ApiFiltrateMl;
            ws.Cell(row, 10).Value = r.Ph;
            ws.Cell(row, 11).Value = r.MudType ?? Strings.IntervalNone;
            ws.Cell(row, 12).Value = r.DailyCost;
            ws.Cell(row, 13).Value = r.CumulativeCost;
            ws.Cell(row, 14).Value = r.DepthDrilledFt;
            ws.Cell(row, 15).Value = r.AdditionBbl;
            ws.Cell(row, 16).Value = r.LossBbl;
            ws.Cell(row, 17).Value = r.Activity ?? Strings.IntervalNone;
            ws.Cell(row, 18).Value = r.RecapRemarks ?? Strings.IntervalNone;
            row++;
        }

        ws.Columns().AdjustToContents();
    }

    /// <summary>
    /// Category totals fill rows 2–6 with a header in row 1. Row 7 is left blank, the item table
    /// header is in row 8, and items start at row 9. The money pass formats column 2 from row 1 and
    /// column 5 from row 8.
    /// </summary>
    private static void BuildCostSheet(XLWorkbook wb, RecapSummary recap)
    {
        var ws = wb.Worksheets.Add(Strings.RecapCost);
        var cost = recap.CostSummary;
        ws.Cell(1, 1).Value = Strings.Category; ws.Cell(1, 2).Value = Strings.Total;
        ws.Cell(2, 1).Value = Strings.RecapTotalProduct; ws.Cell(2, 2).Value = cost.TotalProductCost;
        ws.Cell(3, 1).Value = Strings.RecapTotalPackage; ws.Cell(3, 2).Value = cost.TotalPackageCost;
        ws.Cell(4, 1).Value = Strings.RecapTotalService; ws.Cell(4, 2).Value = cost.TotalServiceCost;
        ws.Cell(5, 1).Value = Strings.RecapTotalEngineering; ws.Cell(5, 2).Value = cost.TotalEngineeringCost;
        ws.Cell(6, 1).Value = Strings.GrandTotal; ws.Cell(6, 2).Value = cost.GrandTotal;

        ws.Cell(8, 1).Value = Strings.Category;
        ws.Cell(8, 2).Value = Strings.Name;
        ws.Cell(8, 3).Value = Strings.Unit;
        ws.Cell(8, 4).Value = Strings.RecapTotalUsed;
        ws.Cell(8, 5).Value = Strings.TotalCostHeader;

        int r = 9;
        foreach (var item in cost.Items)
        {
            ws.Cell(r, 1).Value = item.Category;
            ws.Cell(r, 2).Value = item.Name;
            ws.Cell(r, 3).Value = item.Unit;
            ws.Cell(r, 4).Value = item.TotalUsed;
            ws.Cell(r, 5).Value = item.TotalCost;
            r++;
        }

        ws.Columns().AdjustToContents();
    }

    /// <summary>
    /// Two totals fill rows 1–2. The additions table has its header in row 4 and data from row 5.
    /// The losses table follows after a gap.
    /// </summary>
    private static void BuildMudTrackingSheet(XLWorkbook wb, RecapSummary recap)
    {
        var ws = wb.Worksheets.Add(Strings.RecapMudTracking);
        var mt = recap.MudTracking;
        ws.Cell(1, 1).Value = Strings.RecapTotalAdditions; ws.Cell(1, 2).Value = mt.TotalAdditionsBbl;
        ws.Cell(2, 1).Value = Strings.RecapTotalLosses; ws.Cell(2, 2).Value = mt.TotalLossesBbl;

        ws.Cell(4, 1).Value = Strings.RecapAdditionsHeader; ws.Cell(4, 2).Value = Strings.VolumeBbl;
        int r = 5;
        foreach (var row in mt.Additions)
        {
            ws.Cell(r, 1).Value = row.Label;
            ws.Cell(r, 2).Value = row.TotalBbl;
            r++;
        }

        // The gap skips two rows. With three additions in rows 5–7, r is 8 after the loop, the
        // losses header lands in row 10 and losses start at row 11. With no additions, the header
        // lands in row 7.
        r += 2;
        ws.Cell(r, 1).Value = Strings.RecapLossesHeader; ws.Cell(r, 2).Value = Strings.VolumeBbl;
        r++;
        foreach (var row in mt.Losses)
        {
            ws.Cell(r, 1).Value = row.Label;
            ws.Cell(r, 2).Value = row.TotalBbl;
            r++;
        }

        ws.Columns().AdjustToContents();
    }

    /// <summary>
    /// Header row 1, then one row per interval from row 2. The unit pass rewrites row 1 headers in
    /// columns 3, 5, 6 and 7, and formats column 4 as money.
    /// </summary>
    private static void BuildIntervalSheet(XLWorkbook wb, RecapSummary recap)
    {
        var ws = wb.Worksheets.Add(Strings.RecapIntervalSheet);
        ws.Cell(1, 1).Value = Strings.IntervalHeader;
        ws.Cell(1, 2).Value = Strings.Reports;
        ws.Cell(1, 3).Value = Strings.DepthDrilledHeader;
        ws.Cell(1, 4).Value = Strings.TotalCostHeader;
        ws.Cell(1, 5).Value = Strings.MdStart;
        ws.Cell(1, 6).Value = Strings.MdEnd;
        ws.Cell(1, 7).Value = Strings.AvgMudWeightPpg;

        int r = 2;
        foreach (var row in recap.IntervalSummaries)
        {
            ws.Cell(r, 1).Value = row.Interval;
            ws.Cell(r, 2).Value = row.ReportCount;
            ws.Cell(r, 3).Value = row.TotalDepthDrilledFt;
            ws.Cell(r, 4).Value = row.TotalCost;
            ws.Cell(r, 5).Value = row.StartMdFt;
            ws.Cell(r, 6).Value = row.EndMdFt;
            ws.Cell(r, 7).Value = row.AvgMudWeightPpg;
            r++;
        }

        ws.Columns().AdjustToContents();
    }

    /// <summary>
    /// Each trend series gets its own column, with the metric name in row 1, the unit in row 2 and
    /// the values from row 3.
    /// </summary>
    private static void BuildTrendsSheet(XLWorkbook wb, RecapSummary recap)
    {
        var ws = wb.Worksheets.Add(Strings.RecapTrendsSheet);
        int col = 1;
        foreach (var series in recap.Trends)
        {
            ws.Cell(1, col).Value = series.Metric;
            ws.Cell(2, col).Value = series.Unit;
            int row = 3;
            foreach (var point in series.Points)
            {
                ws.Cell(row, col).Value = point.Value;
                // The report number and date are taken only from the first series, so each row is
                // assumed to line up with the same report across every series. They go two and
                // three columns past the last series, which leaves one blank column. With three
                // series, values fill columns 1–3, column 4 stays empty, and the report number and
                // date go in columns 5 and 6.
                if (col == 1)
                {
                    ws.Cell(row, recap.Trends.Count + 2).Value = point.ReportNumber;
                    ws.Cell(row, recap.Trends.Count + 3).Value = point.ReportDate.ToString(Strings.DateFormat);
                }

                row++;
            }

            col++;
        }

        // The report number and date headers are only written when there is at least one series.
        // With none, the sheet stays empty apart from the width fit.
        if (recap.Trends.Count > 0)
        {
            ws.Cell(2, recap.Trends.Count + 2).Value = Strings.ReportNo;
            ws.Cell(2, recap.Trends.Count + 3).Value = Strings.DateHeader;
        }

        ws.Columns().AdjustToContents();
    }

    /// <summary>
    /// Adds the sheet under its Strings name for the full workbook. The overload below is shared
    /// with ExportSheet, which has already created the sheet.
    /// </summary>
    private static void BuildBolSheet(XLWorkbook wb, RecapSummary recap)
        => BuildBolSheet(wb.Worksheets.Add(Strings.RecapBol), recap);

    /// <summary>
    /// Four BOL totals sit in column 2 of rows 4–7, the per-report header is in row 9, and data
    /// starts at row 10. ApplyBolUnits depends on these exact positions.
    /// </summary>
    private static void BuildBolSheet(IXLWorksheet ws, RecapSummary recap)
    {
        var bol = recap.Bol;
        ws.Cell(1, 1).Value = Strings.BarrelsOfLeasedMudReceived + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;

        ws.Cell(4, 1).Value = Strings.TotalLeasedReceived;
        ws.Cell(4, 2).Value = bol.TotalLeasedReceivedBbl;
        ws.Cell(5, 1).Value = Strings.TotalLeasedReturned;
        ws.Cell(5, 2).Value = bol.TotalLeasedReturnedBbl;
        ws.Cell(6, 1).Value = Strings.RecapTotalNonLeasedReceived;
        ws.Cell(6, 2).Value = bol.TotalNonLeasedReceivedBbl;
        ws.Cell(7, 1).Value = Strings.RecapTotalNonLeasedReturned;
        ws.Cell(7, 2).Value = bol.TotalNonLeasedReturnedBbl;

        int r = 9;
        ws.Cell(r, 1).Value = Strings.ReportNo;
        ws.Cell(r, 2).Value = Strings.DateHeader;
        ws.Cell(r, 3).Value = Strings.RecapLeasedReceived;
        ws.Cell(r, 4).Value = Strings.RecapLeasedReturned;
        ws.Cell(r, 5).Value = Strings.RecapNonLeasedReceived;
        ws.Cell(r, 6).Value = Strings.RecapNonLeasedReturned;
        r++;
        foreach (var row in bol.ByReport)
        {
            ws.Cell(r, 1).Value = row.ReportNumber;
            ws.Cell(r, 2).Value = row.ReportDate.ToString(Strings.DateFormat);
            ws.Cell(r, 3).Value = row.LeasedReceivedBbl;
            ws.Cell(r, 4).Value = row.LeasedReturnedBbl;
            ws.Cell(r, 5).Value = row.NonLeasedReceivedBbl;
            ws.Cell(r, 6).Value = row.NonLeasedReturnedBbl;
            r++;
        }
    }

    private static void BuildTourTreatmentSheet(XLWorkbook wb, RecapSummary recap)
        => BuildTourTreatmentSheet(wb.Worksheets.Add(Strings.RecapTourTreatments), recap);

    /// <summary>
    /// Header in row 4 and one row per report from row 5. A null treatment text is written as
    /// Strings.IntervalNone.
    /// </summary>
    private static void BuildTourTreatmentSheet(IXLWorksheet ws, RecapSummary recap)
    {
        ws.Cell(1, 1).Value = Strings.RecapTourTreatmentsTitle + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        int r = 4;
        ws.Cell(r, 1).Value = Strings.ReportNo;
        ws.Cell(r, 2).Value = Strings.DateHeader;
        ws.Cell(r, 3).Value = Strings.RecapTreatmentsHeader;
        r++;
        foreach (var row in recap.TourTreatments)
        {
            ws.Cell(r, 1).Value = row.ReportNumber;
            ws.Cell(r, 2).Value = row.ReportDate.ToString(Strings.DateFormat);
            ws.Cell(r, 3).Value = row.Text ?? Strings.IntervalNone;
            r++;
        }
    }

    private static void BuildInventorySheet(XLWorkbook wb, RecapSummary recap)
        => BuildInventorySheet(wb.Worksheets.Add(Strings.RecapInventoryRecap), recap);

    /// <summary>
    /// Header in row 4 and products from row 5. The money format is applied to column 4 from header
    /// row 4, both here through ExportSheet and in the full workbook.
    /// </summary>
    private static void BuildInventorySheet(IXLWorksheet ws, RecapSummary recap)
    {
        ws.Cell(1, 1).Value = Strings.RecapInventoryRecapTitle + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        int r = 4;
        ws.Cell(r, 1).Value = Strings.Product;
        ws.Cell(r, 2).Value = Strings.Unit;
        ws.Cell(r, 3).Value = Strings.RecapTotalUsed;
        ws.Cell(r, 4).Value = Strings.TotalCostHeader;
        r++;
        foreach (var row in recap.InventoryProducts)
        {
            ws.Cell(r, 1).Value = row.Product;
            ws.Cell(r, 2).Value = row.Unit;
            ws.Cell(r, 3).Value = row.TotalUsed;
            ws.Cell(r, 4).Value = row.TotalCost;
            r++;
        }
    }

    private static void BuildConcentrationSheet(XLWorkbook wb, RecapSummary recap)
        => BuildConcentrationSheet(wb.Worksheets.Add(Strings.RecapConcentrationRecap), recap);

    /// <summary>
    /// Header in row 4 and products from row 5. The row 4 header in column 4 is overwritten by
    /// ApplyConcentrationUnits.
    /// </summary>
    private static void BuildConcentrationSheet(IXLWorksheet ws, RecapSummary recap)
    {
        ws.Cell(1, 1).Value = Strings.RecapConcentrationRecapTitle + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        int r = 4;
        ws.Cell(r, 1).Value = Strings.Product;
        ws.Cell(r, 2).Value = Strings.Unit;
        ws.Cell(r, 3).Value = Strings.RecapTotalUsed;
        ws.Cell(r, 4).Value = Strings.RecapConc;
        r++;
        foreach (var row in recap.ConcentrationProducts)
        {
            ws.Cell(r, 1).Value = row.Product;
            ws.Cell(r, 2).Value = row.Unit;
            ws.Cell(r, 3).Value = row.TotalUsed;
            ws.Cell(r, 4).Value = row.FinalConc;
            r++;
        }
    }

    /// <summary>
    /// The same category totals as the cost sheet, moved down three rows beneath a title: the
    /// header is in row 4 and the totals are in rows 5–9.
    /// </summary>
    private static void BuildCostGroupSheet(IXLWorksheet ws, RecapSummary recap)
    {
        var cost = recap.CostSummary;
        ws.Cell(1, 1).Value = Strings.RecapCostGroupTitle + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        ws.Cell(4, 1).Value = Strings.Category;
        ws.Cell(4, 2).Value = Strings.Total;
        ws.Cell(5, 1).Value = Strings.RecapTotalProduct;
        ws.Cell(5, 2).Value = cost.TotalProductCost;
        ws.Cell(6, 1).Value = Strings.RecapTotalPackage;
        ws.Cell(6, 2).Value = cost.TotalPackageCost;
        ws.Cell(7, 1).Value = Strings.RecapTotalService;
        ws.Cell(7, 2).Value = cost.TotalServiceCost;
        ws.Cell(8, 1).Value = Strings.RecapTotalEngineering;
        ws.Cell(8, 2).Value = cost.TotalEngineeringCost;
        ws.Cell(9, 1).Value = Strings.GrandTotal;
        ws.Cell(9, 2).Value = cost.GrandTotal;
    }

    /// <summary>
    /// The same item table as the cost sheet's lower part, but with its header in row 4 and items
    /// from row 5. ExportSheet formats column 5 as money from that header row.
    /// </summary>
    private static void BuildCostProductSheet(IXLWorksheet ws, RecapSummary recap)
    {
        ws.Cell(1, 1).Value = Strings.RecapCostProductTitle + recap.WellName;
        ws.Cell(2, 1).Value = recap.FilterDescription;
        int r = 4;
        ws.Cell(r, 1).Value = Strings.Category;
        ws.Cell(r, 2).Value = Strings.Name;
        ws.Cell(r, 3).Value = Strings.Unit;
        ws.Cell(r, 4).Value = Strings.RecapTotalUsed;
        ws.Cell(r, 5).Value = Strings.TotalCostHeader;
        r++;
        foreach (var item in recap.CostSummary.Items)
        {
            ws.Cell(r, 1).Value = item.Category;
            ws.Cell(r, 2).Value = item.Name;
            ws.Cell(r, 3).Value = item.Unit;
            ws.Cell(r, 4).Value = item.TotalUsed;
            ws.Cell(r, 5).Value = item.TotalCost;
            r++;
        }
    }

    /// <summary>
    /// Works only on sheets already built under their Strings names, so it must run after all the
    /// builders.
    /// </summary>
    private static void ApplyUnitHeadersToRecapWorkbook(
        XLWorkbook wb,
        RecapSummary recap,
        ExcelTemplateUnitReader reader)
    {
        var summary = wb.Worksheet(Strings.RecapSummary);
        WorkbookDisplaySettings.MoneyColumn(summary, 5, 12);
        WorkbookDisplaySettings.MoneyColumn(summary, 5, 13);

        var cost = wb.Worksheet(Strings.RecapCost);
        // This call has an extra third argument of 6, which matches the last totals row (the grand
        // total). The next call formats the item cost column from the item header in row 8.
        WorkbookDisplaySettings.MoneyColumn(cost, 1, 2, 6);
        WorkbookDisplaySettings.MoneyColumn(cost, 8, 5);
        WorkbookDisplaySettings.MoneyColumn(wb.Worksheet(Strings.RecapIntervalSheet), 1, 4);
        WorkbookDisplaySettings.MoneyColumn(wb.Worksheet(Strings.RecapInventoryRecap), 4, 4);

        // Each tuple gives a summary column, the header text to show and the unit kind to attach,
        // all in header row 5. Column 14 uses Strings.DepthDrilledLabel, and column 15 uses
        // Strings.RecapAdditionsLabel. These replace the texts the builder wrote there.
        foreach (var (col, text, unit) in new (int, string, string)[]
        {
            (4, Strings.MdHeader, Strings.FootPlain),
            (5, Strings.TvdHeader, Strings.FootPlain),
            (6, Strings.MudWeightHeader, Strings.MudWeight),
            (7, Strings.PvHeader, Strings.Viscosity),
            (8, Strings.YpHeader, Strings.YieldPoint),
            (14, Strings.DepthDrilledLabel, Strings.FootPlain),
            (15, Strings.RecapAdditionsLabel, Strings.Bbl),
            (16, Strings.RecapLossesHeader, Strings.Bbl),
        })
        {
            reader.Apply(summary, 5, col, text, unit);
        }

        var interval = wb.Worksheet(Strings.RecapIntervalSheet);
        foreach (var (col, text, unit) in new (int, string, string)[]
                 {
                     (3, Strings.DepthDrilledLabel, Strings.FootPlain),
                     (5, Strings.MdStart, Strings.FootPlain),
                     (6, Strings.MdEnd, Strings.FootPlain),
                     (7, Strings.AvgMudWeightPpg, Strings.MudWeight),
                 })
        {
            reader.Apply(interval, 1, col, text, unit);
        }

        var mudTracking = wb.Worksheet(Strings.RecapMudTracking);
        // Walks every used row. An empty sheet gives LastRowUsed() null, the bound becomes 0, and
        // nothing runs. The four-argument Apply is called on column 2 in every row, whether the
        // cell holds a number or a header.
        for (int r = 1; r <= (mudTracking.LastRowUsed()?.RowNumber() ?? 0); r++)
        {
            reader.Apply(mudTracking, r, 2, Strings.Bbl);
            // Rows 1–2 hold the totals labels, which are passed through the unit text conversion.
            if (r <= 2)
                mudTracking.Cell(r, 1).Value = reader.Units.Text(mudTracking.Cell(r, 1).GetString());

            // Column 2 header cells that still read Strings.VolumeBbl after Apply are replaced by
            // the display unit label. Numeric cells fail the DataType check and are left alone.
            if (mudTracking.Cell(r, 2).DataType == XLDataType.Text && mudTracking.Cell(r, 2).GetString() == Strings.VolumeBbl)
                mudTracking.Cell(r, 2).Value = reader.Units.Unit(Strings.Bbl);
        }

        ApplyBolUnits(wb.Worksheet(Strings.RecapBol), reader);
        ApplyConcentrationUnits(wb.Worksheet(Strings.RecapConcentrationRecap), reader);

        var trends = wb.Worksheet(Strings.RecapTrendsSheet);
        // Trend columns start at 1 and match the index in recap.Trends, the same order
        // BuildTrendsSheet used.
        for (int col = 1; col <= recap.Trends.Count; col++)
        {
            var metric = recap.Trends[col - 1].Metric;
            // Chooses a unit kind by comparing the metric name with Strings constants. A metric
            // that matches none gets null, and its column keeps the unit text and values the
            // builder wrote.
            var unit = metric == Strings.MudWeight ? Strings.MudWeight
                : metric == Strings.PlasticViscosity ? Strings.Viscosity
                : metric == Strings.YieldPoint ? Strings.YieldPoint
                : metric == Strings.DepthDrilled ? Strings.FootPlain
                : metric == Strings.Additions || metric == Strings.Losses ? Strings.Bbl
                : null;
            if (unit != null)
            {
                trends.Cell(2, col).Value = reader.Units.Unit(unit);
                // Converts values from row 3 down to the last used row. That bound counts the rows
                // of the longest series, so shorter columns also get Apply on cells below their
                // data.
                for (int r = 3; r <= (trends.LastRowUsed()?.RowNumber() ?? 2); r++)
                    reader.Apply(trends, r, col, unit);
            }
        }

        // Widths are refitted on every sheet, because the header and unit text changed after the
        // builders' own width fits.
        foreach (var sheet in wb.Worksheets)
            sheet.Columns().AdjustToContents();
    }

    /// <summary>
    /// Works on the layout from BuildBolSheet: the four totals in rows 4–7 and the per-report
    /// headers in row 9, columns 3–6.
    /// </summary>
    private static void ApplyBolUnits(IXLWorksheet ws, ExcelTemplateUnitReader reader)
    {
        // Each total row gets its value converted to barrels and its column 1 label passed through
        // the unit text conversion.
        for (int row = 4; row <= 7; row++)
        {
            reader.Apply(ws, row, 2, Strings.Bbl);
            ws.Cell(row, 1).Value = reader.Units.Text(ws.Cell(row, 1).GetString());
        }

        // Each row 9 header keeps its current text and has the barrel unit attached.
        for (int col = 3; col <= 6; col++)
            reader.Apply(ws, 9, col, ws.Cell(9, col).GetString(), Strings.Bbl);
    }

    /// <summary>
    /// Works on the layout from BuildConcentrationSheet: header row 4, products from row 5.
    /// </summary>
    private static void ApplyConcentrationUnits(IXLWorksheet ws, ExcelTemplateUnitReader reader)
    {
        // Overwrites the header that BuildConcentrationSheet wrote in column 4. The new text puts
        // the current barrel unit label between a fixed prefix and suffix.
        ws.Cell(4, 4).Value = Strings.RecapFinalConcPrefix + reader.Units.Unit(Strings.Bbl) + Strings.RecapFinalConcSuffix;

        // An empty product list leaves row 4 as the last used row, so the loop does not run. A
        // sheet with nothing used falls back to 4 and also does nothing.
        for (int r = 5; r <= (ws.LastRowUsed()?.RowNumber() ?? 4); r++)
        {
            reader.Apply(ws, r, 4, Strings.Concentration, Strings.ConcentrationBasis);
        }
    }
}
