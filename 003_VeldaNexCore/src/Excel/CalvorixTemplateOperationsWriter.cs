/*
 * Fills the operations block of the report sheet from one DailyReport. Write settles the pump
 * data, volume data and measured depth once, substituting empty objects where data is missing,
 * then calls six section writers in a fixed order. Every cell goes through
 * CalvorixTemplateExporter's SetNumberPublic or SetTextPublic at fixed 1-based row and column
 * numbers. Most sections skip zero or blank values, so the template cells there keep whatever they
 * held. Hole, annulus and string volumes can come from WellboreSimulator, while circulation
 * figures always come from ReportOutputEngine.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Writes the survey header, bit and nozzles, pumps, volumes, circulation and
/// solids control onto the CALVORIX report worksheet.
///
/// Bit values at AM=39, nozzle values at AI=35, volumes at N=14,
/// circulation minutes/strokes at U=21/Y=25, solids equipment rows 23–27.
/// </summary>
internal static class CalvorixTemplateOperationsWriter
{
    /// <summary>
    /// Column numbers are 1-based; ColSolidsUnderflow and ColPumpTotalRate share column 49 but use
    /// different rows (23–26 and 20).
    /// </summary>
    private const int ColBitValue = 39;              // AM
    private const int ColNozzleValue = 35;           // AI
    private const int ColVolumeValue = 14;           // N — volume strip
    private const int ColCircMinutes = 21;           // U
    private const int ColCircStrokes = 25;           // Y
    private const int ColSolidsScreen = 34;          // AH
    private const int ColSolidsHours = 41;             // AO
    private const int ColSolidsUnderflow = 49;         // AW
    private const int ColSolidsOverflow = 53;          // BA
    private const int ColPumpTotalRate = 49;         // AW (row 20)
    private const int ColPumpPressure = 58;          // BF (row 20)

    // Pump value columns AW / AZ / BC / BF, values in rows 13–19.
    private static readonly int[] PumpValueCols = { 49, 52, 55, 58 };

    // Solids equipment: slots 0–4 write screen/hours (AH/AO) in rows 23–27,
    // slots 5–8 write underflow/overflow (AW/BA) in rows 23–26.
    private static readonly (int Row, int Slot)[] LeftSolidsSlots =
    {
        (23, 0), (24, 1), (25, 2), (26, 3), (27, 4),
    };

    /// <summary>
    /// Only four right-hand rows exist, so equipment beyond slot 8 is never written.
    /// </summary>
    private static readonly (int Row, int Slot)[] RightSolidsSlots =
    {
        (23, 5), (24, 6), (25, 7), (26, 8),
    };

    public static void Write(IXLWorksheet ws, DailyReport report, Well well)
    {
        // Measured depth is taken from the report itself first, then the general sheet data, then
        // the mud depth, and is null when none of them is set.
        var sheet = report.WellSheet;
        // Empty defaults let the section writers read pump and volume data without null checks.
        var pump = report.Pump ?? new PumpReportData();
        var volume = report.Volume ?? new VolumeReportData();
        var md = report.MeasuredDepthFt
                 ?? sheet?.General.MdFt
                 ?? report.Mud?.DepthFt;

        WriteSurveyHeader(ws, sheet);
        WriteBitAndNozzles(ws, sheet);
        WritePumpGrid(ws, pump);
        WriteVolumeStrip(ws, sheet, volume, md);
        WriteCirculation(ws, well, report, sheet, volume, md);
        WriteSolidsControl(ws, pump);
    }

    private static void WriteVolumeStrip(
        IXLWorksheet ws,
        WellReportData? sheet,
        VolumeReportData vol,
        decimal? md)
    {
        // Substituting an empty sheet lets the geometry check and the simulator run without null
        // handling.
        sheet ??= new WellReportData();
        var summary = vol.Summary;
        // Null pit volumes count as zero, so pits of 120, null and 80 give 200; the summary value
        // is used only when this sum is exactly 0.
        decimal pitBbl = vol.ActivePits.Sum(p => p.VolumeBbl ?? 0);
        if (pitBbl == 0 && summary.PitBbl is > 0m)
            pitBbl = summary.PitBbl.Value;
        decimal strgPitBbl = vol.StoragePits.Sum(p => p.VolumeBbl ?? 0);
        if (strgPitBbl == 0 && vol.Footer.TotalStorageVolBbl is > 0m)
            strgPitBbl = vol.Footer.TotalStorageVolBbl.Value;

        // A hole volume of zero or less is treated as unset.
        decimal? holeBbl = summary.HoleBbl is > 0m ? summary.HoleBbl : null;
        decimal? annulusBbl = null;
        decimal? stringBbl = null;

        // Compute hole / annulus / string volumes when the hole volume isn't already set.
        if (holeBbl is null && WellboreSimulator.HasBoreGeometry(sheet))
        {
            // The simulator runs only when no stored hole volume exists, so annulus and string
            // rows 23–24 stay empty whenever the summary already has a hole volume.
            var sim = WellboreSimulator.CalculateOutputVolumes(sheet, vol, md, null);
            if (sim.HoleBbl > 0m) holeBbl = sim.HoleBbl;
            if (sim.AnnulusBbl > 0m) annulusBbl = sim.AnnulusBbl;
            if (sim.StringBbl > 0m) stringBbl = sim.StringBbl;
        }

        // Rows 22–27 in column N: hole, annulus, string, active pits, storage pits, total.
        if (holeBbl is > 0m) WriteVolumeValue(ws, 22, holeBbl.Value);
        if (annulusBbl is > 0m) WriteVolumeValue(ws, 23, annulusBbl.Value);
        if (stringBbl is > 0m) WriteVolumeValue(ws, 24, stringBbl.Value);
        if (pitBbl > 0m) WriteVolumeValue(ws, 25, pitBbl);
        if (strgPitBbl > 0m) WriteVolumeValue(ws, 26, strgPitBbl);

        // Row 27 takes the summary end volume and falls back to the footer total on location.
        if (summary.EndVolBbl is > 0m)
            WriteVolumeValue(ws, 27, summary.EndVolBbl.Value);
        else if (vol.Footer.TotalOnLocationBbl is > 0m)
            WriteVolumeValue(ws, 27, vol.Footer.TotalOnLocationBbl.Value);
    }

    private static void WriteVolumeValue(IXLWorksheet ws, int row, decimal value)
    {
        if (value == 0m)
            return;

        CalvorixTemplateExporter.SetNumberPublic(ws, row, ColVolumeValue, value);
    }

    private static void WriteCirculation(
        IXLWorksheet ws,
        Well well,
        DailyReport report,
        WellReportData? sheet,
        VolumeReportData vol,
        decimal? md)
    {
        // Without a positive effective flow rate, no circulation cells are written.
        var flowGpm = PumpTotalsEngine.ResolveEffectiveFlowGpm(report.Pump);
        if (flowGpm is null || flowGpm <= 0m)
            return;

        var output = ReportOutputEngine.Calculate(well, report, null);
        if (output.Circulation.Count == 0)
            return;

        // Rows with blank paths are dropped; two paths that differ only in case would make
        // ToDictionary throw.
        var rowsByPath = output.Circulation
            .Where(r => !string.IsNullOrWhiteSpace(r.Path))
            .ToDictionary(r => r.Path, r => r, StringComparer.OrdinalIgnoreCase);

        // Path labels must match the engine's labels exactly, apart from case, or the row is
        // skipped.
        WriteCircRow(ws, 23, rowsByPath, "Surf. - bit");
        WriteCircRow(ws, 24, rowsByPath, "Btm up");
        WriteCircRow(ws, 25, rowsByPath, "Surf. - surf.");
        WriteCircRow(ws, 26, rowsByPath, "Pits");
        WriteCircRow(ws, 27, rowsByPath, "Total circ.");
    }

    private static void WriteCircRow(
        IXLWorksheet ws,
        int row,
        Dictionary<string, OutputCirculationRow> rows,
        string path)
    {
        if (!rows.TryGetValue(path, out var item))
            return;

        // Minutes and strokes are checked separately, so a row can show one without the other.
        if (item.Minutes is > 0m)
            CalvorixTemplateExporter.SetNumberPublic(ws, row, ColCircMinutes, item.Minutes);

        if (item.Strokes is > 0m)
            CalvorixTemplateExporter.SetNumberPublic(ws, row, ColCircStrokes, item.Strokes);
    }

    private static void WriteSurveyHeader(IXLWorksheet ws, WellReportData? sheet)
    {
        var g = sheet?.General;
        // Inclination and azimuth go to column AW in rows 3 and 4.
        CalvorixTemplateExporter.SetNumberPublic(ws, 3, 49, g?.IncDeg);
        CalvorixTemplateExporter.SetNumberPublic(ws, 4, 49, g?.AziDeg);
    }

    private static void WriteBitAndNozzles(IXLWorksheet ws, WellReportData? sheet)
    {
        if (sheet is null)
            return;

        var bit = sheet.Bit;
        // Bit manufacturer, type, number, size, depth out and total flow area fill rows 12–17 of
        // column AM.
        CalvorixTemplateExporter.SetTextPublic(ws, 12, ColBitValue, CalvorixExportResolver.BitManufacturer(bit));
        CalvorixTemplateExporter.SetTextPublic(ws, 13, ColBitValue, CalvorixExportResolver.BitType(bit));
        CalvorixTemplateExporter.SetTextPublic(ws, 14, ColBitValue, bit.BitNumber);
        CalvorixTemplateExporter.SetNumberPublic(ws, 15, ColBitValue, bit.SizeIn);
        CalvorixTemplateExporter.SetNumberPublic(ws, 16, ColBitValue, bit.DepthOutFt);
        CalvorixTemplateExporter.SetNumberPublic(ws, 17, ColBitValue, sheet.TfaIn2);

        // Only positive sizes are kept, formatted with up to two decimals and invariant culture,
        // so 12, 12, null and 13.5 become "12/12/13.5".
        var nozzles = sheet.Nozzles32nd
            .Where(n => n is > 0m)
            .Select(n => n!.Value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture))
            .ToList();

        if (nozzles.Count > 0)
            CalvorixTemplateExporter.SetTextPublic(ws, 19, ColNozzleValue, string.Join('/', nozzles));
    }

    private static void WritePumpGrid(IXLWorksheet ws, PumpReportData pump)
    {
        // At most four pumps are written, and the list index picks the column; slots with no data
        // are skipped, but their columns stay reserved.
        for (var i = 0; i < PumpValueCols.Length && i < pump.Pumps.Count; i++)
        {
            var p = pump.Pumps[i];
            if (!CalvorixExportResolver.PumpSlotHasData(p))
                continue;

            var col = PumpValueCols[i];
            CalvorixTemplateExporter.SetNumberPublic(ws, 13, col, p.LinerIdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, 14, col, p.RodOdIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, 15, col, p.StrokeLengthIn);
            CalvorixTemplateExporter.SetNumberPublic(ws, 16, col, p.EfficiencyPercent);
            CalvorixTemplateExporter.SetNumberPublic(ws, 17, col, p.StrokePerMin);
            CalvorixTemplateExporter.SetNumberPublic(ws, 18, col, p.DisplacementBblPerStroke);
            CalvorixTemplateExporter.SetNumberPublic(ws, 19, col, p.RateGpm);
        }

        // A stored positive total rate wins over the engine's effective flow.
        var totalGpm = pump.TotalRateGpm is > 0m
            ? pump.TotalRateGpm
            : PumpTotalsEngine.ResolveEffectiveFlowGpm(pump);

        CalvorixTemplateExporter.SetNumberPublic(ws, 20, ColPumpTotalRate, totalGpm);
        CalvorixTemplateExporter.SetNumberPublic(ws, 20, ColPumpPressure, pump.PumpPressurePsi);
    }

    private static void WriteSolidsControl(IXLWorksheet ws, PumpReportData pump)
    {
        // A null or empty equipment list leaves every solids cell alone.
        if (pump.SolidsEquipment is not { Count: > 0 }) return;

        foreach (var (row, slot) in LeftSolidsSlots)
        {
            // Slots are in ascending order, so the first slot past the end of the list ends the
            // loop.
            if (slot >= pump.SolidsEquipment.Count) break;

            var s = pump.SolidsEquipment[slot];

            if (!string.IsNullOrWhiteSpace(s.Screen))
                CalvorixTemplateExporter.SetTextPublic(ws, row, ColSolidsScreen, s.Screen);

            if (s.Hours is > 0m)
                CalvorixTemplateExporter.SetNumberPublic(ws, row, ColSolidsHours, s.Hours);
        }

        foreach (var (row, slot) in RightSolidsSlots)
        {
            // The right-hand loop stops the same way once a slot runs past the end of the list.
            if (slot >= pump.SolidsEquipment.Count) break;

            var s = pump.SolidsEquipment[slot];

            if (s.UnderflowPpg is > 0m)
                CalvorixTemplateExporter.SetNumberPublic(ws, row, ColSolidsUnderflow, s.UnderflowPpg);

            if (s.OverflowPpg is > 0m)
                CalvorixTemplateExporter.SetNumberPublic(ws, row, ColSolidsOverflow, s.OverflowPpg);
        }
    }
}
