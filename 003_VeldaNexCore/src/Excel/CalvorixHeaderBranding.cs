/*
 * Puts the well's mud company text into fixed header cells of the report sheet and, optionally,
 * places the mud company and operator logos. A logo is used only when its export flag is set and
 * its file path is non-blank and exists. If neither logo qualifies, the sheet's existing pictures
 * are left alone. Otherwise every picture on the sheet is deleted before the chosen logos are
 * added, and each logo is anchored and scaled inside its own header span.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>Optional header logos and mud company text on the CALVORIX Report Excel sheet.</summary>
public static class CalvorixHeaderBranding
{
    /// <summary>
    /// These header cells match the ones that CalvorixTemplateDataRegions.ClearReportData clears,
    /// so an empty well field leaves the cell blank rather than holding stale text.
    /// </summary>
    private const int MudCompanyNameColumn = 9;
    private const int MudCompanyDetailColumn = 13;
    private const int MudCompanyPhoneColumn = 28;

    /// <summary>
    /// Upper bounds for both logos in pixels, also applied to the operator logo; 72:64 is already
    /// the 9:8 ratio enforced later.
    /// </summary>
    private const int MudLogoMaxWidthPx = 72;
    private const int MudLogoMaxHeightPx = 64;

    /// <summary>
    /// Writes the mud company details, then places the optional mud company and operator logos.
    /// </summary>
    public static void Apply(IXLWorksheet ws, Well well)
    {
        WriteMudCompanyDetails(ws, well);

        var showMud = well.UseMudCompanyLogoOnExport
            && !string.IsNullOrWhiteSpace(well.MudCompanyLogoPath)
            && File.Exists(well.MudCompanyLogoPath);
        var showOperator = well.UseOperatorLogoOnExport
            && !string.IsNullOrWhiteSpace(well.RigOperatorLogoPath)
            && File.Exists(well.RigOperatorLogoPath);

        // The early return keeps the template's own pictures when no logo is going to be placed.
        if (!showMud && !showOperator)
        {
            return;
        }

        try
        {
            // Deletes all pictures on the sheet, not just earlier logos, so that repeated exports
            // do not stack images.
            RemovePictures(ws);
            if (showMud)
            {
                AddLogo(ws, well.MudCompanyLogoPath!, picture => FitMudLogo(picture));
            }

            if (showOperator)
            {
                AddLogo(ws, well.RigOperatorLogoPath!, picture => FitOperatorLogo(picture));
            }
        }
        catch
        {
            // Invalid image files must not prevent report export.
        }
    }

    private static void WriteMudCompanyDetails(IXLWorksheet ws, Well well)
    {
        if (!string.IsNullOrWhiteSpace(well.MudCompanyName))
        {
            SetValue(ws, 1, MudCompanyNameColumn, well.MudCompanyName);
        }

        if (!string.IsNullOrWhiteSpace(well.MudCompanyAddress))
        {
            SetValue(ws, 4, MudCompanyDetailColumn, well.MudCompanyAddress);
        }

        if (!string.IsNullOrWhiteSpace(well.MudCompanyEmail))
        {
            SetValue(ws, 5, MudCompanyDetailColumn, well.MudCompanyEmail);
        }

        // The phone number is written to both rows 5 and 6 of the same column.
        if (!string.IsNullOrWhiteSpace(well.MudCompanyPhone))
        {
            SetValue(ws, 5, MudCompanyPhoneColumn, well.MudCompanyPhone);
            SetValue(ws, 6, MudCompanyPhoneColumn, well.MudCompanyPhone);
        }

        if (!string.IsNullOrWhiteSpace(well.MudCompanyStockPoint))
        {
            SetValue(ws, 6, MudCompanyDetailColumn, well.MudCompanyStockPoint);
        }
    }

    private static void RemovePictures(IXLWorksheet ws)
    {
        // The list is copied first because deleting pictures changes the collection being
        // enumerated.
        foreach (var picture in ws.Pictures.ToList())
        {
            picture.Delete();
        }
    }

    private static void AddLogo(
        IXLWorksheet ws,
        string path,
        Action<ClosedXML.Excel.Drawings.IXLPicture> configure)
    {
        var picture = ws.AddPicture(path);
        configure(picture);
    }

    private static void FitMudLogo(ClosedXML.Excel.Drawings.IXLPicture picture)
    {
        // Fit inside A1:H6.
        AnchorAndFitLogo(
            picture,
            firstRow: 1,
            firstCol: 1,
            mergeEndRow: 6,
            mergeEndCol: 8);
    }

    private static void FitOperatorLogo(ClosedXML.Excel.Drawings.IXLPicture picture)
    {
        // Same row span as the mud logo but over columns 53 to 60.
        AnchorAndFitLogo(picture, 1, 53, 6, 60);
    }

    /// <summary>
    /// Center the logo inside the given cell span, keeping a 9:8 width-to-height ratio.
    /// </summary>
    private static void AnchorAndFitLogo(
        ClosedXML.Excel.Drawings.IXLPicture picture,
        int firstRow,
        int firstCol,
        int mergeEndRow,
        int mergeEndCol)
    {
        var ws = picture.Worksheet;
        var clipW = SpanWidthPx(ws, firstCol, mergeEndCol);
        var clipH = SpanHeightPx(ws, firstRow, mergeEndRow);
        // Worked example: a span of 500×40 px gives maxW 72 and maxH 40. Since 72/40 = 1.8 >
        // 1.125, width becomes round(40×1.125) = 45. Offsets are then (500−45)/2 = 227 and 0, so
        // the 45×40 logo is centred.
        var maxW = Math.Min(MudLogoMaxWidthPx, clipW);
        var maxH = Math.Min(MudLogoMaxHeightPx, clipH);

        const double mergedHeaderWidthToHeight = 9.0 / 8.0;
        // Math.Max(1, maxH) avoids dividing by zero when the rows add up to zero height.
        if ((double)maxW / Math.Max(1, maxH) > mergedHeaderWidthToHeight)
        {
            maxW = (int)Math.Round(maxH * mergedHeaderWidthToHeight, MidpointRounding.AwayFromZero);
        }
        else
        {
            maxH = (int)Math.Round(maxW / mergedHeaderWidthToHeight, MidpointRounding.AwayFromZero);
        }

        // Clamps again to the span and to at least 1 px, because the rounding above can push a
        // side past the span or down to zero.
        maxW = Math.Max(1, Math.Min(maxW, clipW));
        maxH = Math.Max(1, Math.Min(maxH, clipH));

        var offsetX = Math.Max(0, (clipW - maxW) / 2);
        var offsetY = Math.Max(0, (clipH - maxH) / 2);
        picture.MoveTo(ws.Cell(firstRow, firstCol), offsetX, offsetY);

        try
        {
            picture.Width = maxW;
            picture.Height = maxH;
        }
        catch (ArgumentException)
        {
            // If the size is rejected, the picture is stretched between the first and last cell of
            // the span instead.
            picture.MoveTo(ws.Cell(firstRow, firstCol), ws.Cell(mergeEndRow, mergeEndCol));
        }
    }

    private static int SpanWidthPx(IXLWorksheet ws, int firstCol, int lastCol)
    {
        var width = 0;
        for (var col = firstCol; col <= lastCol; col++)
        {
            width += ExcelColumnWidthToPixels(ws.Column(col).Width);
        }

        return width;
    }

    private static int SpanHeightPx(IXLWorksheet ws, int firstRow, int lastRow)
    {
        var height = 0;
        for (var row = firstRow; row <= lastRow; row++)
        {
            height += ExcelRowHeightToPixels(ws.Row(row).Height);
        }

        return height;
    }

    /// <summary>
    /// Converts character units to pixels, e.g. width 10 gives 5 + 70 = 75 px and width 0.5 gives 6
    /// px.
    /// </summary>
    private static int ExcelColumnWidthToPixels(double width)
    {
        // Column widths are in Excel character units.
        return width < 1.0
            ? (int)Math.Round(width * 12, MidpointRounding.AwayFromZero)
            : 5 + (int)Math.Round(width * 7, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Converts points to pixels at 96/72. A non-positive height is treated as 15 pt, so it becomes
    /// 20 px.
    /// </summary>
    private static int ExcelRowHeightToPixels(double height)
    {
        if (height <= 0)
        {
            height = 15;
        }

        return (int)Math.Round(height * 96.0 / 72.0, MidpointRounding.AwayFromZero);
    }

    private static void SetValue(IXLWorksheet ws, int row, int col, object? value)
    {
        if (value == null)
        {
            return;
        }

        var cell = ws.Cell(row, col);
        switch (value)
        {
            case string s:
                cell.Value = s;
                break;
            case decimal d:
                // Decimals are rounded to three places, away from zero, before being stored as a
                // double.
                cell.Value = (double)Math.Round(d, 3, MidpointRounding.AwayFromZero);
                break;
            case int i:
                cell.Value = i;
                break;
            case double db:
                cell.Value = db;
                break;
            default:
                cell.Value = value.ToString() ?? string.Empty;
                break;
        }
    }
}
