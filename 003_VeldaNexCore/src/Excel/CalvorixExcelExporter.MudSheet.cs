/*
 * Fills the mud worksheet of an exported workbook by writing values into fixed cells of a template
 * through CalvorixTemplateExporter.SetValue. AddMudSheet is the single entry point. It first
 * normalises the report's mud data, then writes well context and mud specifications from that
 * data. Next it runs ReportOutputEngine.Calculate once and spreads the annular hydraulics, bit
 * hydraulics metrics and solids results over the sheet, and it writes pump time distribution last.
 * Positions are template coordinates held in the constants below, and several blocks share rows 94
 * to 105 but use separate columns.
 */
using VeldaNex.Core.Entities;
using ClosedXML.Excel;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

internal static class MudSheetMapper
{
    /// <summary>
    /// Solids results occupy rows 96 to 105 inclusive, so at most ten solids rows reach the sheet.
    /// </summary>
    private const int SolidsRowStart = 96;
    private const int SolidsRowEnd = 105;
    private const int ColLabel = 38;
    private const int ColMudWeightPpg = 48;
    /// <summary>
    /// Time distribution uses rows 95 to 105 inclusive, so at most eleven template operations are
    /// written.
    /// </summary>
    private const int TimeDistRowStart = 95;
    private const int TimeDistRowEnd = 105;
    private const int TimeDistOperatingPlanned = 58;
    private const int MudSystemTypeRow = 72;
    private const int MudSystemTypeCol = 6;
    private const int SpecWeightRow = 72;
    private const int SpecWeightCol = 16;
    private const int SpecFunnelRow = 72;
    private const int SpecFunnelCol = 26;
    private const int SpecYpRow = 73;
    private const int SpecYpCol = 6;
    private const int SpecApiRow = 73;
    private const int SpecApiCol = 16;
    private const int SpecPhRow = 73;
    private const int SpecPhCol = 26;
    /// <summary>
    /// Each hydraulics section gets its own column, starting at column 7 and stepping by 4, for at
    /// most six sections.
    /// </summary>
    private const int OutputHydraulicsColStart = 7;
    private const int OutputHydraulicsColStep = 4;
    private const int OutputHydraulicsMaxRows = 6;

    public static void AddMudSheet(IXLWorksheet ws, Well well, DailyReport report)
    {
        // A report without mud data still exports, using an empty MudProperties so every later
        // read has an object to work on.
        var mud = report.Mud ?? new MudProperties();
        // Both normalisation calls run before any section reads mud, so specifications and the
        // calculation sample are read only after they have been prepared.
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);
        AddWellContext(ws, report.WellSheet, mud);
        AddMudSpecifications(ws, mud);
        var snapshot = ReportOutputEngine.Calculate(well, report);
        AddOutputsAnnularHydraulics(ws, snapshot.AnnularHydraulics);
        AddOutputMetrics(ws, snapshot.BitHydraulics);
        AddOutputsSolids(ws, snapshot.SolidsAnalysis);
        AddTimeDistributionFromPump(ws, report.Pump?.TimeDistribution);
    }

    private static void AddWellContext(IXLWorksheet ws, WellReportData? sheet, MudProperties mud)
    {
        var general = sheet?.General;
        CalvorixTemplateExporter.SetValue(ws, 71, 6, general?.Formation);
        CalvorixTemplateExporter.SetValue(ws, MudSystemTypeRow, MudSystemTypeCol, mud.MudSystemType);
    }

    private static void AddMudSpecifications(IXLWorksheet ws, MudProperties mud)
    {
        var spec = mud.Specifications;
        var calc = mud.CalculationSample;
        // Each specification value takes precedence and falls back field by field to the
        // calculation sample; for example, a null spec pH with a sample pH of 9.5 writes 9.5.
        var mw = spec.MudMwPpg ?? calc.MudWeightPpg;
        var funnel = spec.MudFunnelViscSec ?? calc.FunnelViscositySecQt;
        var yp = spec.MudYieldPoint ?? calc.YieldPointLbPer100ft2;
        var api = spec.MudApiFiltrateMl ?? calc.ApiFiltrateMl;
        var ph = spec.MudPh ?? calc.Ph;
        CalvorixTemplateExporter.SetValue(ws, SpecWeightRow, SpecWeightCol, FormatWeightPpg(mw));
        CalvorixTemplateExporter.SetValue(ws, SpecFunnelRow, SpecFunnelCol, funnel);
        CalvorixTemplateExporter.SetValue(ws, SpecYpRow, SpecYpCol, yp);
        CalvorixTemplateExporter.SetValue(ws, SpecApiRow, SpecApiCol, api);
        CalvorixTemplateExporter.SetValue(ws, SpecPhRow, SpecPhCol, ph);
    }

    /// <summary>
    /// Returns null for a missing weight; otherwise it formats two decimals with a unit suffix, so
    /// 10.456 becomes "10.46 PPG".
    /// </summary>
    private static string? FormatWeightPpg(decimal? ppg)
    {
        if (!ppg.HasValue)
            return null;
        return $"{ppg.Value:F2} PPG";
    }

    private static void AddOutputsAnnularHydraulics(
        IXLWorksheet ws,
        IReadOnlyList<OutputHydraulicsRow> rows)
    {
        // Rows with no positive pipe OD, no positive length and a blank section name are dropped
        // before the six-row cap is applied, so empty rows never take a column.
        var ordered = rows
            .Where(o =>
                o.PipeOdIn is > 0 ||
                o.LengthFt is > 0 ||
                !string.IsNullOrWhiteSpace(o.Section))
            .Take(OutputHydraulicsMaxRows)
            .ToList();

        for (var i = 0; i < ordered.Count; i++)
        {
            // The third kept section (i = 2) lands in column 7 + 2 * 4 = 15, and the sixth lands
            // in column 27.
            var col = OutputHydraulicsColStart + i * OutputHydraulicsColStep;
            var o = ordered[i];
            SetHydraulicsCell(ws, 94, col, o.PipeOdIn, 3);
            SetHydraulicsCell(ws, 95, col, o.LengthFt, 0);
            SetHydraulicsCell(ws, 96, col, o.AnnularVelocityFtMin, 1);
            SetHydraulicsCell(ws, 97, col, o.CriticalVelocityFtMin, 1);
            SetHydraulicsCell(ws, 98, col, o.CriticalRateGpm, 0);
            SetHydraulicsCell(ws, 99, col, o.EffectiveViscosityCp, 1);
            // Flow type is the only text value in the block and is written unrounded; every
            // numeric row is rounded to its own precision.
            SetHydraulicsText(ws, 100, col, o.FlowType);
            SetHydraulicsCell(ws, 101, col, o.EcdPpg, 2);
            SetHydraulicsCell(ws, 102, col, o.PressureDropPsi, 0);
            SetHydraulicsCell(ws, 103, col, o.SlipVelocityFtMin, 1);
            SetHydraulicsCell(ws, 104, col, o.PercentTotalPressureLoss, 1);
            SetHydraulicsCell(ws, 105, col, o.Cci, 2);
        }
    }

    private static void AddOutputMetrics(IXLWorksheet ws, IReadOnlyList<OutputMetricRow> rows)
    {
        foreach (var m in rows.Where(r => !string.IsNullOrWhiteSpace(r.Label)))
        {
            // Only the known metric labels map to rows 96 to 103 in the label column; any other
            // label maps to null and is skipped. If two metrics share a label, the later one
            // overwrites the cell.
            int? calvorixRow = m.Label switch
            {
                ReportOutputEngine.MetricBaseVelAnnularFtMin => SolidsRowStart,
                ReportOutputEngine.MetricBaseVelStringFtMin => 97,
                ReportOutputEngine.MetricHydPowerBit => 98,
                ReportOutputEngine.MetricIntensityBit => 99,
                ReportOutputEngine.MetricEcdBottom => 100,
                ReportOutputEngine.MetricPressBitPsi => 101,
                ReportOutputEngine.MetricPressLossBypass => 102,
                ReportOutputEngine.MetricCci => 103,
                _ => null
            };

            if (calvorixRow is { } r)
            {
                // Text wins over the numeric value whenever it is not blank.
                if (!string.IsNullOrWhiteSpace(m.Text))
                    CalvorixTemplateExporter.SetValue(ws, r, ColLabel, m.Text);
                else
                    CalvorixTemplateExporter.SetValue(ws, r, ColLabel, m.Value);
            }
        }
    }

    private static void AddOutputsSolids(IXLWorksheet ws, IReadOnlyList<OutputSolidsRow> rows)
    {
        for (var i = 0; i < rows.Count; i++)
        {
            var row = SolidsRowStart + i;
            // Extra solids rows past row 105 are ignored; for example, with twelve rows only the
            // first ten are written.
            if (row > SolidsRowEnd)
                break;
            CalvorixTemplateExporter.SetValue(ws, row, ColMudWeightPpg, rows[i].Sample1);
        }
    }

    private static void AddTimeDistributionFromPump(IXLWorksheet ws, IReadOnlyList<TimeDistributionRow>? rows)
    {
        // A null or empty pump list leaves the whole time distribution block untouched.
        if (rows == null || rows.Count == 0)
            return;
        // Output order follows the default template rows, not the order of the pump rows. Each
        // template operation is matched case-insensitively to the first pump row with the same
        // operation, and a missing match passes null hours.
        var template = TimeDistributionRow.DefaultRows();
        for (var i = 0; i < template.Count; i++)
        {
            var row = TimeDistRowStart + i;
            if (row > TimeDistRowEnd)
                break;
            var op = template[i].Operation;
            var pump = rows.FirstOrDefault(r => string.Equals(r.Operation, op, StringComparison.OrdinalIgnoreCase));
            CalvorixTemplateExporter.SetValue(ws, row, TimeDistOperatingPlanned, pump?.Hours);
        }
    }

    private static void SetHydraulicsCell(IXLWorksheet ws, int row, int col, decimal? value, int decimals)
    {
        // Null values are skipped entirely, so the template cell keeps whatever it had.
        if (value is not { } v)
            return;
        // Rounding is away from zero, so 12.345 with two decimals becomes 12.35 and 0.5 with zero
        // decimals becomes 1.
        var rounded = decimal.Round(v, decimals, MidpointRounding.AwayFromZero);
        CalvorixTemplateExporter.SetValue(ws, row, col, rounded);
    }

    private static void SetHydraulicsText(IXLWorksheet ws, int row, int col, string? value)
    {
        CalvorixTemplateExporter.SetValue(ws, row, col, value);
    }
}
