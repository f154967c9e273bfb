/*
 * Fills one worksheet of an Excel report template with a daily report's header, drilling
 * parameters, mud properties, product and service inventory, pit volumes and hole and drill-string
 * geometry, then saves the whole workbook. Export works on cloned report and well objects,
 * prepares them, clears the sheet's data regions, and writes each block through the SetValue
 * overloads. It then hands the sheet and workbook to other writers and saves to a temporary file
 * that is committed to the output path. Every write goes through Cell, which redirects to the
 * top-left cell of a merged range, and an empty value clears the cell's contents.
 */
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Exports the daily CALVORIX report sheet from an Excel template.
/// Data is written into fixed cell regions of the template.
/// </summary>
public static class CalvorixTemplateExporter
{
    /// <summary>
    /// Row and column numbers are 1-based and tied to the template layout, so moving a block in the
    /// template means changing the matching constant here.
    /// </summary>
    private const int DrillingParamCol = 7;
    private const int DrillStringLengthCol = 14;
    private const int MudValueCol = 15;
    private const int IntervalCol = 5;
    /// <summary>
    /// Also holds the title in row 1, which WriteTitle auto-sizes.
    /// </summary>
    private const int InfoValueCol = 24;        // col X
    private const int HeaderValueCol = 39;      // col AM
    private const int HeaderDepthCol = 49;      // col AW
    private const int VolumeAdditionsCol = 38;  // col AL
    private const int VolumeLossesCol = 48;     // col AV
    private const int VolumeSummaryCol = 58;    // col BF
    private const int ProductNameCol = 31;      // col AE
    private const int ProductInitialCol = 42;   // col AP
    private const int ProductReceivedCol = 45;  // col AS
    private const int ProductFinalCol = 48;     // col AV
    private const int ProductUsedCol = 51;      // col AY
    private const int ProductCumulativeCol = 54; // col BB
    private const int ProductCostCol = 57;      // col BE
    /// <summary>
    /// Single row holding the six cost totals written by WriteInventoryTotals.
    /// </summary>
    private const int TotalsRow = 73;
    private const int TotalProductCostCol = 31; // col AE
    private const int SubtotalCol = 36;         // col AJ
    private const int TaxCol = 41;              // col AO
    private const int DailyTotalCol = 46;       // col AT
    private const int PreviousTotalCol = 51;    // col AY
    private const int CumulativeTotalCol = 56;  // col BD
    private const int TreatmentsRow = 75;
    /// <summary>
    /// Rows 30 to 49 give 20 slots, shared by products and packages first and then by services and
    /// engineering lines.
    /// </summary>
    private const int FirstProductRow = 30;
    private const int LastProductRow = 49;
    /// <summary>
    /// Rows 86 to 94 give 9 slots each for additions and losses, and the six summary values use
    /// rows 86 to 91.
    /// </summary>
    private const int FirstVolumeRow = 86;
    private const int LastVolumeRow = 94;

    /// <summary>
    /// Returns the path returned by CommitTempFile. Throws FileNotFoundException when the template
    /// is missing; any save or commit failure is rethrown after the temporary file is removed.
    /// </summary>
    public static string Export(
        DailyReport report,
        Well well,
        string templatePath,
        string outputPath,
        DisplayUnits units = null)
    {
        if (!File.Exists(templatePath))
            throw new FileNotFoundException(aji.amz.yB(), templatePath);

        // GetDirectoryName gives an empty string for a bare file name, so a directory is only
        // created when the output path names one.
        var outputDir = Path.GetDirectoryName(outputPath);
        if (!string.IsNullOrEmpty(outputDir))
            Directory.CreateDirectory(outputDir);

        // The temporary file sits beside the output and is named from the output's base name, so
        // the later commit stays within one directory.
        var tempPath = Path.Combine(
            outputDir ?? aji.amz.CR(),
            Path.GetFileNameWithoutExtension(outputPath) + aji.amz.yd());
        // Removes a leftover temporary file from an earlier run before anything is saved.
        CalvorixExportFileIO.TryDelete(tempPath);

        // The workbook is disposed when the method exits, including when an exception is thrown.
        using var templateSource = new XLWorkbook(templatePath);
        units ??= DisplayUnits.Current;
        // Prepare, EnsureStructure and SyncLegacyFields below operate on these cloned instances,
        // not on the arguments passed in.
        report = ExportSnapshot.Clone(report);
        well = ExportSnapshot.Clone(well);
        CalvorixExportPreparer.Prepare(well, report);

        // Missing sections become empty instances so the writes below can read their properties
        // directly; wellSheet and general may stay null and are passed on as null.
        var meta = report.CalvorixMeta ?? new CalvorixReportMeta();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);
        var drilling = ReportContextSync.ResolveDrillingInfo(report);
        var volume = report.Volume ?? new VolumeReportData();
        var pump = report.Pump ?? new PumpReportData();
        var wellSheet = report.WellSheet;
        var general = wellSheet?.General;

        // ClearReportData runs before any value is written; moving it later would erase what this
        // method writes.
        var ws = CalvorixWorkbookSheets.FindReport(templateSource);
        CalvorixTemplateDataRegions.ClearReportData(ws);

        CalvorixHeaderBranding.Apply(ws, well);
        WriteTitle(ws, well, mud);

        // Header
        SetValue(ws, 1, HeaderValueCol, report.ReportNumber.ToString());
        // The report date and the spud date in row 4 use the same format string.
        SetValue(ws, 2, HeaderValueCol, report.ReportDate.ToString(aji.amz.Qn()));
        SetValue(ws, 3, HeaderValueCol, CalvorixHeaderFields.FieldName(general, meta));
        SetValue(ws, 4, HeaderValueCol, CalvorixHeaderFields.SpudDate(meta, well)?.ToString(aji.amz.Qn()));
        SetValue(ws, 5, HeaderValueCol, CalvorixHeaderFields.WellName(meta, well));
        SetValue(ws, 5, HeaderDepthCol, CalvorixHeaderFields.RigName(well));
        SetValue(ws, 6, HeaderValueCol, CalvorixHeaderFields.Location(general, meta));

        // Depth falls back in order: report MD, then the well sheet's general MD, then mud depth;
        // with the first two null, mud.DepthFt is shown.
        SetValue(ws, 1, HeaderDepthCol, report.MeasuredDepthFt ?? general?.MdFt ?? mud.DepthFt);
        SetValue(ws, 2, HeaderDepthCol, general?.TvdFt);

        SetValue(ws, 7, IntervalCol, CalvorixHeaderFields.HoleInterval(well));
        SetValue(ws, 7, InfoValueCol, CalvorixHeaderFields.DrillingInterval(general, meta, well));
        SetValue(ws, 8, IntervalCol, CalvorixHeaderFields.LastCasing(well));
        SetValue(ws, 8, InfoValueCol, CalvorixHeaderFields.LastCasingSeat(general, meta, well));
        // Columns 43 and 55 are AQ and BC, written as literals here.
        SetValue(ws, 7, 43, CalvorixHeaderFields.RunningAt(general, meta));
        SetValue(ws, 7, 55, CalvorixHeaderFields.CurrentCasingSize(general));
        SetValue(ws, 8, 43, CalvorixHeaderFields.Activity(general, meta));
        SetValue(ws, 8, 55, CalvorixHeaderFields.CasingShoeDepth(general));

        // Contact row 10 uses columns A, P, AA, AL, AW and BC.
        SetValue(ws, 10, 1, CalvorixHeaderFields.OperatorName(well));
        SetValue(ws, 10, 16, CalvorixHeaderFields.DrillingContractor(meta, well));
        SetValue(ws, 10, 27, CalvorixHeaderFields.Toolpusher(meta, well));
        SetValue(ws, 10, 38, CalvorixHeaderFields.RigPhone(meta, well));
        SetValue(ws, 10, 49, CalvorixHeaderFields.MudEngineer(meta, well));
        SetValue(ws, 10, 55, CalvorixHeaderFields.MudEngineerPhone(meta, well));

        // Drilling parameters
        SetValue(ws, 22, DrillingParamCol, drilling.WobLbf);
        SetValue(ws, 23, DrillingParamCol, drilling.RotatingWeightLbf);
        SetValue(ws, 24, DrillingParamCol, drilling.SlackOffWeightLbf);
        SetValue(ws, 25, DrillingParamCol, drilling.PickUpWeightLbf);
        SetValue(ws, 26, DrillingParamCol, drilling.Rpm);
        SetValue(ws, 27, DrillingParamCol, drilling.RopFtPerHr);

        // Only the first active pit's mud weight goes to P72; with no active pits nothing is
        // written there.
        if (volume.ActivePits.Count > 0)
            SetValue(ws, 72, 16, volume.ActivePits[0].MudWeightPpg);

        // Mud properties — rows 30–40 and 54 (value col O)
        SetValue(ws, 30, MudValueCol, mud.SampleFrom);
        SetValue(ws, 31, MudValueCol, mud.TimeSampleTaken);
        SetValue(ws, 32, MudValueCol, mud.FlowlineTempF);
        // Unlike the header depth, this fallback skips the well sheet's general MD and goes
        // straight from report MD to mud depth.
        SetValue(ws, 33, MudValueCol, report.MeasuredDepthFt ?? mud.DepthFt);
        SetValue(ws, 34, MudValueCol, mud.MudWeightPpg);
        SetValue(ws, 35, MudValueCol, mud.FunnelViscositySecQt);
        SetValue(ws, 36, MudValueCol, mud.TempForPvF);
        SetValue(ws, 37, MudValueCol, mud.PlasticViscosityCp);
        SetValue(ws, 38, MudValueCol, mud.YieldPointLbPer100ft2);
        SetValue(ws, 39, MudValueCol, mud.Rheology600_300_200);
        SetValue(ws, 40, MudValueCol, mud.Rheology100_6_3);
        SetValue(ws, 54, MudValueCol, mud.CalculationSample.Ph);

        // Product rows are written before the remaining blocks and include the totals row 73.
        WriteProductRows(ws, report.Inventory);
        WriteSimpleText(ws, TreatmentsRow, 1, report.RecommendedTourTreatments);
        WriteSimpleText(ws, TreatmentsRow, 31, report.Remarks);

        // Additions and losses both start at row 86 but fill different columns, each stopping at
        // row 94.
        WriteVolumeRows(ws, FirstVolumeRow, volume.Additions, VolumeAdditionsCol);
        WriteVolumeRows(ws, FirstVolumeRow, volume.Losses, VolumeLossesCol);
        WriteVolumeSummary(ws, volume);

        WriteWellInventory(ws, wellSheet);
        MudReportSheetWriter.Write(ws, report, well);
        CalvorixWellDetailsSheetWriter.Write(ws, well, report);

        // Section titles are ensured only after all data writers have run.
        CalvorixTemplateDataRegions.EnsureSectionTitles(ws);
        CalvorixWorkbook.RemoveExtraSheets(ws);
        CalvorixWorkbookSheets.PrepareForExport(templateSource, ws);
        // This writer receives the whole workbook, after PrepareForExport has run on it.
        FenmeRixSheetWriter.Write(templateSource, report, well, units);
        var graphDataWriter = new CalvorixGraphDataWriter(templateSource, units);
        graphDataWriter.PositionSheetAfterField(ws);
        graphDataWriter.WriteTimeSeriesSheet();
        WorkbookDisplaySettings.Calvorix(ws);
        WorkbookDisplaySettings.Apply(templateSource, null);

        try
        {
            // Saving to the temporary path first means the output file is only replaced by
            // CommitTempFile after a successful save.
            templateSource.SaveAs(tempPath);
            var committed = CalvorixExportFileIO.CommitTempFile(tempPath, outputPath);
            CalvorixWorkbook.AssertNonEmpty(committed);
            return committed;
        }
        catch
        {
            // A failure in saving, committing or AssertNonEmpty removes the temporary file, then
            // rethrows the original exception.
            CalvorixExportFileIO.TryDelete(tempPath);
            throw;
        }
    }

    /// <summary>
    /// Products and packages fill rows first, then services and engineering lines take what is left
    /// of the shared row counter. With 15 non-blank products and 8 services, products fill rows 30
    /// to 44, services fill 45 to 49, and three services are dropped. Totals are still written when
    /// rows overflow; a null inventory writes nothing, totals included.
    /// </summary>
    private static void WriteProductRows(IXLWorksheet ws, InventoryReportData inventory)
    {
        if (inventory == null)
            return;

        var row = FirstProductRow;
        foreach (var r in inventory.Products.Concat(inventory.Packages).Where(IsNonBlankProduct))
        {
            if (row > LastProductRow) break;
            WriteProductRow(ws, row, r);
            row++;
        }

        foreach (var r in inventory.Services.Concat(inventory.Engineering).Where(IsNonBlankService))
        {
            if (row > LastProductRow) break;
            WriteServiceRow(ws, row, r);
            row++;
        }

        WriteInventoryTotals(ws, inventory.Totals);
    }

    private static void WriteProductRow(IXLWorksheet ws, int row, ProductInventoryRow r)
    {
        SetValue(ws, row, ProductNameCol, r.Product);
        SetValue(ws, row, ProductInitialCol, r.Initial);
        SetValue(ws, row, ProductReceivedCol, r.Received);
        SetValue(ws, row, ProductFinalCol, r.Final);
        SetValue(ws, row, ProductUsedCol, r.Used);
        // Shows cumulative plus today's usage: Cumulative 40 and Used 5 give 45, and both null
        // leaves the cell blank.
        SetValue(ws, row, ProductCumulativeCol, SumOrNull(r.Cumulative, r.Used));
        SetValue(ws, row, ProductCostCol, r.Cost);
    }

    private static void WriteServiceRow(IXLWorksheet ws, int row, ServiceRow r)
    {
        SetValue(ws, row, ProductNameCol, r.Name);
        SetValue(ws, row, ProductUsedCol, r.Usage);
        SetValue(ws, row, ProductCumulativeCol, SumOrNull(r.Cumulative, r.Usage));
        SetValue(ws, row, ProductCostCol, r.Cost);
    }

    /// <summary>
    /// The first totals cell combines product and package cost into one figure.
    /// </summary>
    private static void WriteInventoryTotals(IXLWorksheet ws, InventoryTotals t)
    {
        var productPackageCost = t.ProductCost + t.PackageCost;
        SetValue(ws, TotalsRow, TotalProductCostCol, productPackageCost);
        SetValue(ws, TotalsRow, SubtotalCol, t.Subtotal);
        SetValue(ws, TotalsRow, TaxCol, t.Tax);
        SetValue(ws, TotalsRow, DailyTotalCol, t.DailyTotal);
        SetValue(ws, TotalsRow, PreviousTotalCol, t.PreviousTotal);
        SetValue(ws, TotalsRow, CumulativeTotalCol, t.CumulativeTotal);
    }

    /// <summary>
    /// Null only when both inputs are null; a single null counts as zero, so (null, 3) gives 3.
    /// </summary>
    private static decimal? SumOrNull(decimal? a, decimal? b)
    {
        if (!a.HasValue && !b.HasValue) return null;
        return (a ?? 0) + (b ?? 0);
    }

    /// <summary>
    /// A product row needs a name and at least one nonzero quantity or cost; Returned and Adjusted
    /// count here even though they are not written. A named row with all zeros is skipped.
    /// </summary>
    private static bool IsNonBlankProduct(ProductInventoryRow r) =>
        !string.IsNullOrWhiteSpace(r.Product)
        && (r.Initial.GetValueOrDefault() != 0
            || r.Received.GetValueOrDefault() != 0
            || r.Returned.GetValueOrDefault() != 0
            || r.Adjusted.GetValueOrDefault() != 0
            || r.Used.GetValueOrDefault() != 0
            || r.Final.GetValueOrDefault() != 0
            || r.Cost.GetValueOrDefault() != 0);

    /// <summary>
    /// A service row needs a name and a nonzero usage or cost.
    /// </summary>
    private static bool IsNonBlankService(ServiceRow r) =>
        !string.IsNullOrWhiteSpace(r.Name)
        && (r.Usage.GetValueOrDefault() != 0
            || r.Cost.GetValueOrDefault() != 0);

    /// <summary>
    /// Writes line i to startRow + i. From row 86, nine lines fit and the tenth onward is dropped;
    /// a null list writes nothing.
    /// </summary>
    private static void WriteVolumeRows(IXLWorksheet ws, int startRow, IReadOnlyList<VolumeLine> lines, int col)
    {
        if (lines == null) return;
        for (int i = 0; i < lines.Count; i++)
        {
            var row = startRow + i;
            if (row > LastVolumeRow) break;
            SetValue(ws, row, col, lines[i].Bbl);
        }
    }

    /// <summary>
    /// The six summary values go one per row from 86 to 91 in column BF.
    /// </summary>
    private static void WriteVolumeSummary(IXLWorksheet ws, VolumeReportData volume)
    {
        VolumeSummaryRow s = volume.Summary;

        SetValue(ws, FirstVolumeRow, VolumeSummaryCol, s.StartVolBbl);
        SetValue(ws, FirstVolumeRow + 1, VolumeSummaryCol, s.AdditionBbl);
        SetValue(ws, FirstVolumeRow + 2, VolumeSummaryCol, s.LossBbl);
        SetValue(ws, FirstVolumeRow + 3, VolumeSummaryCol, s.FromStorageBbl);
        SetValue(ws, FirstVolumeRow + 4, VolumeSummaryCol, s.ToStorageBbl);
        SetValue(ws, FirstVolumeRow + 5, VolumeSummaryCol, s.EndVolBbl);
    }

    /// <summary>
    /// Casing rows start at row 13 in columns R, W, AA and AE, stopping after row 19. Drill-string
    /// rows restart at row 13 in columns A, F, J and N. A null sheet writes nothing.
    /// </summary>
    private static void WriteWellInventory(IXLWorksheet ws, WellReportData sheet)
    {
        if (sheet == null) return;

        var row = 13;
        foreach (var c in sheet.CasedHole.Where(HasCasingData).ToList())
        {
            if (row > 19) break;
            SetValue(ws, row, 18, c.Description);
            SetValue(ws, row, 23, c.OdIn);
            SetValue(ws, row, 27, c.TopFt);
            SetValue(ws, row, 31, c.ShoeFt);
            row++;
        }

        // Open-hole rows start at row 18, or below the last casing row if that is lower, and can
        // fill at most rows 18 and 19.
        row = Math.Max(row, 18);
        // With three casing rows in 13 to 15, open hole uses rows 18 and 19. With six casing rows,
        // only row 19 remains; with seven, open hole writes nothing.
        foreach (var o in sheet.OpenHole.Where(HasOpenHoleData))
        {
            if (row > 19) break;
            SetValue(ws, row, 18, o.Description);
            SetValue(ws, row, 23, o.IdIn);
            SetValue(ws, row, 27, o.MdFt);
            SetValue(ws, row, 31, o.WashoutPercent);
            row++;
        }

        // The drill string restarts at row 13 because it uses its own columns; return ends the
        // method once row 19 is passed.
        row = 13;
        foreach (var d in sheet.DrillString.Where(d => !string.IsNullOrWhiteSpace(d.Description)))
        {
            if (row > 19) return;
            SetValue(ws, row, 1, d.Description);
            SetValue(ws, row, 6, d.OdIn);
            SetValue(ws, row, 10, d.IdIn);
            SetValue(ws, row, DrillStringLengthCol, d.LengthFt);
            row++;
        }
    }

    /// <summary>
    /// A casing row with only a top depth does not count as data.
    /// </summary>
    private static bool HasCasingData(CasedHoleRow c) =>
        !string.IsNullOrWhiteSpace(c.Description)
        || c.OdIn.GetValueOrDefault() > 0
        || c.ShoeFt.GetValueOrDefault() > 0;

    /// <summary>
    /// An open-hole row with only a washout percentage does not count as data.
    /// </summary>
    private static bool HasOpenHoleData(OpenHoleRow o) =>
        !string.IsNullOrWhiteSpace(o.Description)
        || o.IdIn.GetValueOrDefault() > 0
        || o.MdFt.GetValueOrDefault() > 0;

    /// <summary>Writes to a merge-safe anchor cell (top-left of merged range).</summary>
    internal static void AnchorSetValue(IXLWorksheet ws, int row, int col, string value) =>
        SetValue(ws, row, col, value);

    /// <summary>
    /// Numeric counterpart of the text overload, with the same styling and clearing as the numeric
    /// SetValue.
    /// </summary>
    internal static void AnchorSetValue(IXLWorksheet ws, int row, int col, decimal? value) =>
        SetValue(ws, row, col, value);

    /// <summary>
    /// Styles the title cell, writes the title, then shrinks the font to fit the merged range.
    /// </summary>
    private static void WriteTitle(IXLWorksheet ws, Well well, MudProperties mud)
    {
        var c1 = Cell(ws, 1, InfoValueCol);
        c1.Style.Alignment.WrapText = true;
        c1.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
        c1.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        c1.Style.Alignment.ShrinkToFit = false;

        // Approximate points per unit of column width, used to turn Excel's width units into
        // points.
        const double approxCharPts = 5.6;

        var title = CalvorixHeaderFields.HeaderTitle(well, mud);
        c1.Value = title;

        // Auto-fit the title font to the merged cell bounds
        var range = c1.IsMerged() ? c1.MergedRange() : c1.AsRange();
        // Row heights are summed in points and column widths are converted to points, over the
        // whole merged range.
        double meteredHeight = 0;
        double meteredWidth = 0;
        foreach (var row in range.Rows())
            meteredHeight += row.WorksheetRow().Height;
        foreach (var col in range.Columns())
            meteredWidth += col.WorksheetColumn().Width * approxCharPts;

        var lines = title.Split('\n');
        // Split always returns at least one element, and Math.Max(maxLen, 1) below avoids division
        // by zero for an empty title.
        var maxLen = lines.Max(l => l.Length);
        // Each line takes about 1.3 times the font size in height, and each character about 0.58
        // times it in width, after 4 and 6 points of padding. For 40 points of height, three
        // columns of width 10 (168 points) and a 30-character title, the limits are 27.7 and 9.3.
        // With an 11-point template font, the font becomes floor(9.3) = 9. The current font caps
        // growth, and the clamp keeps the result between 7 and 20.
        var heightBased = (meteredHeight - 4) / (lines.Length * 1.3);
        var widthBased = (meteredWidth - 6) / (Math.Max(maxLen, 1) * 0.58);
        c1.Style.Font.FontSize = Math.Clamp(
            Math.Floor(Math.Min(Math.Min(heightBased, widthBased), c1.Style.Font.FontSize)), 7d, 20d);
    }

    /// <summary>
    /// Text goes left-aligned with indent 1. Wrapping is switched on for values of 18 or more
    /// characters, counted before trimming, and is never switched off, so shorter values keep the
    /// template's wrap setting.
    /// </summary>
    private static void SetValue(IXLWorksheet ws, int row, int col, string value)
    {
        var c = Cell(ws, row, col);
        c.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        c.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
        c.Style.Alignment.Indent = 1;
        c.Style.Alignment.ShrinkToFit = false;
        if (!string.IsNullOrWhiteSpace(value) && value.Length >= 18)
            c.Style.Alignment.WrapText = true;
        if (string.IsNullOrWhiteSpace(value)) { c.Clear(XLClearOptions.Contents); return; }
        c.Value = value.Trim();
    }

    /// <summary>
    /// Numbers go right-aligned, shrink to fit, never wrap, and are stored as double.
    /// </summary>
    private static void SetValue(IXLWorksheet ws, int row, int col, decimal? value)
    {
        var c = Cell(ws, row, col);
        c.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        c.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
        c.Style.Alignment.Indent = 0;
        c.Style.Alignment.ShrinkToFit = true;
        c.Style.Alignment.WrapText = false;
        if (!value.HasValue) { c.Clear(XLClearOptions.Contents); return; }
        c.Value = (double)value.Value;
        if (c.Style.NumberFormat.Format == aji.amz.yE()) c.Style.NumberFormat.Format = aji.amz.ye();
        // Every written number ends with this same number format.
        c.Style.NumberFormat.Format = aji.amz.wb();
    }

    /// <summary>
    /// Used for long free text such as treatments and remarks: top-aligned, always wrapped,
    /// trimmed, and cleared when blank.
    /// </summary>
    internal static void WriteSimpleText(IXLWorksheet ws, int row, int col, string value)
    {
        var c = Cell(ws, row, col);
        c.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
        c.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
        c.Style.Alignment.Indent = 0;
        c.Style.Alignment.ShrinkToFit = false;
        c.Style.Alignment.WrapText = true;
        if (string.IsNullOrWhiteSpace(value))
        {
            c.Clear(XLClearOptions.Contents);
            return;
        }
        c.Value = value.Trim();
    }

    /// <summary>
    /// A cell inside a merged range but not at its top-left is swapped for the top-left cell. If
    /// B2:D3 is merged, a request for C3 returns B2, so writes land where Excel displays merged
    /// content.
    /// </summary>
    private static IXLCell Cell(IXLWorksheet ws, int row, int col)
    {
        var cell = ws.Cell(row, col);
        if (!cell.IsMerged())
            return cell;

        var merge = cell.MergedRange();
        if (!merge.FirstCell().Address.Equals(cell.Address))
            return merge.FirstCell();

        return cell;
    }
}
