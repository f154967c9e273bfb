/*
 * Fills the report sheet of a workbook template from a daily report and its well, then saves it
 * under the output path. Export replaces the report and well with ValueFormatter.DeepCopy results,
 * runs preparation, clears the sheet's data regions and writes header, identification, drilling,
 * mud-sample, inventory, note and pit-volume cells at fixed positions. It then hands the workbook
 * to other writers for more sheets, display units and formatting. Every write in this class goes
 * through FirstCell, so a merged range gets its value at its top-left cell. The workbook is saved
 * to a temporary file that is then committed, and the temporary file is deleted if anything in
 * that step throws.
 */
namespace VeldaNex.Core.Excel;

using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using ReportExport;
using VeldaNex.Core.Export;

/// <summary>
/// Generates CALVORIX DAILY PERFORMANCE REPORT.xlsx from the bundled template and report data.
///
/// Merged cells are written through the merged range's top-left anchor.
/// </summary>
public static class CalvorixTemplateExporter
{
    /// <summary>
    /// Fixed 1-based row and column positions in the template; changing the template layout means
    /// changing these numbers.
    /// </summary>
    private const int AfeField = 39;
    private const int SpudField = 49;
    private const int HeaderOperator = 24;
    /// <summary>
    /// Inventory lines fill rows 30 through 49 (30 + 20 - 1), and the totals go on row 73.
    /// </summary>
    private const int InventoryFirstRow = 30;
    private const int InventoryRowCapacity = 20;
    private const int InventoryTotalRow = 73;
    private const int NotesFirstRow = 75;
    /// <summary>
    /// Addition and loss lines share rows 86 to 94, which is at most nine lines per column.
    /// </summary>
    private const int PitTrendFirstRow = 86;
    private const int PitTrendLastRow = 94;
    private const int PitValueColumn = 58;
    private const int PitAdditionsColumn = 38;
    private const int PitLossesColumn = 48;
    private const int ServiceNameColumn = 31;
    private const int ProductInitialColumn = 42;
    private const int ProductReceivedColumn = 45;
    private const int ProductFinalColumn = 48;
    private const int UsedColumn = 51;
    private const int CumulativeColumn = 54;
    private const int CostColumn = 57;
    private const int ProductTotalColumn = 36;
    private const int ProductTaxColumn = 41;
    private const int ProductDailyColumn = 46;
    private const int TotalCumulativeColumn = 56;
    /// <summary>
    /// Mud sample i goes to column SampleColumns[i], so at most four samples are written.
    /// </summary>
    private static readonly int[] SampleColumns = { 15, 19, 23, 27 };
    /// <summary>
    /// These constants size the header font: column width units times 5.6 approximate points, and
    /// line pitch and average character width are set per font point.
    /// </summary>
    private const double HeaderColumnWidthToPoints = 5.6;
    private const double HeaderVerticalTextPadding = 4d;
    private const double HeaderHorizontalTextPadding = 6d;
    private const double HeaderWorstCaseLinePitchPerFontPoint = 1.3;
    private const double HeaderAverageCharWidthPerFontPoint = 0.58;
    private const double MinHeaderTextFontPoints = 7d;
    private const double MaxHeaderTextFontPoints = 20d;

    /// <summary>Writes the filled template to outputPath. Returns the path on success.</summary>
    public static string Export(
        DailyReport report,
        Well well,
        string templatePath,
        string outputPath,
        DisplayUnits? units = null)
    {
        // The template is checked before any directory or workbook work is done.
        if (!File.Exists(templatePath))
            throw new FileNotFoundException("CALVORIX template not found.", templatePath);

        // GetDirectoryName gives an empty string for a bare file name and null for a root, and in
        // both cases no directory is created.
        var outputDirectory = Path.GetDirectoryName(outputPath);
        if (!string.IsNullOrEmpty(outputDirectory)) Directory.CreateDirectory(outputDirectory);

        // For "out/r.xlsx" this gives "out/r-export-<32 hex digits>.tmp.xlsx", which keeps the
        // original extension last and avoids clashing with an existing file.
        var tempOutputPath = Path.Combine(
            outputDirectory ?? string.Empty,
            $"{Path.GetFileNameWithoutExtension(outputPath)}-export-{Guid.NewGuid():N}.tmp{Path.GetExtension(outputPath)}");

        // The workbook is disposed when the method returns, after the save and commit.
        using var wb = new XLWorkbook(templatePath);

        // Reassigning report and well here means every later step, Prepare included, uses the
        // DeepCopy results instead of the arguments.
        units ??= DisplayUnits.Current;
        report = ValueFormatter.DeepCopy(report);
        well = ValueFormatter.DeepCopy(well);
        CalvorixExportPreparer.Prepare(well, report);
        // Empty fallbacks let later reads skip null checks; wellData and general may still be null
        // and are passed on that way.
        var meta = report.CalvorixMeta ?? new CalvorixReportMeta();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);
        var drilling = ReportContextSync.ResolveDrillingInfo(report);
        var volume = report.Volume ?? new VolumeReportData();
        var wellData = report.WellSheet;
        var general = wellData?.General;

        // Data regions are cleared before any write, so template leftovers don't stay in cells
        // that this report leaves blank.
        var ws = CalvorixWorkbookSheets.FindReport(wb);
        CalvorixTemplateDataRegions.ClearReportData(ws);
        CalvorixHeaderBranding.Apply(ws, well);

        WriteHeader(ws, well, mud);
        WriteCell(ws, 1, AfeField, report.ReportNumber.ToString());
        WriteCell(ws, 2, AfeField, report.ReportDate.ToString(DateFormat.Iso));
        WriteCell(ws, 3, AfeField, CalvorixExportResolver.ReportTime(general, meta));
        WriteCell(ws, 4, AfeField, CalvorixExportResolver.SpudDate(meta, well)?.ToString(DateFormat.Iso));
        WriteCell(ws, 5, AfeField, CalvorixExportResolver.Rig(meta, well));
        WriteCell(ws, 5, SpudField, CalvorixExportResolver.ApiWellNumber(well));
        WriteCell(ws, 6, AfeField, CalvorixExportResolver.Activity(general, meta));
        // Depth falls back from the report, to the well sheet's general MD, to the mud depth; for
        // example, with no report depth and no general section, mud.DepthFt is written.
        WriteCell(ws, 1, SpudField, report.MeasuredDepthFt ?? general?.MdFt ?? mud.DepthFt);
        WriteCell(ws, 2, SpudField, general?.TvdFt);

        WriteCell(ws, 7, 5, CalvorixExportResolver.Operator(well));
        WriteCell(ws, 7, HeaderOperator, CalvorixExportResolver.Contractor(general, meta, well));
        WriteCell(ws, 8, 5, CalvorixExportResolver.ReportFor(well));
        WriteCell(ws, 8, HeaderOperator, CalvorixExportResolver.ContractorReportFor(general, meta, well));

        WriteCell(ws, 7, 43, CalvorixExportResolver.Engineer(general, meta));
        WriteCell(ws, 7, 55, CalvorixExportResolver.CellPhone(general));
        WriteCell(ws, 8, 43, CalvorixExportResolver.EngineerEmail(general, meta));
        WriteCell(ws, 8, 55, CalvorixExportResolver.OfficePhone(general));

        WriteCell(ws, 10, 1, CalvorixExportResolver.WellName(well));
        WriteCell(ws, 10, 16, CalvorixExportResolver.FieldBlock(meta, well));
        WriteCell(ws, 10, 27, CalvorixExportResolver.SectionTownship(meta, well));
        WriteCell(ws, 10, 38, CalvorixExportResolver.CountyArea(meta, well));
        WriteCell(ws, 10, SpudField, CalvorixExportResolver.StateProvince(meta, well));
        WriteCell(ws, 10, 55, CalvorixExportResolver.Country(meta, well));

        // Drilling parameters fill rows 22 to 27 of column 7.
        WriteCell(ws, 22, 7, drilling.WobLbf);
        WriteCell(ws, 23, 7, drilling.RotatingWeightLbf);
        WriteCell(ws, 24, 7, drilling.SlackOffWeightLbf);
        WriteCell(ws, 25, 7, drilling.PickUpWeightLbf);
        WriteCell(ws, 26, 7, drilling.Rpm);
        WriteCell(ws, 27, 7, drilling.RopFtPerHr);

        // Only the first active pit's mud weight is written; with no pits the cell stays as
        // cleared.
        if (volume.ActivePits.Count > 0)
        {
            WriteCell(ws, 72, 16, volume.ActivePits[0].MudWeightPpg);
        }

        // This class's own sections come first; the writers called afterwards run later, so any
        // cell they also write ends up with their value.
        WriteMudSheetOnTemplateStructure(ws, mud, report.MeasuredDepthFt);
        WriteInventory(ws, report.Inventory);
        WriteNote(ws, NotesFirstRow, 1, report.RecommendedTourTreatments);
        WriteNote(ws, NotesFirstRow, 31, report.Remarks);
        // Additions and losses both start at row 86, each in its own column.
        WriteVolumeLines(ws, PitTrendFirstRow, volume.Additions, PitAdditionsColumn);
        WriteVolumeLines(ws, PitTrendFirstRow, volume.Losses, PitLossesColumn);
        WriteVolumeSummary(ws, volume);

        WellReportExporter.WriteWellGeometry(ws, wellData);
        WellSheetWriter.WriteDailyReport(ws, report, well);
        MudSheetWriter.WriteMudReport(ws, well, report);
        CalvorixTemplateDataRegions.EnsureSectionTitles(ws);
        CalvorixWorkbookComments.StripNotesAndComments(ws);
        CalvorixWorkbookSheets.PrepareForExport(wb, ws);
        // These calls add or format other sheets; the display-units object is created after the
        // FenmeRix sheet, used by the well report sheet, applied to the report sheet, and then its
        // manifest is saved.
        FenmeRixSheetWriter.Write(wb, report, well, units);
        var fluids = new WorkbookDisplayUnits(wb, units);
        WellReportExporter.AddWellReportSheet(wb, report, well, units, fluids);
        InventorySheetBuilder.BuildInventorySheet(wb, report, well);
        fluids.Calvorix(ws);
        fluids.SaveManifest();
        WorkbookDisplaySettings.FormatCalvorixMoneyCells(ws);
        WorkbookDisplaySettings.Apply(wb, null);

        try
        {
            wb.SaveAs(tempOutputPath);
            // The committed path is what gets returned and post-processed; it may differ from
            // outputPath.
            var finalOutputPath = CalvorixExportFileIO.CommitTempFile(tempOutputPath, outputPath);
            // Notes and comments are stripped again, this time in the saved file, before the
            // package is fixed.
            CalvorixWorkbookComments.StripNotesAndComments(finalOutputPath);
            PackageCleaner.FixWorkbookPackage(finalOutputPath);
            return finalOutputPath;
        }
        catch
        {
            // Any failure during save, commit or post-processing removes the temporary file and
            // rethrows the original exception.
            CalvorixExportFileIO.TryDelete(tempOutputPath);
            throw;
        }
    }

    /// <summary>
    /// CALVORIX MUD PROPERTIES: sample_from, time, weight, PV/YP, filtrate, cake, solids, and chemistry.
    /// </summary>
    private static void WriteMudSheetOnTemplateStructure(IXLWorksheet ws, MudProperties mud, decimal? reportDepthFt)
    {
        // Samples after the fourth are ignored.
        for (int i = 0; i < SampleColumns.Length && i < mud.Samples.Count; i++)
        {
            var s = mud.Samples[i];
            // A sample is skipped when IsEmpty holds and it also has no 10-second gel, API
            // filtrate, pH or chlorides; any one of those four keeps it. A skipped sample's column
            // is not written.
            if (s.IsEmpty() && s.Gel10Sec == null && s.ApiFiltrateMl == null && s.Ph == null && s.ChloridesMgPerL == null)
                continue;
            int col = SampleColumns[i];
            WriteCell(ws, 30, col, s.SampleFrom);
            WriteCell(ws, 31, col, s.TimeSampleTaken);
            WriteCell(ws, 32, col, s.FlowlineTempF);
            // Only the first sample falls back to the report depth when its own depth is missing.
            WriteCell(ws, 33, col, s.DepthFt ?? (i == 0 ? reportDepthFt : null));
            WriteCell(ws, 34, col, s.MudWeightPpg);
            WriteCell(ws, 35, col, s.FunnelViscositySecQt);
            WriteCell(ws, 36, col, s.TempForPvF);
            WriteCell(ws, 37, col, s.PlasticViscosityCp);
            WriteCell(ws, 38, col, s.YieldPointLbPer100ft2);
            // Rows 39 and 40 each hold three Fann readings as slash-separated text; a missing
            // reading in a partly filled triple shows as NotAvailable. Rows 57 and 61 are not
            // written.
            WriteCell(ws, 39, col, FormatTriple(s.Fann600, s.Fann300, s.Fann200));
            WriteCell(ws, 40, col, FormatTriple(s.Fann100, s.Fann6, s.Fann3));
            WriteCell(ws, 41, col, s.Gel10Sec);
            WriteCell(ws, 42, col, s.Gel10Min);
            WriteCell(ws, 43, col, s.Gel30Min);
            WriteCell(ws, 44, col, s.ApiFiltrateMl);
            WriteCell(ws, 45, col, s.ApiCake32nd);
            WriteCell(ws, 46, col, s.TempHthpF);
            WriteCell(ws, 47, col, s.HthpFiltrateMl);
            WriteCell(ws, 48, col, s.HthpCake32nd);
            WriteCell(ws, 49, col, s.SolidsPercent);
            WriteCell(ws, 50, col, s.OilPercent);
            WriteCell(ws, 51, col, s.WaterPercent);
            WriteCell(ws, 52, col, s.SandPercent);
            WriteCell(ws, 53, col, s.MbtLbPerBbl);
            WriteCell(ws, 54, col, s.Ph);
            WriteCell(ws, 55, col, s.MudAlkalinityPm);
            WriteCell(ws, 56, col, s.FiltrateAlkalinityPf);
            WriteCell(ws, 58, col, s.CalciumMgPerL);
            WriteCell(ws, 59, col, s.ChloridesMgPerL);
            WriteCell(ws, 60, col, s.HardnessMgPerL);
            WriteCell(ws, 62, col, s.PotassiumMgPerL);
        }
    }

    /// <summary>CALVORIX INVENTORY.</summary>
    private static void WriteInventory(IXLWorksheet ws, InventoryReportData inventory)
    {
        // With no inventory, nothing is written, totals included.
        if (inventory == null) return;

        // Products come before packages and services before engineering; only rows that pass the
        // filled checks are kept.
        var product = inventory.Products
            .Concat(inventory.Packages)
            .Where(r => IsFilledProductRow(r)).ToList();
        var service = inventory.Services
            .Concat(inventory.Engineering)
            .Where(r => IsFilledServiceRow(r)).ToList();

        // Writes are collected first so that row numbers are handed out only after the final order
        // is known.
        var writes = new List<Action<int>>();
        // When everything fits, rows keep their source order, with products first.
        if (product.Count + service.Count <= InventoryRowCapacity)
        {
            writes.AddRange(product.Select(r => new Action<int>(row => WriteProduct(ws, row, r))));
            writes.AddRange(service.Select(r => new Action<int>(row => WriteService(ws, row, r))));
        }
        else
        {
            // On overflow the order is: costed products, services, uncosted products that still
            // have movement, then products with no movement. The groups don't overlap, so each
            // product appears once. For example, 15 products (10 costed) and 8 services give 23
            // rows, so 10 costed products, 8 services and 2 of the other 5 products are written.
            writes.AddRange(product
                .Where(r => HasProductCost(r))
                .Select(r => new Action<int>(row => WriteProduct(ws, row, r))));
            writes.AddRange(service.Select(r => new Action<int>(row => WriteService(ws, row, r))));
            writes.AddRange(product
                .Where(r => !HasProductCost(r) && HasInventoryValues(r))
                .Select(r => new Action<int>(row => WriteProduct(ws, row, r))));
            writes.AddRange(product
                .Where(r => !HasInventoryValues(r))
                .Select(r => new Action<int>(row => WriteProduct(ws, row, r))));
        }

        int next = InventoryFirstRow;
        // Rows past the capacity are dropped, and the written rows run from 30 to 49.
        foreach (var write in writes.Take(InventoryRowCapacity))
            write(next++);

        WriteTotals(ws, inventory.Totals);
    }

    /// <summary>
    /// Uses the same filters and capacity as WriteInventory, so it returns true exactly when
    /// WriteInventory drops rows.
    /// </summary>
    internal static bool HasOverflowRows(InventoryReportData? inventory)
    {
        if (inventory == null) return false;
        var products = inventory.Products.Concat(inventory.Packages)
            .Count(r => IsFilledProductRow(r));
        var services = inventory.Services.Concat(inventory.Engineering)
            .Count(IsFilledServiceRow);
        return products + services > InventoryRowCapacity;
    }

    /// <summary>
    /// Initial and Final are not counted here, so a product that only has stock levels falls into
    /// the last overflow group.
    /// </summary>
    private static bool HasInventoryValues(ProductInventoryRow r) =>
        r.Received.GetValueOrDefault() != 0m || r.Returned.GetValueOrDefault() != 0m ||
        r.Adjusted.GetValueOrDefault() != 0m || r.Used.GetValueOrDefault() != 0m ||
        r.Cost.GetValueOrDefault() != 0m;

    /// <summary>
    /// A product counts only if it has a non-blank name and at least one non-zero quantity or cost;
    /// null counts as zero, so a named row of all zeros is left out.
    /// </summary>
    private static bool IsFilledProductRow(ProductInventoryRow r) =>
        !string.IsNullOrWhiteSpace(r.Product) &&
        (r.Initial.GetValueOrDefault() != 0m || r.Received.GetValueOrDefault() != 0m ||
         r.Returned.GetValueOrDefault() != 0m || r.Adjusted.GetValueOrDefault() != 0m ||
         r.Used.GetValueOrDefault() != 0m || r.Final.GetValueOrDefault() != 0m ||
         r.Cost.GetValueOrDefault() != 0m);

    private static bool IsFilledServiceRow(ServiceRow r) =>
        !string.IsNullOrWhiteSpace(r.Name) &&
        (r.Usage.GetValueOrDefault() != 0m || r.Cost.GetValueOrDefault() != 0m);

    private static void WriteProduct(IXLWorksheet ws, int row, ProductInventoryRow r)
    {
        WriteCell(ws, row, ServiceNameColumn, r.Product);
        WriteCell(ws, row, ProductInitialColumn, r.Initial);
        WriteCell(ws, row, ProductReceivedColumn, r.Received);
        WriteCell(ws, row, ProductFinalColumn, r.Final);
        WriteCell(ws, row, UsedColumn, r.Used);
        // The cumulative column shows the carried cumulative plus today's use; Returned and
        // Adjusted are not written.
        WriteCell(ws, row, CumulativeColumn, Add(r.Cumulative, r.Used));
        WriteCell(ws, row, CostColumn, r.Cost);
    }

    private static void WriteService(IXLWorksheet ws, int row, ServiceRow r)
    {
        WriteCell(ws, row, ServiceNameColumn, r.Name);
        WriteCell(ws, row, UsedColumn, r.Usage);
        WriteCell(ws, row, CumulativeColumn, Add(r.Cumulative, r.Usage));
        WriteCell(ws, row, CostColumn, r.Cost);
    }

    /// <summary>
    /// The product and package costs are added together and written under the name column on the
    /// totals row.
    /// </summary>
    private static void WriteTotals(IXLWorksheet ws, InventoryTotals totals)
    {
        var all = totals.ProductCost + totals.PackageCost;
        WriteCell(ws, InventoryTotalRow, ServiceNameColumn, all);
        WriteCell(ws, InventoryTotalRow, ProductTotalColumn, totals.Subtotal);
        WriteCell(ws, InventoryTotalRow, ProductTaxColumn, totals.Tax);
        WriteCell(ws, InventoryTotalRow, ProductDailyColumn, totals.DailyTotal);
        WriteCell(ws, InventoryTotalRow, UsedColumn, totals.PreviousTotal);
        WriteCell(ws, InventoryTotalRow, TotalCumulativeColumn, totals.CumulativeTotal);
    }

    /// <summary>
    /// A null operand counts as zero unless both are null; for example, Cumulative 100 and Used 5
    /// give 105, Cumulative null and Used 5 give 5, and both null give a blank cell.
    /// </summary>
    private static decimal? Add(decimal? a, decimal? b) =>
        a == null && b == null ? null : a.GetValueOrDefault() + b.GetValueOrDefault();

    private static void WriteVolumeLines(IXLWorksheet ws, int firstRow, IReadOnlyList<VolumeLine>? lines, int column)
    {
        if (lines == null) return;
        for (int i = 0; i < lines.Count; i++)
        {
            int row = firstRow + i;
            // Lines that would go past row 94 are dropped.
            if (row > PitTrendLastRow) break;
            WriteCell(ws, row, column, lines[i].Bbl);
        }
    }

    private static void WriteVolumeSummary(IXLWorksheet ws, VolumeReportData volume)
    {
        // The six summary values fill rows 86 to 91 of column 58.
        var s = volume.Summary;
        WriteCell(ws, PitTrendFirstRow, PitValueColumn, s.StartVolBbl);
        WriteCell(ws, PitTrendFirstRow + 1, PitValueColumn, s.AdditionBbl);
        WriteCell(ws, PitTrendFirstRow + 2, PitValueColumn, s.LossBbl);
        WriteCell(ws, PitTrendFirstRow + 3, PitValueColumn, s.FromStorageBbl);
        WriteCell(ws, PitTrendFirstRow + 4, PitValueColumn, s.ToStorageBbl);
        WriteCell(ws, PitTrendFirstRow + 5, PitValueColumn, s.EndVolBbl);
    }

    /// <summary>
    /// These four wrappers let other classes write with this class's string and number formatting
    /// and its merged-cell handling.
    /// </summary>
    internal static void WriteText(IXLWorksheet ws, int row, int col, string? value) =>
        WriteCell(ws, row, col, value);

    internal static void WriteNumber(IXLWorksheet ws, int row, int col, decimal? v) =>
        WriteCell(ws, row, col, v);

    internal static void SetTextPublic(IXLWorksheet ws, int row, int col, string? value) =>
        WriteCell(ws, row, col, value);

    internal static void SetNumberPublic(IXLWorksheet ws, int row, int col, decimal? v) =>
        WriteCell(ws, row, col, v);

    private static void WriteHeader(IXLWorksheet ws, Well well, MudProperties mud)
    {
        // The title is written to the header anchor with wrapping on and shrink-to-fit off, so the
        // font size is computed below instead.
        var headerCell = FirstCell(ws, 1, HeaderOperator);
        headerCell.Style.Alignment.WrapText = true;
        headerCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
        headerCell.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        headerCell.Style.Alignment.ShrinkToFit = false;
        var text = CalvorixExportResolver.ReportHeaderTitle(well, mud);
        headerCell.Value = text;

        // The area available is the whole merged range: row heights summed in points, and column
        // widths converted to points.
        var headerRange = headerCell.IsMerged() ? headerCell.MergedRange() : headerCell.AsRange();
        double headerHeightTop = 0d;
        foreach (var row in headerRange.Rows())
        {
            headerHeightTop += row.WorksheetRow().Height;
        }
        double headerWidthLeft = 0d;
        foreach (var col in headerRange.Columns())
        {
            headerWidthLeft += col.WorksheetColumn().Width * HeaderColumnWidthToPoints;
        }

        var lines = text.Split('\n');
        // Math.Max guards against dividing by zero when every line is empty.
        int maxLen = lines.Max(l => l.Length);
        // For example, a 60-point-high area with 3 lines gives (60 - 4) / (3 * 1.3) ≈ 14.36. A
        // 300-point-wide area with a 40-character longest line gives (300 - 6) / (40 * 0.58) ≈
        // 12.67. With a template size of 16, the floor of the smallest is 12, which lies within 7
        // to 20.
        var fitFromHeight = (headerHeightTop - HeaderVerticalTextPadding) / (lines.Length * HeaderWorstCaseLinePitchPerFontPoint);
        var fitFromWidth = (headerWidthLeft - HeaderHorizontalTextPadding) / (Math.Max(maxLen, 1) * HeaderAverageCharWidthPerFontPoint);
        // The template's own font size caps the result, so the header only shrinks, except that
        // anything below 7 is raised to 7.
        headerCell.Style.Font.FontSize = Math.Clamp(
            Math.Floor(Math.Min(Math.Min(fitFromHeight, fitFromWidth), headerCell.Style.Font.FontSize)),
            MinHeaderTextFontPoints,
            MaxHeaderTextFontPoints);
    }

    /// <summary>Free text of 18 characters or more gets wrap enabled.</summary>
    private static void WriteCell(IXLWorksheet ws, int row, int col, string? value)
    {
        var c = FirstCell(ws, row, col);
        // Alignment is set even when the value is blank; wrapping is only switched on, never off,
        // and the length test uses the untrimmed text.
        c.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        c.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
        c.Style.Alignment.Indent = 1;
        c.Style.Alignment.ShrinkToFit = false;
        if (!string.IsNullOrWhiteSpace(value) && value.Length >= 18)
            c.Style.Alignment.WrapText = true;
        // A blank value clears contents only, so the cell's formatting stays.
        if (string.IsNullOrWhiteSpace(value))
        {
            c.Clear(XLClearOptions.Contents);
            return;
        }

        c.Value = value.Trim();
    }

    private static void WriteCell(IXLWorksheet ws, int row, int col, decimal? value)
    {
        var c = FirstCell(ws, row, col);
        c.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        c.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
        c.Style.Alignment.Indent = 0;
        // Numbers are right-aligned, don't wrap, and shrink to fit instead.
        c.Style.Alignment.ShrinkToFit = true;
        c.Style.Alignment.WrapText = false;
        if (value == null)
        {
            c.Clear(XLClearOptions.Contents);
            return;
        }

        // Decimals are stored as doubles with a General format, replacing any template format;
        // money cells are formatted later by FormatCalvorixMoneyCells.
        c.Value = (double)value.Value;
        c.Style.NumberFormat.Format = "General";
    }

    internal static void WriteNote(IXLWorksheet ws, int row, int col, string? value)
    {
        var c = FirstCell(ws, row, col);
        // Notes are top-aligned and always wrapped, unlike WriteCell, which only wraps long text.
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
    /// For a merged range, the write is redirected to its top-left cell; for example, a write to
    /// B30 inside a merged A30:C30 lands on A30.
    /// </summary>
    private static IXLCell FirstCell(IXLWorksheet ws, int row, int col)
    {
        var cell = ws.Cell(row, col);
        if (!cell.IsMerged()) return cell;
        var range = cell.MergedRange();
        if (!range.FirstCell().Address.Equals(cell.Address))
            return range.FirstCell();
        return cell;
    }

    internal static string? FormatTriple(decimal? d600, decimal? d300, decimal? d200)
    {
        // When all three readings are null, the result is null, so the cell is cleared instead of
        // showing three NotAvailable markers.
        if (d600 == null && d300 == null && d200 == null) return null;
        return $"{FormatDecimal(d600)}/{FormatDecimal(d300)}/{FormatDecimal(d200)}";
    }

    /// <summary>
    /// Non-null values go through NumberDisplay.Format, and null gives
    /// CalvorixTemplateBranding.NotAvailable.
    /// </summary>
    internal static string FormatDecimal(decimal? value) =>
        value is { } actualValue ? NumberDisplay.Format(actualValue, 10) : CalvorixTemplateBranding.NotAvailable;

    /// <summary>
    /// Today's use or cost decides whether a product goes in the first group when the inventory
    /// overflows.
    /// </summary>
    internal static bool HasProductCost(ProductInventoryRow r) =>
        r.Used.GetValueOrDefault() != 0m || r.Cost.GetValueOrDefault() != 0m;
}
