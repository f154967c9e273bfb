/*
 * Fills the well report worksheet by writing report values into fixed template cells through
 * CalvorixTemplateExporter.SetValue. AddWellReportSheet resolves pump and volume data,
 * substituting empty objects when they are missing, and picks one measured depth for the export.
 * It then writes well direction, bit and nozzle data, per-pump hydraulics, and hole and pit
 * volumes. Circulation times come from ReportOutputEngine.Calculate and are written only when an
 * effective flow rate exists. The solids equipment block follows. Positive-value checks appear
 * throughout, so zero or missing inputs generally leave template cells untouched.
 */
using System.Globalization;
using VeldaNex.Core.Entities;
using ClosedXML.Excel;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

internal static class WellReportSheetMapper
{
    private const int BitColValue = 39;
    private const int BitColJets = 35;
    private const int BitColValueBit = 14;
    private const int CirculationColMinutes = 21;
    private const int VolumePitRowBase = 25;
    private const int PumpColScreen = 34;
    private const int SolidsColHours = 41;
    private const int PumpColSpmGpm = 49;
    private const int SolidsColOverflow = 53;
    private const int SolidsColUnderflow = 49;
    private const int PumpColPumpPressurePsi = 58;

    /// <summary>
    /// These values are used as column numbers, one per pump, so only the first four pumps are
    /// exported.
    /// </summary>
    private static readonly int[] PumpDataRows = { 49, 52, 55, 58 };

    /// <summary>
    /// Solids equipment entries 0 to 4 supply screen and hours for rows 23 to 27.
    /// </summary>
    private static readonly (int CalvorixRow, int Index)[] PumpComboSolidsScreenRows =
    {
        (23, 0), (24, 1), (25, 2), (26, 3), (27, 4)
    };

    /// <summary>
    /// Solids equipment entries 5 to 8 supply underflow and overflow weights for rows 23 to 26.
    /// </summary>
    private static readonly (int CalvorixRow, int Index)[] PumpComboSolidsMudWeightRows =
    {
        (23, 5), (24, 6), (25, 7), (26, 8)
    };

    public static void AddWellReportSheet(
        IXLWorksheet ws,
        DailyReport report,
        Well well)
    {
        var sheet = report.WellSheet;
        var pump = report.Pump ?? new PumpReportData();
        var volume = report.Volume ?? new VolumeReportData();
        // Measured depth comes first from the report, then from the well sheet's general data,
        // then from the mud depth. It is null only when all three are missing.
        var exportMd = report.MeasuredDepthFt
                       ?? sheet?.General.MdFt
                       ?? report.Mud?.DepthFt;
        AddWellGeneral(ws, sheet);
        AddWindowSettings(ws, sheet);
        AddPumpSection(ws, pump);
        AddPitVolumes(ws, sheet, volume, exportMd);
        AddOutputsSection(ws, well, report, sheet, volume, exportMd);
        AddTimeDistribution(ws, pump);
    }

    private static void AddWellGeneral(IXLWorksheet ws, WellReportData? sheet)
    {
        var general = sheet?.General;
        CalvorixTemplateExporter.SetValue(ws, 3, 49, general?.IncDeg);
        CalvorixTemplateExporter.SetValue(ws, 4, 49, general?.AziDeg);
    }

    private static void AddWindowSettings(IXLWorksheet ws, WellReportData? sheet)
    {
        // Without a well sheet no bit or nozzle cells are written.
        if (sheet == null)
            return;

        var b = sheet.Bit;
        CalvorixTemplateExporter.SetValue(ws, 12, BitColValue, BitNozzleSummaryBuilder.NozzleList(b));
        CalvorixTemplateExporter.SetValue(ws, 13, BitColValue, BitNozzleSummaryBuilder.NozzleSummary(b));
        CalvorixTemplateExporter.SetValue(ws, 14, BitColValue, b.BitNumber);
        CalvorixTemplateExporter.SetValue(ws, 15, BitColValue, b.SizeIn);
        CalvorixTemplateExporter.SetValue(ws, 16, BitColValue, b.DepthOutFt);
        CalvorixTemplateExporter.SetValue(ws, 17, BitColValue, sheet.TfaIn2);
        // A null nozzle fails the > 0 test, so only positive sizes are kept. Each is formatted as
        // a whole number, so sizes 12, 12 and 14 write "12/12/14"; if none qualify, row 19 is left
        // alone.
        var jetLines = sheet.Nozzles32nd.Where(n => n > 0).Select(n => n!.Value.ToString("0", CultureInfo.InvariantCulture)).ToList();
        if (jetLines.Count > 0)
            CalvorixTemplateExporter.SetValue(ws, 19, BitColJets, string.Join('/', jetLines));
    }

    private static void AddPumpSection(IXLWorksheet ws, PumpReportData pump)
    {
        // The loop stops at whichever runs out first, the four columns or the pump list. A pump
        // that fails IsPumpHydraulicsFilled keeps its column empty, and later pumps keep their own
        // columns instead of shifting left.
        for (var i = 0; i < PumpDataRows.Length && i < pump.Pumps.Count; i++)
        {
            var p = pump.Pumps[i];
            if (!BitNozzleSummaryBuilder.IsPumpHydraulicsFilled(p))
                continue;
            var col = PumpDataRows[i];
            CalvorixTemplateExporter.SetValue(ws, 13, col, p.LinerIdIn);
            CalvorixTemplateExporter.SetValue(ws, 14, col, p.RodOdIn);
            CalvorixTemplateExporter.SetValue(ws, 15, col, p.StrokeLengthIn);
            CalvorixTemplateExporter.SetValue(ws, 16, col, p.EfficiencyPercent);
            CalvorixTemplateExporter.SetValue(ws, 17, col, p.StrokePerMin);
            CalvorixTemplateExporter.SetValue(ws, 18, col, p.DisplacementBblPerStroke);
            CalvorixTemplateExporter.SetValue(ws, 19, col, p.RateGpm);
        }

        // A positive stored total rate is used as is; otherwise the rate is resolved from the pump
        // data.
        var totalGpm = pump.TotalRateGpm is > 0
            ? pump.TotalRateGpm
            : PumpTotalsEngine.ResolveEffectiveFlowGpm(pump);
        CalvorixTemplateExporter.SetValue(ws, 20, PumpColSpmGpm, totalGpm);
        CalvorixTemplateExporter.SetValue(ws, 20, PumpColPumpPressurePsi, pump.PumpPressurePsi);
    }

    private static void AddPitVolumes(IXLWorksheet ws, WellReportData? sheetIn, VolumeReportData volume, decimal? md)
    {
        var sheet = sheetIn ?? new WellReportData();
        var vol = volume.Summary;
        // Null pit volumes count as zero; for example, active pits of 100, null and 50 give 150.
        // When the pits sum to zero, a positive summary pit volume is used instead, and storage
        // volume falls back to the footer total in the same way.
        var pitSum = volume.ActivePits.Sum(p => p.VolumeBbl ?? 0);
        if (pitSum == 0 && vol.PitBbl is > 0)
            pitSum = vol.PitBbl.Value;

        var storageSum = volume.StoragePits.Sum(p => p.VolumeBbl ?? 0);
        if (storageSum == 0 && volume.Footer.TotalStorageVolBbl is > 0)
            storageSum = volume.Footer.TotalStorageVolBbl.Value;

        // A positive summary hole volume is preferred. Only when it is absent and bore geometry
        // exists does the simulator run, so annulus and string volumes are written only when no
        // summary hole volume is present.
        var holeBbl = vol.HoleBbl is > 0 ? vol.HoleBbl : null;
        decimal? boreAnnulusBbl = null;
        decimal? boreStringBbl = null;
        if (holeBbl == null && WellboreSimulator.HasBoreGeometry(sheet))
        {
            // The simulator receives a non-null sheet because a missing sheet was replaced by an
            // empty WellReportData above.
            var outs = WellboreSimulator.CalculateOutputVolumes(sheet, volume, md);
            if (outs.HoleBbl > 0)
                holeBbl = outs.HoleBbl;
            if (outs.AnnulusBbl > 0)
                boreAnnulusBbl = outs.AnnulusBbl;
            if (outs.StringBbl > 0)
                boreStringBbl = outs.StringBbl;
        }

        if (holeBbl is > 0)
            WriteVol(ws, 22, holeBbl.Value);

        if (boreAnnulusBbl is > 0)
            WriteVol(ws, 23, boreAnnulusBbl.Value);

        if (boreStringBbl is > 0)
            WriteVol(ws, 24, boreStringBbl.Value);

        if (pitSum > 0)
            WriteVol(ws, VolumePitRowBase, pitSum);

        if (storageSum > 0)
            WriteVol(ws, 26, storageSum);

        // The end volume in row 27 falls back to the footer's total on location when the summary
        // end volume is not positive.
        if (vol.EndVolBbl is > 0)
            WriteVol(ws, 27, vol.EndVolBbl.Value);
        else if (volume.Footer.TotalOnLocationBbl is > 0)
            WriteVol(ws, 27, volume.Footer.TotalOnLocationBbl.Value);
    }

    /// <summary>
    /// Rows 22 to 27 all share one value column; zero volumes are skipped.
    /// </summary>
    private static void WriteVol(IXLWorksheet ws, int row, decimal volume)
    {
        if (volume == 0)
            return;
        CalvorixTemplateExporter.SetValue(ws, row, BitColValueBit, volume);
    }

    private static void AddOutputsSection(
        IXLWorksheet ws,
        Well well,
        DailyReport report,
        WellReportData? sheetIn,
        VolumeReportData volume,
        decimal? md)
    {
        var flow = PumpTotalsEngine.ResolveEffectiveFlowGpm(report.Pump);
        // Circulation times need a positive flow rate, so a missing or zero rate leaves rows 23 to
        // 27 of the minutes and strokes columns empty.
        if (flow is not > 0)
            return;

        var snapshot = ReportOutputEngine.Calculate(well, report);
        if (snapshot.Circulation.Count == 0)
            return;

        // Paths are keyed case-insensitively; two rows whose paths differ only by case would make
        // ToDictionary throw.
        var pathLookup = snapshot.Circulation
            .Where(r => !string.IsNullOrWhiteSpace(r.Path))
            .ToDictionary(r => r.Path!, StringComparer.OrdinalIgnoreCase);

        WriteCirculationTimeRow(ws, 23, pathLookup, ReportOutputEngine.CirculationHoleInDrillPipe);
        WriteCirculationTimeRow(ws, 24, pathLookup, ReportOutputEngine.CirculationDpByDrillCollar);
        WriteCirculationTimeRow(ws, 25, pathLookup, ReportOutputEngine.CirculationDcByHwdp);
        WriteCirculationTimeRow(ws, 26, pathLookup, ReportOutputEngine.CirculationHwdpByAnnulus);
        WriteCirculationTimeRow(ws, 27, pathLookup, ReportOutputEngine.CirculationHoleTotal);
    }

    private static void WriteCirculationTimeRow(
        IXLWorksheet ws,
        int calvorixRow,
        Dictionary<string, OutputCirculationRow> byPath,
        string path)
    {
        // A path with no calculated row is skipped. Minutes and strokes are written independently,
        // and each only when positive.
        if (!byPath.TryGetValue(path, out var row))
            return;
        if (row.Minutes is > 0)
            CalvorixTemplateExporter.SetValue(ws, calvorixRow, CirculationColMinutes, row.Minutes);
        if (row.Strokes is > 0)
            CalvorixTemplateExporter.SetValue(ws, calvorixRow, 25, row.Strokes);
    }

    private static void AddTimeDistribution(IXLWorksheet ws, PumpReportData pump)
    {
        var rows = pump.SolidsEquipment;
        if (rows == null || rows.Count == 0)
            return;

        foreach (var (calvorixRow, index) in PumpComboSolidsScreenRows)
        {
            // Entries beyond the list length are skipped; with seven entries, all five screen rows
            // are filled but only rows 23 and 24 get weights.
            if (index >= rows.Count)
                continue;
            var eq = rows[index];
            if (!string.IsNullOrWhiteSpace(eq.Screen))
                CalvorixTemplateExporter.SetValue(ws, calvorixRow, PumpColScreen, eq.Screen);
            if (eq.Hours is > 0)
                CalvorixTemplateExporter.SetValue(ws, calvorixRow, SolidsColHours, eq.Hours);
        }

        foreach (var (calvorixRow, index) in PumpComboSolidsMudWeightRows)
        {
            if (index >= rows.Count)
                continue;
            var eq = rows[index];
            if (eq.UnderflowPpg is > 0)
                CalvorixTemplateExporter.SetValue(ws, calvorixRow, SolidsColUnderflow, eq.UnderflowPpg);
            if (eq.OverflowPpg is > 0)
                CalvorixTemplateExporter.SetValue(ws, calvorixRow, SolidsColOverflow, eq.OverflowPpg);
        }
    }
}
