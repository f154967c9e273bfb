/*
 * Exports a daily report by filling the workbook template, and imports a report back by reading
 * fixed cell positions. Export resolves the template and passes the report to the template
 * exporter. The verifier then checks the written file before its path is returned. Import opens
 * the workbook and finds the report sheet. Each section reader builds one part of a new
 * DailyReport through the shared ReadString, ReadNum and ReadDate helpers, which turn blank or
 * unreadable cells into null. After reading, the well sheet is normalized and inventory costs are
 * recalculated. Any exception during import becomes a failed result carrying its message instead
 * of being thrown.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Exports daily reports through the CALVORIX workbook template and imports them back from Excel.
/// </summary>
public sealed class CalvorixExcelService : ICalvorixExcelService
{
    private const int VolumeSummaryColumn = 14;
    private const int DrillingColumn = 7;
    private const int MudColumn = 15;
    private const int SolidsRowCount = 5;
    private const int ContractorColumn = 24;
    private const int MetaColumn = 39;
    private const int ReportHeaderColumn = 39;

    /// <summary>
    /// The cancellation token is never consulted: the work runs synchronously and the result is
    /// wrapped in a completed task. The path returned by the exporter, not outputPath itself, is
    /// the one that is verified and handed back.
    /// </summary>
    public Task<string> ExportAsync(DailyReport report, Well well, string outputPath, CancellationToken ct = default)
    {
        var template = CalvorixTemplatePaths.ResolveTemplate();
        var desired = CalvorixTemplateExporter.Export(report, well, template, outputPath, null);
        CalvorixExportVerifier.EnsureReportWritten(desired, report);
        return Task.FromResult(desired);
    }

    public Task<DailyReportImportResult> ImportAsync(string excelPath, Guid wellId, CancellationToken ct = default)
    {
        // A missing file gives a failed result with a fixed message, and no workbook is opened.
        if (!File.Exists(excelPath))
            return Task.FromResult(Fail("File not found."));

        try
        {
            using var wb = new XLWorkbook(excelPath);
            // The hyperlink rules are applied to the opened workbook before the report sheet is
            // located or any cell is read.
            CalvorixWorkbookHelpers.ApplyHyperlinkPreservationRules(wb);
            var ws = CalvorixWorkbookSheets.FindReport(wb);
            // The file name takes priority: "Daily (rs-7).xlsx" gives 7, because the pattern
            // ignores case. Only when that yields 0 is the integer in AM1 used. If AM1 is also
            // unreadable, the number stays 0.
            var reportNum = ParseReportNumber(Path.GetFileName(excelPath));
            if (reportNum == 0 && ws.Cell("AM1").TryGetValue(out int amNum))
                reportNum = amNum;

            // The date falls back in three steps: first a yyyy-MM-dd group in the file name, then
            // the AM2 cell, then today's local date. As a result the imported report always has a
            // date.
            var date = ParseDateFromFileName(Path.GetFileName(excelPath))
                       ?? ReadDate(ws.Cell("AM2"))
                       ?? DateOnly.FromDateTime(DateTime.Today);

            // Rows and columns are 1-based ClosedXML indices. Remarks use row 75, column 31 when
            // that cell is non-blank, and otherwise row 76, column 1.
            var import = new DailyReport
            {
                WellId = wellId,
                ReportDate = date,
                ReportNumber = reportNum,
                // The exporter writes the report MD to AW1.
                MeasuredDepthFt = ReadNum(ws, 1, 49),
                Mud = ReadMud(ws),
                Drilling = ReadDrilling(ws),
                CalvorixMeta = ReadMeta(ws),
                RecommendedTourTreatments = ReadString(ws, 75, 1),
                Remarks = ReadString(ws, 75, 31) ?? ReadString(ws, 76, 1),
                RecapRemarks = ReadString(ws, 77, 1),
                InternalNotes = ReadString(ws, 78, 1),
                Volume = ReadVolume(ws),
                Pump = ReadPump(ws),
                WellSheet = ReadWell(ws),
                Inventory = ReadInventory(ws)
            };

            // ReadWell already normalized the blank sheet before filling it, and this runs the
            // normalizer again on the filled result.
            WellReportDataNormalizer.EnsureStructure(import.WellSheet);
            if (import.Inventory != null)
            {
                // The previous total read from row 73, column 51 (0 when blank) is the starting
                // point for the cost recalculation.
                var prevTotal = import.Inventory.Totals.PreviousTotal;
                InventoryCostEngine.Recalculate(import.Inventory, prevTotal);
            }

            return Task.FromResult(new DailyReportImportResult { Success = true, Report = import });
        }
        catch (Exception ex)
        {
            return Task.FromResult(Fail(ex.Message));
        }
    }

    /// <summary>
    /// Header fields come from fixed cells. Rows 3–6 are in column 39, the same column as the AM4
    /// spud date cell. The contractor is in rows 7–8 of column 24, the engineer in rows 7–8 of
    /// column 43, and the location fields are spread across row 10.
    /// </summary>
    private static CalvorixReportMeta ReadMeta(IXLWorksheet ws) => new()
    {
        ReportTime = ReadString(ws, 3, 39),
        SpudDate = ReadDate(ws.Cell("AM4")),
        Rig = ReadString(ws, 5, 39),
        Activity = ReadString(ws, 6, 39),
        Contractor = ReadString(ws, 7, 24),
        ContractorReportFor = ReadString(ws, 8, 24),
        EngineerName = ReadString(ws, 7, 43),
        EngineerEmail = ReadString(ws, 8, 43),
        FieldBlock = ReadString(ws, 10, 16),
        SectionTownship = ReadString(ws, 10, 27),
        CountyArea = ReadString(ws, 10, 38),
        StateProvince = ReadString(ws, 10, 49),
        Country = ReadString(ws, 10, 55)
    };

    private static VolumeReportData ReadVolume(IXLWorksheet ws)
    {
        var data = new VolumeReportData();
        // The summary reads rows 22, 23, 25 and 27 of column 14; rows 24 and 26 are not read.
        data.Summary.HoleBbl = ReadNum(ws, 22, 14);
        data.Summary.CirculatingBbl = ReadNum(ws, 23, 14);
        data.Summary.PitBbl = ReadNum(ws, 25, 14);
        data.Summary.EndVolBbl = ReadNum(ws, 27, 14);

        // The number of addition and loss rows comes from the lists that the new VolumeReportData
        // already holds, starting at row 86. For example, the third addition (i = 2) is read from
        // row 88, column 38. An empty list reads nothing.
        for (var i = 0; i < data.Additions.Count; i++)
            data.Additions[i].Bbl = ReadNum(ws, 86 + i, 38);
        for (var i = 0; i < data.Losses.Count; i++)
            data.Losses[i].Bbl = ReadNum(ws, 86 + i, 48);

        return data;
    }

    /// <summary>
    /// One column per pump slot, three columns apart.
    /// </summary>
    private static readonly int[] PumpColumns = { 49, 52, 55, 58 };

    private static PumpReportData ReadPump(IXLWorksheet ws)
    {
        var data = new PumpReportData();
        // The loop is bounded by both the model's pump list and the column table. A model with six
        // pumps still reads only four columns, and one with three leaves the fourth column unread.
        for (var i = 0; i < data.Pumps.Count && i < PumpColumns.Length; i++)
        {
            var col = PumpColumns[i];
            var pump = data.Pumps[i];
            pump.LinerIdIn = ReadNum(ws, 13, col);
            pump.RodOdIn = ReadNum(ws, 14, col);
            pump.StrokeLengthIn = ReadNum(ws, 15, col);
            pump.EfficiencyPercent = ReadNum(ws, 16, col);
            pump.StrokePerMin = ReadNum(ws, 17, col);
            pump.DisplacementBblPerStroke = ReadNum(ws, 18, col);
            pump.RateGpm = ReadNum(ws, 19, col);
            // InUse is only ever switched on here, never cleared. A slot with no data keeps
            // whatever value the new model gave it.
            if (CalvorixExportResolver.PumpSlotHasData(pump))
                pump.InUse = true;
        }

        // The solids equipment rows are 23 to 27: the screen is read from column 34 and the hours
        // from column 41.
        for (var i = 0; i < data.SolidsEquipment.Count && i < SolidsRowCount; i++)
        {
            var row = 23 + i;
            data.SolidsEquipment[i].Screen = ReadString(ws, row, 34);
            data.SolidsEquipment[i].Hours = ReadNum(ws, row, 41);
        }
        // Row 20 holds the totals beneath the per-pump rows 13–19: total rate in column 49 and
        // pressure in column 58.
        data.TotalRateGpm = ReadNum(ws, 20, 49);
        data.PumpPressurePsi = ReadNum(ws, 20, 58);
        return data;
    }

    private static WellReportData ReadWell(IXLWorksheet ws)
    {
        // The blank sheet is normalized first so that the CasedHole and OpenHole lists exist
        // before they are indexed below.
        var data = BlankReportSheets.WellSheet();
        WellReportDataNormalizer.EnsureStructure(data);
        // Casing rows 13-19, open hole rows 18-19 (same columns)
        for (var r = 13; r <= 19; r++)
        {
            var desc = ReadString(ws, r, 18);
            var od = ReadNum(ws, r, 23);
            var top = ReadNum(ws, r, 27);
            var shoe = ReadNum(ws, r, 31);
            // A row is skipped only when all four cells are empty. Rows with data map by position,
            // so row 15 fills CasedHole[2], and a blank row leaves a gap instead of shifting later
            // rows up.
            if (string.IsNullOrWhiteSpace(desc) && od == null && top == null && shoe == null)
                continue;
            // Sheet rows beyond the length of the cased-hole list are dropped without error.
            if (r - 13 < data.CasedHole.Count)
            {
                var cr = data.CasedHole[r - 13];
                cr.Description = desc;
                cr.OdIn = od;
                cr.TopFt = top;
                cr.ShoeFt = shoe;
            }
        }

        // Unlike the cased rows, open-hole rows are packed into consecutive slots through oh. If
        // row 18 is blank and row 19 has data, row 19 fills OpenHole[0]. Column 23 is read here as
        // the inner diameter, while the casing loop reads the same cells as the outer diameter.
        var oh = 0;
        for (var r = 18; r <= 19 && oh < data.OpenHole.Count; r++)
        {
            var desc = ReadString(ws, r, 18);
            var id = ReadNum(ws, r, 23);
            var md = ReadNum(ws, r, 27);
            var wo = ReadNum(ws, r, 31);
            if (string.IsNullOrWhiteSpace(desc) && id == null && md == null && wo == null)
                continue;
            var row = data.OpenHole[oh++];
            row.Description = desc;
            row.IdIn = id;
            row.MdFt = md;
            row.WashoutPercent = wo;
        }

        // This is the same AW1 cell that supplies the report's MeasuredDepthFt.
        data.General.MdFt = ReadNum(ws, 1, 49);
        return data;
    }

    private static InventoryReportData ReadInventory(IXLWorksheet ws)
    {
        var data = BlankReportSheets.Inventory();

        // Twenty item rows, 30 to 49. A row is ignored when its name, its usage (column 51) and
        // its cost (column 57) are all blank.
        for (var r = 30; r <= 49; r++)
        {
            var item = ReadString(ws, r, 31);
            var usage = ReadNum(ws, r, 51);
            var cost = ReadNum(ws, r, 57);
            if (string.IsNullOrWhiteSpace(item) && usage == null && cost == null)
                continue;

            var unit       = ReadNum(ws, r, 42);
            var received   = ReadNum(ws, r, 45);
            var used       = ReadNum(ws, r, 48);
            // The exporter writes the cumulative including today's usage.
            var cumulative = ReadNum(ws, r, 54) - (usage ?? 0);

            // A row with a value in any of columns 42, 45 or 48 becomes a product. Column 42 maps
            // to Initial, 45 to Received, 48 to Final, and the column 51 usage to Used. Otherwise
            // a named row becomes a service. Rows that have a usage or cost but no name and none
            // of those three values are dropped.
            if (unit != null || received != null || used != null)
                data.Products.Add(new ProductInventoryRow
                {
                    Product    = item ?? "",
                    Initial    = unit,
                    Received   = received,
                    Final      = used,
                    Used       = usage,
                    Cumulative = cumulative,
                    Cost       = cost
                });
            else
            if (!string.IsNullOrWhiteSpace(item))
            {
                data.Services.Add(new ServiceRow
                {
                    Name       = item,
                    Usage      = usage,
                    Cumulative = cumulative,
                    Cost       = cost
                });
            }
        }

        // The totals sit on row 73 at every fifth column from 31 to 56. Unlike the item cells,
        // blanks here become 0 rather than null.
        data.Totals.ProductCost       = ReadNum(ws, 73, 31) ?? 0;
        data.Totals.Subtotal          = ReadNum(ws, 73, 36) ?? 0;
        data.Totals.Tax               = ReadNum(ws, 73, 41) ?? 0;
        data.Totals.DailyTotal        = ReadNum(ws, 73, 46) ?? 0;
        data.Totals.PreviousTotal     = ReadNum(ws, 73, 51) ?? 0;
        data.Totals.CumulativeTotal   = ReadNum(ws, 73, 56) ?? 0;
        return data;
    }

    /// <summary>
    /// Mud properties are read from column 15, rows 30 to 40. The two rheology cells are kept as
    /// text instead of being parsed as numbers.
    /// </summary>
    private static MudProperties ReadMud(IXLWorksheet ws) => new()
    {
        SampleFrom = ReadString(ws, 30, 15),
        TimeSampleTaken = ReadString(ws, 31, 15),
        FlowlineTempF = ReadNum(ws, 32, 15),
        DepthFt = ReadNum(ws, 33, 15),
        MudWeightPpg = ReadNum(ws, 34, 15),
        FunnelViscositySecQt = ReadNum(ws, 35, 15),
        TempForPvF = ReadNum(ws, 36, 15),
        PlasticViscosityCp = ReadNum(ws, 37, 15),
        YieldPointLbPer100ft2 = ReadNum(ws, 38, 15),
        Rheology600_300_200 = ReadString(ws, 39, 15),
        Rheology100_6_3 = ReadString(ws, 40, 15)
    };

    /// <summary>
    /// Drilling parameters are read from column 7, rows 22 to 27.
    /// </summary>
    private static DrillingInfo ReadDrilling(IXLWorksheet ws) => new()
    {
        WobLbf = ReadNum(ws, 22, 7),
        RotatingWeightLbf = ReadNum(ws, 23, 7),
        SlackOffWeightLbf = ReadNum(ws, 24, 7),
        PickUpWeightLbf = ReadNum(ws, 25, 7),
        Rpm = ReadNum(ws, 26, 7),
        RopFtPerHr = ReadNum(ws, 27, 7)
    };

    private static string? ReadString(IXLWorksheet ws, int row, int col)
    {
        // Blank or whitespace-only text becomes null; any other text is trimmed, so callers can
        // chain with ?? fallbacks.
        var s = ws.Cell(row, col).GetString();
        return string.IsNullOrWhiteSpace(s) ? null : s.Trim();
    }

    private static decimal? ReadNum(IXLWorksheet ws, int row, int col)
    {
        var c = ws.Cell(row, col);
        // An empty cell gives null. Otherwise ClosedXML's double conversion is tried first, and if
        // that fails the cell text is parsed with decimal.TryParse under the current culture.
        // Unparsable text also gives null. A double too large for decimal, such as 1e30, makes the
        // cast throw, and ImportAsync catches it.
        if (c.IsEmpty()) return null;
        if (c.TryGetValue<double>(out var d)) return (decimal)d;
        return decimal.TryParse(c.GetString(), out var d2) ? d2 : null;
    }

    private static DateOnly? ReadDate(IXLCell c)
    {
        // A real date value is used first; otherwise the cell text is parsed. If neither works the
        // result is null, which lets the caller fall back to the next source.
        if (c.TryGetValue<DateTime>(out var dt))
            return DateOnly.FromDateTime(dt);
        return DateOnly.TryParse(c.GetString(), out var d) ? d : null;
    }

    private static int ParseReportNumber(string name)
    {
        // "Daily (RS-15).xlsx" gives 15. The result is 0 when there is no match or the digits
        // overflow int, and ImportAsync treats 0 as "no number found".
        var m = System.Text.RegularExpressions.Regex.Match(name, @"\(RS-(\d+)\)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        return m.Success && int.TryParse(m.Groups[1].Value, out var n) ? n : 0;
    }

    private static DateOnly? ParseDateFromFileName(string name)
    {
        // This takes the first group of 4-2-2 digits anywhere in the name. Digits that fit the
        // pattern but are not a real date (month 13, for example) make the DateOnly constructor
        // throw. The import then fails instead of falling back to AM2.
        var m = System.Text.RegularExpressions.Regex.Match(name, @"(\d{4})-(\d{2})-(\d{2})");
        if (!m.Success) return null;
        return new DateOnly(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value));
    }

    private static DailyReportImportResult Fail(string err) =>
        new() { Success = false, Error = err };
}
