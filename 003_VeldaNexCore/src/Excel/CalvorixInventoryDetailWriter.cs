/*
 * Adds an "Inventory detail" worksheet that lists the full daily inventory when
 * CalvorixTemplateExporter.HasOverflowRows reports more rows than the one-page table holds.
 * Product and package rows come first, then service and engineering rows, then a totals block.
 * Each section moves down a single row counter, so every block starts below the last row written.
 * The Number helper writes all numeric cells: it leaves nulls blank and rounds the rest to two
 * decimals. The print area ends at the last row written.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Writes rows that do not fit on the one-page inventory table to an additional sheet.
/// </summary>
internal static class CalvorixInventoryDetailWriter
{
    public const string SheetName = "Inventory detail";

    /// <summary>
    /// With the Quantity format, 1234.5 shows as "1,234.5" and 7 shows as "7". With the Money
    /// format they show as "1,234.50" and "7.00".
    /// </summary>
    private const string Quantity = "#,##0.##";
    private const string Money = "#,##0.00";

    public static void WriteContinuation(XLWorkbook workbook, DailyReport report, Well well)
    {
        var inventory = report.Inventory;
        // When nothing overflows, the method returns before adding the sheet, so the workbook gets
        // no detail sheet.
        if (!CalvorixTemplateExporter.HasOverflowRows(inventory)) return;
        var ws = workbook.Worksheets.Add(SheetName);
        ws.Cell(1, 1).Value = $"{well.Name} - Report #{report.ReportNumber} - Inventory detail";
        // The title is merged across eleven columns to match the eleven header columns written
        // below it.
        ws.Range(1, 1, 1, 11).Merge().Style.Font.SetBold().Font.SetFontSize(14);
        ws.Cell(2, 1).Value = "Complete inventory (more lines than fit in the one-page report).";
        ws.Range(2, 1, 2, 11).Merge();

        // Row 3 stays empty as a spacer. The header goes on row 4 and the data starts on row 5.
        var row = 4;
        Header(ws, row++, "Product", "Unit", "Price", "Initial", "Received", "Returned", "Adjusted", "Used",
            "Final", "Cum. used", "Cost");
        // Products are listed before packages. HasFigures drops rows with no name or with all-zero
        // figures.
        foreach (var p in inventory.Products.Concat(inventory.Packages).Where(HasFigures))
        {
            ws.Cell(row, 1).Value = p.Product;
            ws.Cell(row, 2).Value = p.Unit ?? "";
            Number(ws, row, 3, p.Price, Money);
            Number(ws, row, 4, p.Initial, Quantity);
            Number(ws, row, 5, p.Received, Quantity);
            Number(ws, row, 6, p.Returned, Quantity);
            Number(ws, row, 7, p.Adjusted, Quantity);
            Number(ws, row, 8, p.Used, Quantity);
            Number(ws, row, 9, p.Final, Quantity);
            // Cum. used is the earlier cumulative plus today's use, with nulls counted as zero.
            // For example, 10 + 2.5 gives 12.5. A sum of zero leaves the cell blank.
            var cumulative = p.Cumulative.GetValueOrDefault() + p.Used.GetValueOrDefault();
            Number(ws, row, 10, cumulative == 0 ? null : cumulative, Quantity);
            Number(ws, row, 11, p.Cost, Money);
            row++;
        }

        // A service or engineering row is kept only when it has a name and a nonzero usage or
        // cost.
        var services = inventory.Services.Concat(inventory.Engineering)
            .Where(s => !string.IsNullOrWhiteSpace(s.Name) && (s.Usage.GetValueOrDefault() != 0 || s.Cost.GetValueOrDefault() != 0))
            .ToList();
        if (services.Count > 0)
        {
            row++;
            // The empty labels keep this header in line with the product header, so Usage, Cum.
            // usage and Cost fall in columns 8, 10 and 11.
            Header(ws, row++, "Service / engineering", "Unit", "Price", "", "", "", "", "Usage", "",
                "Cum. usage", "Cost");
            foreach (var s in services)
            {
                ws.Cell(row, 1).Value = s.Name;
                ws.Cell(row, 2).Value = s.Unit ?? "";
                Number(ws, row, 3, s.Price, Money);
                Number(ws, row, 8, s.Usage, Quantity);
                var cumulative = s.Cumulative.GetValueOrDefault() + s.Usage.GetValueOrDefault();
                Number(ws, row, 10, cumulative == 0 ? null : cumulative, Quantity);
                Number(ws, row, 11, s.Cost, Money);
                row++;
            }
        }

        row++;
        var t = inventory.Totals;
        // Product cost adds package cost to product cost. Each label is merged across columns
        // 9–10, with its amount in column 11.
        foreach (var (label, value) in new[]
        {
            ("Product cost", t.ProductCost + t.PackageCost),
            ("Service cost", t.ServiceCost),
            ("Engineering cost", t.EngineeringCost),
            ("Subtotal", t.Subtotal),
            ("Tax", t.Tax),
            ("Daily total", t.DailyTotal),
            ("Previous total", t.PreviousTotal),
            ("Cumulative total", t.CumulativeTotal),
        })
        {
            ws.Cell(row, 9).Value = label;
            ws.Range(row, 9, row, 10).Merge().Style.Font.SetBold();
            Number(ws, row, 11, value, Money);
            row++;
        }

        ws.Column(1).Width = 30;
        ws.Columns(2, 11).Width = 12;
        // Landscape keeps all eleven columns on one page.
        ws.PageSetup.PaperSize = XLPaperSize.A4Paper;
        ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;
        // The sheet prints one page wide, and the height (0) is left to grow to as many pages as
        // needed.
        ws.PageSetup.FitToPages(1, 0);
        // The counter has already moved past the last written row, so row - 1 is the final row
        // that is printed.
        ws.PageSetup.PrintAreas.Add(1, 1, row - 1, 11);
    }

    /// <summary>
    /// Price alone does not make a row count, and neither does Cumulative. At least one of the
    /// listed quantities or the cost must be nonzero.
    /// </summary>
    private static bool HasFigures(ProductInventoryRow p) =>
        !string.IsNullOrWhiteSpace(p.Product) && (p.Initial.GetValueOrDefault() != 0 ||
        p.Received.GetValueOrDefault() != 0 || p.Returned.GetValueOrDefault() != 0 ||
        p.Adjusted.GetValueOrDefault() != 0 || p.Used.GetValueOrDefault() != 0 ||
        p.Final.GetValueOrDefault() != 0 || p.Cost.GetValueOrDefault() != 0);

    /// <summary>
    /// Columns are filled from column 1. The bold style and background cover one column per label,
    /// including any empty labels.
    /// </summary>
    private static void Header(IXLWorksheet ws, int row, params string[] labels)
    {
        for (var c = 0; c < labels.Length; c++) ws.Cell(row, c + 1).Value = labels[c];
        ws.Range(row, 1, row, labels.Length).Style.Font.SetBold()
            .Fill.SetBackgroundColor(XLColor.FromHtml("#E8EDF3"));
    }

    /// <summary>
    /// A null value leaves the cell untouched. Rounding is half away from zero, so 2.345 becomes
    /// 2.35 and -2.345 becomes -2.35.
    /// </summary>
    private static void Number(IXLWorksheet ws, int row, int column, decimal? value, string format)
    {
        if (!value.HasValue) return;
        var cell = ws.Cell(row, column);
        cell.Value = Math.Round(value.Value, 2, MidpointRounding.AwayFromZero);
        cell.Style.NumberFormat.Format = format;
    }
}
