/*
 * Adds an "Inventory detail" worksheet that lists a daily report's product, package, service and
 * engineering rows and ends with a cost summary. It runs only when
 * CalvorixTemplateExporter.HasOverflowRows is true for the report's inventory. Rows with no
 * nonzero values are dropped, and numbers are rounded to two decimals. The page is set to A4
 * landscape, one page wide.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;

namespace ReportExport;

internal static class InventorySheetBuilder
{
    public const string InventoryDetailTitle = "Inventory detail";
    /// <summary>
    /// Shows up to two decimals without padding, e.g. 1234.5 displays as 1,234.5.
    /// </summary>
    private const string QuantityFormat = "#,##0.##";
    /// <summary>
    /// Always shows two decimals, e.g. 12 displays as 12.00.
    /// </summary>
    private const string MoneyFormat = "#,##0.00";

    public static void BuildInventorySheet(XLWorkbook workbook, DailyReport report, Well well)
    {
        var inventory = report.Inventory;
        // Returns without adding a sheet unless CalvorixTemplateExporter.HasOverflowRows is true for
        // this inventory, so most reports get no extra worksheet.
        if (!CalvorixTemplateExporter.HasOverflowRows(inventory)) return;

        var ws = workbook.Worksheets.Add(InventoryDetailTitle);
        ws.Cell(1, 1).Value = $"{well.Name} – CALVORIX # {report.ReportNumber}";
        // The title merges across the same 11 columns the data table uses.
        ws.Range(1, 1, 1, 11).Merge().Style
            .Font.SetBold().Font.SetFontSize(14);
        ws.Cell(2, 1).Value = "Detailed inventory from the daily report";
        ws.Range(2, 1, 2, 11).Merge();

        // Row 3 is left blank; the header row is written at row 4, and data starts at row 5.
        var row = 4;
        WriteHeaderRow(ws, row++,
            "Product", "Unit", "Price", "Initial", "Received", "Returned",
            "Adjusted", "Used", "Final", "Cum.", "Cost");

        // Products come first, then packages, each filtered by HasInventoryValues.
        var products = inventory.Products.Concat(inventory.Packages)
            .Where(HasInventoryValues);
        foreach (var item in products)
        {
            ws.Cell(row, 1).Value = item.Product;
            ws.Cell(row, 2).Value = item.Unit ?? "—";
            WriteNumber(ws, row, 3, item.Price, MoneyFormat);
            WriteNumber(ws, row, 4, item.Initial);
            WriteNumber(ws, row, 5, item.Received);
            WriteNumber(ws, row, 6, item.Returned);
            WriteNumber(ws, row, 7, item.Adjusted);
            WriteNumber(ws, row, 8, item.Used);
            WriteNumber(ws, row, 9, item.Final);
            // Cumulative is the stored cumulative plus today's use, with null read as zero, e.g.
            // 40 + 5 = 45. A zero sum leaves the cell blank.
            WriteNumber(ws, row, 10, (item.Cumulative ?? 0) + (item.Used ?? 0) == 0
                ? null
                : (item.Cumulative ?? 0) + (item.Used ?? 0));
            WriteNumber(ws, row, 11, item.Cost, MoneyFormat);
            row++;
        }

        // Service and engineering rows need a name and a nonzero usage or cost; the list is
        // materialized so Count can decide whether the section appears.
        var services = inventory.Services.Concat(inventory.Engineering)
            .Where(r => !string.IsNullOrWhiteSpace(r.Name)
                && (r.Usage.GetValueOrDefault() != 0 || r.Cost.GetValueOrDefault() != 0))
            .ToList();
        if (services.Count > 0)
        {
            // Leaves one blank row between the product table and the service table.
            row++;
            WriteHeaderRow(ws, row++,
                "Service", "Unit", "Price", "—", "—", "—",
                "—", "Used by today", "—", "Cum.", "Cost");
            foreach (var item in services)
            {
                ws.Cell(row, 1).Value = item.Name;
                ws.Cell(row, 2).Value = item.Unit ?? "—";
                WriteNumber(ws, row, 3, item.Price, MoneyFormat);
                WriteNumber(ws, row, 8, item.Usage);
                // Same rule as for products, using Usage: cumulative plus today's usage, blank
                // when the sum is zero.
                WriteNumber(ws, row, 10, (item.Cumulative ?? 0) + (item.Usage ?? 0) == 0
                    ? null
                    : (item.Cumulative ?? 0) + (item.Usage ?? 0));
                WriteNumber(ws, row, 11, item.Cost, MoneyFormat);
                row++;
            }
        }

        // One blank row separates the tables from the summary.
        row++;
        var totals = inventory.Totals;
        // EngineeringCost is listed on its own and also inside the "Services + engineering" sum
        // above.
        var summary = new[]
        {
            ("Product + package", totals.ProductCost + totals.PackageCost),
            ("Services + engineering", totals.ServiceCost + totals.EngineeringCost),
            ("Engineering / service rows", totals.EngineeringCost),
            ("Subtotal", totals.Subtotal),
            ("Tax", totals.Tax),
            ("Inventory cost (daily)", totals.DailyTotal),
            ("Previous cumulative", totals.PreviousTotal),
            ("Cumulative inventory cost", totals.CumulativeTotal),
        };
        foreach (var (label, amount) in summary)
        {
            ws.Cell(row, 9).Value = label;
            // Each label spans columns 9–10, and its amount goes in column 11.
            ws.Range(row, 9, row, 10).Merge().Style.Font.SetBold();
            WriteNumber(ws, row, 11, amount, MoneyFormat);
            row++;
        }

        ws.Column(1).Width = 30;
        ws.Columns(2, 11).Width = 12;
        ws.PageSetup.PaperSize = XLPaperSize.A4Paper;
        ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;
        // FitToPages(1, 0) fits one page across and lets the height run over as many pages as
        // needed.
        ws.PageSetup.FitToPages(1, 0);
        // row has already moved past the last written line, so row - 1 ends the print area on the
        // last summary row.
        ws.PageSetup.PrintAreas.Add(1, 1, row - 1, 11);
    }

    /// <summary>
    /// Null and zero count the same; Price and Cumulative are not checked, so a row with only a
    /// price is dropped.
    /// </summary>
    private static bool HasInventoryValues(ProductInventoryRow row) =>
        !string.IsNullOrWhiteSpace(row.Product)
        && (row.Initial.GetValueOrDefault() != 0
            || row.Received.GetValueOrDefault() != 0
            || row.Returned.GetValueOrDefault() != 0
            || row.Adjusted.GetValueOrDefault() != 0
            || row.Used.GetValueOrDefault() != 0
            || row.Final.GetValueOrDefault() != 0
            || row.Cost.GetValueOrDefault() != 0);

    private static void WriteHeaderRow(IXLWorksheet ws, int row, params string[] labels)
    {
        // Labels fill columns 1 to labels.Length, and only that span gets the bold, light-blue
        // header style.
        for (var i = 0; i < labels.Length; i++)
            ws.Cell(row, i + 1).Value = labels[i];
        ws.Range(row, 1, row, labels.Length).Style
            .Font.SetBold()
            .Fill.SetBackgroundColor(XLColor.FromHtml("#dbeafe"));
    }

    private static void WriteNumber(IXLWorksheet ws, int row, int col, decimal? value, string format = QuantityFormat)
    {
        // A null value leaves the cell empty and unformatted, unlike zero, which writes 0.
        if (!value.HasValue) return;
        var cell = ws.Cell(row, col);
        // AwayFromZero rounds midpoints up in size, e.g. 2.345 becomes 2.35 rather than the
        // banker's-rounding 2.34.
        cell.Value = Math.Round(value.Value, 2, MidpointRounding.AwayFromZero);
        cell.Style.NumberFormat.Format = format;
    }
}
