/*
 * Fills the well part of a report worksheet: survey angles, bit and nozzles, up to four pumps,
 * calculated volumes and circulation times, and solids-control equipment. WriteDailyReport
 * computes the derived lists through ReportOutputEngine.Calculate. It passes those lists and the
 * raw report sections to writers that place values at fixed cells. The volume, circulation and
 * equipment writers skip zero, missing or blank values. The survey and bit writers pass their
 * values straight to CalvorixTemplateExporter.
 */
#nullable enable
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;

namespace ReportExport;

/// <summary>Report template cells for survey, bit, pumps, volumes, circulation and solids equipment.</summary>
internal static class WellSheetWriter
{
    /// <summary>
    /// The worksheet column for each pump slot by index, so at most four pumps are written: slot 0
    /// goes to column 49 and slot 3 to column 58.
    /// </summary>
    private static readonly int[] PumpColumns = [49, 52, 55, 58];
    /// <summary>
    /// In both maps the second item is an index into the solids equipment list, not a worksheet
    /// column. Screens take entries 0 to 4 on rows 23 to 27, and hydrocyclones take entries 5 to 8
    /// on rows 23 to 26 in other columns.
    /// </summary>
    private static readonly (int Row, int Column)[] ScreenCellMap = [
        (23, 0), (24, 1), (25, 2), (26, 3), (27, 4)
    ];
    private static readonly (int Row, int Column)[] HydrocycloneCellMap = [
        (23, 5), (24, 6), (25, 7), (26, 8)
    ];

    public static void WriteDailyReport(
        ClosedXML.Excel.IXLWorksheet worksheet,
        DailyReport report,
        Well well)
    {
        var wellSheet = report.WellSheet;
        // Only Pump is replaced when missing; WellSheet may stay null, and its writers handle that
        // themselves.
        var pump = report.Pump ?? new PumpReportData();
        var output = ReportOutputEngine.Calculate(well, report, null);

        ApplyWellSurvey(worksheet, wellSheet);
        ApplyBitNozzles(worksheet, wellSheet);
        ApplyPump(worksheet, pump);
        ApplyVolumes(worksheet, output.Volumes);
        ApplyCirculation(worksheet, output.Circulation);
        ApplySolidsEquipment(worksheet, pump);
    }

    /// <summary>Inc / Azi.</summary>
    private static void ApplyWellSurvey(ClosedXML.Excel.IXLWorksheet worksheet, WellReportData? sheet)
    {
        var general = sheet?.General;
        // Missing sheet or General data passes null for both angles.
        CalvorixTemplateExporter.WriteNumber(worksheet, 3, 49, general?.IncDeg);
        CalvorixTemplateExporter.WriteNumber(worksheet, 4, 49, general?.AziDeg);
    }

    private static void ApplyBitNozzles(ClosedXML.Excel.IXLWorksheet worksheet, WellReportData? sheet)
    {
        // Without a well sheet no bit, TFA or nozzle cells are written.
        if (sheet == null)
            return;

        // Bit is used without a null check, so a sheet is expected to always carry one.
        var bit = sheet.Bit;
        CalvorixTemplateExporter.WriteText(worksheet, 12, 39, CalvorixReportNumbers.FormatBitDepth(bit));
        CalvorixTemplateExporter.WriteText(worksheet, 13, 39, CalvorixReportNumbers.FormatBitDepthOut(bit));
        CalvorixTemplateExporter.WriteText(worksheet, 14, 39, bit.BitNumber);
        CalvorixTemplateExporter.WriteNumber(worksheet, 15, 39, bit.SizeIn);
        CalvorixTemplateExporter.WriteNumber(worksheet, 16, 39, bit.DepthOutFt);
        CalvorixTemplateExporter.WriteNumber(worksheet, 17, 39, sheet.TfaIn2);

        // Null and non-positive positions are dropped and the rest keep their order, formatted
        // with the invariant culture. For example, positions 12, null, 0 and 13 leave two values,
        // joined as first/second.
        var nozzles = sheet.Nozzles32nd
            .Where(position => position is > 0m)
            .Select(position => position!.Value.ToString(Resources.JsonPropertyNames.NozzleNumberFormat(), System.Globalization.CultureInfo.InvariantCulture))
            .ToList();

        // With no positive nozzle the nozzle cell is left as the template has it.
        if (nozzles.Count > 0)
            CalvorixTemplateExporter.WriteText(worksheet, 19, 35, string.Join('/', nozzles));
    }

    private static void ApplyPump(ClosedXML.Excel.IXLWorksheet worksheet, PumpReportData pump)
    {
        // Both bounds apply: pumps beyond the fourth are ignored. A skipped empty slot does not
        // shift later pumps, so the third pump still lands in column 55.
        for (var i = 0; i < PumpColumns.Length && i < pump.Pumps.Count; i++)
        {
            var p = pump.Pumps[i];
            if (!CalvorixExportResolver.PumpSlotHasData(p))
                continue;

            var col = PumpColumns[i];
            CalvorixTemplateExporter.WriteNumber(worksheet, 13, col, p.LinerIdIn);
            CalvorixTemplateExporter.WriteNumber(worksheet, 14, col, p.RodOdIn);
            CalvorixTemplateExporter.WriteNumber(worksheet, 15, col, p.StrokeLengthIn);
            CalvorixTemplateExporter.WriteNumber(worksheet, 16, col, p.EfficiencyPercent);
            CalvorixTemplateExporter.WriteNumber(worksheet, 17, col, p.StrokePerMin);
            CalvorixTemplateExporter.WriteNumber(worksheet, 18, col, p.DisplacementBblPerStroke);
            CalvorixTemplateExporter.WriteNumber(worksheet, 19, col, p.RateGpm);
        }

        // The stored total is used only when positive; a zero or missing total falls back to the
        // computed effective flow.
        var totalFlow = pump.TotalRateGpm is > 0m
            ? pump.TotalRateGpm
            : PumpTotalsEngine.ResolveEffectiveFlowGpm(pump);

        CalvorixTemplateExporter.WriteNumber(worksheet, 20, 49, totalFlow);
        CalvorixTemplateExporter.WriteNumber(worksheet, 20, 58, pump.PumpPressurePsi);
    }

    private static void ApplyVolumes(
        ClosedXML.Excel.IXLWorksheet worksheet,
        IReadOnlyList<OutputMetricRow> volumes)
    {
        // Each volume is looked up by exact, case-sensitive label. The first matching row wins,
        // and a value that is missing or not positive leaves its cell untouched.
        var writes = new (int Row, string Label)[]
        {
            (22, Resources.JsonPropertyNames.DrillStringCapacity()),
            (23, Resources.JsonPropertyNames.AnnulusCapacityBblLf()),
            (24, Resources.JsonPropertyNames.AnnulusCapacityCuFtLf()),
            (25, Resources.JsonPropertyNames.SuctionToSurfaceMin()),
            (26, Resources.JsonPropertyNames.DrillPipeDisplacement()),
            (27, Resources.JsonPropertyNames.AnnularVolume()),
        };

        foreach (var (row, label) in writes)
        {
            var value = volumes.FirstOrDefault(r => r.Label == label)?.Value;
            if (value is > 0m)
                CalvorixTemplateExporter.WriteNumber(worksheet, row, 14, value);
        }
    }

    private static void ApplyCirculation(
        ClosedXML.Excel.IXLWorksheet worksheet,
        IReadOnlyList<OutputCirculationRow> circulation)
    {
        // Rows with blank paths are dropped. Paths must be unique ignoring case, since
        // ToDictionary throws on a duplicate key.
        var byPath = circulation
            .Where(r => !string.IsNullOrWhiteSpace(r.Path))
            .ToDictionary(r => r.Path!, StringComparer.OrdinalIgnoreCase);

        WriteCirculationPath(worksheet, 23, byPath, Resources.JsonPropertyNames.SurfaceLineToKelly());
        WriteCirculationPath(worksheet, 24, byPath, Resources.JsonPropertyNames.KellyToBitMin());
        WriteCirculationPath(worksheet, 25, byPath, Resources.JsonPropertyNames.BitToSuctionMin());
        WriteCirculationPath(worksheet, 26, byPath, Resources.JsonPropertyNames.SuctionToSurfaceMin());
        WriteCirculationPath(worksheet, 27, byPath, Resources.JsonPropertyNames.ToTdStk());
    }

    private static void WriteCirculationPath(
        ClosedXML.Excel.IXLWorksheet worksheet,
        int row,
        IReadOnlyDictionary<string, OutputCirculationRow> byPath,
        string path)
    {
        // A path absent from the calculated rows writes nothing on its row.
        if (!byPath.TryGetValue(path, out var circ))
            return;

        // Minutes go to column 21 and strokes to column 25, each only when positive, so one can be
        // written without the other.
        if (circ.Minutes is > 0m)
            CalvorixTemplateExporter.WriteNumber(worksheet, row, 21, circ.Minutes);
        if (circ.Strokes is > 0m)
            CalvorixTemplateExporter.WriteNumber(worksheet, row, 25, circ.Strokes);
    }

    private static void ApplySolidsEquipment(ClosedXML.Excel.IXLWorksheet worksheet, PumpReportData pump)
    {
        var equipment = pump.SolidsEquipment;
        if (equipment == null || equipment.Count == 0)
            return;

        foreach (var map in ScreenCellMap)
        {
            // When the equipment list is shorter than an index, that cell pair is skipped and no
            // error is raised.
            if (map.Column >= equipment.Count)
                continue;
            var row = equipment[map.Column];
            // A blank screen and a non-positive hours value are each skipped independently.
            if (!string.IsNullOrWhiteSpace(row.Screen))
                CalvorixTemplateExporter.WriteText(worksheet, map.Row, 34, row.Screen);
            if (row.Hours is > 0m)
                CalvorixTemplateExporter.WriteNumber(worksheet, map.Row, 41, row.Hours);
        }

        foreach (var map in HydrocycloneCellMap)
        {
            if (map.Column >= equipment.Count)
                continue;
            var row = equipment[map.Column];
            // Underflow goes to column 49 and overflow to column 53, each written only when
            // positive.
            if (row.UnderflowPpg is > 0m)
                CalvorixTemplateExporter.WriteNumber(worksheet, map.Row, 49, row.UnderflowPpg);
            if (row.OverflowPpg is > 0m)
                CalvorixTemplateExporter.WriteNumber(worksheet, map.Row, 53, row.OverflowPpg);
        }
    }
}
