/*
 * Fills the output sections of a report worksheet: formation and mud system text, the mud
 * specification strip, annular and bit hydraulics, solids analysis and time distribution. Write
 * prepares the report's mud data first, writes the strip and specifications from it, then takes
 * one snapshot from ReportOutputEngine.Calculate and hands its lists to the hydraulics and solids
 * writers. Every cell write goes through CalvorixTemplateExporter.SetTextPublic or SetNumberPublic
 * at fixed template rows and columns. Hydraulics numbers are rounded first, and a null hydraulics
 * value leaves its template cell as it is.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using ClosedXML.Excel;

namespace VeldaNex.Core.Excel;

internal static class CalvorixTemplateOutputSections
{
    /// <summary>
    /// Mud specification cells sit on rows 72 and 73; column 6 also takes the formation text on row
    /// 71 and the mud system type on row 72.
    /// </summary>
    private const int ColSpecMudMw = 16;
    private const int ColSpecMudVisc = 26;
    private const int ColSpecMudYp = 6;
    private const int ColSpecMudApi = 16;
    private const int ColSpecMudPh = 26;
    private const int RowSpecTop = 72;
    private const int RowSpecBottom = 73;

    /// <summary>
    /// Section i goes to column 7 + 4 * i, so the six allowed sections land in columns 7, 11, 15,
    /// 19, 23 and 27, one quantity per row from 94 to 105.
    /// </summary>
    private const int HydraulicsColStart = 7;
    private const int HydraulicsColStride = 4;
    private const int HydraulicsMaxSections = 6;
    private const int RowHydraulicsSection = 94;
    private const int RowHydraulicsLength = 95;
    private const int RowHydraulicsAnnVel = 96;
    private const int RowHydraulicsCritVel = 97;
    private const int RowHydraulicsCritRate = 98;
    private const int RowHydraulicsEffVisc = 99;
    private const int RowHydraulicsFlow = 100;
    private const int RowHydraulicsEcd = 101;
    private const int RowHydraulicsPressureDrop = 102;
    private const int RowHydraulicsSlipVel = 103;
    private const int RowHydraulicsCtr = 104;
    private const int RowHydraulicsCci = 105;

    private const int ColBitHydraulics = 38;
    private const int RowBitHydraulicsStart = 96;

    /// <summary>
    /// Solids and time distribution columns stop at row 105, the Cci row, which their loops reuse
    /// as a bottom limit.
    /// </summary>
    private const int ColSolidsSample1 = 48;
    private const int RowSolidsStart = 96;

    private const int ColTimeDistributionHours = 58;
    private const int RowTimeDistributionStart = 95;

    public static void Write(
        IXLWorksheet ws,
        Well well,
        DailyReport report)
    {
        // A report without mud data gets an empty MudProperties, and both preparation calls run
        // before any writer reads Specifications or CalculationSample.
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);

        WriteFormationStrip(ws, report.WellSheet, mud);
        WriteMudSpecifications(ws, mud);

        var snapshot = ReportOutputEngine.Calculate(well, report, null);

        WriteAnnularHydraulics(ws, snapshot.AnnularHydraulics);
        WriteBitHydraulics(ws, snapshot.BitHydraulics);
        WriteSolidsAnalysis(ws, snapshot.SolidsAnalysis);
        WriteTimeDistribution(ws, report.Pump?.TimeDistribution);
    }

    private static void WriteFormationStrip(
        IXLWorksheet ws,
        WellReportData? sheet,
        MudProperties mud)
    {
        WellGeneralData? general = sheet?.General;
        // Formation goes on row 71, one row above the specification strip.
        SetSpecText(ws, 71, ColSpecMudYp, general?.Formation);
        SetSpecText(ws, RowSpecTop, ColSpecMudYp, mud.MudSystemType);
    }

    private static void WriteMudSpecifications(IXLWorksheet ws, MudProperties mud)
    {
        MudSpecificationData sp = mud.Specifications;
        MudSampleData sample = mud.CalculationSample;
        // Each field falls back to the calculation sample only when its specification value is
        // null, so one strip can mix values from both sources.
        decimal? mw = sp.MudMwPpg ?? sample.MudWeightPpg;
        decimal? visc = sp.MudFunnelViscSec ?? sample.FunnelViscositySecQt;
        decimal? yp = sp.MudYieldPoint ?? sample.YieldPointLbPer100ft2;
        decimal? api = sp.MudApiFiltrateMl ?? sample.ApiFiltrateMl;
        decimal? ph = sp.MudPh ?? sample.Ph;

        SetSpecText(ws, RowSpecTop, ColSpecMudMw, FormatMw(mw));
        SetSpecNumber(ws, RowSpecTop, ColSpecMudVisc, visc);
        SetSpecNumber(ws, RowSpecBottom, ColSpecMudYp, yp);
        SetSpecNumber(ws, RowSpecBottom, ColSpecMudApi, api);
        SetSpecNumber(ws, RowSpecBottom, ColSpecMudPh, ph);
    }

    /// <summary>
    /// For example, 9.76 becomes "9.8 ppg" and 12 becomes "12 ppg"; null gives null.
    /// </summary>
    private static string? FormatMw(decimal? ppg)
        => ppg.HasValue ? $"{ppg.Value:0.#} ppg" : null;

    private static void WriteAnnularHydraulics(
        IXLWorksheet ws,
        IReadOnlyList<OutputHydraulicsRow> rows)
    {
        // A row is kept if it has a positive pipe OD, a positive length or a non-blank section
        // name; only the first six kept rows are written.
        List<OutputHydraulicsRow> sections = rows
            .Where(r => (r.PipeOdIn ?? 0) > 0
                || (r.LengthFt ?? 0) > 0
                || !string.IsNullOrWhiteSpace(r.Section))
            .Take(HydraulicsMaxSections)
            .ToList();

        for (int i = 0; i < sections.Count; i++)
        {
            // For example, the third kept section (i = 2) goes to column 7 + 2 * 4 = 15.
            int col = HydraulicsColStart + i * HydraulicsColStride;
            OutputHydraulicsRow r = sections[i];
            // The row named for the section receives the pipe OD, rounded to three decimals.
            SetHydraulic(ws, RowHydraulicsSection, col, r.PipeOdIn, 3);
            SetHydraulic(ws, RowHydraulicsLength, col, r.LengthFt, 0);
            SetHydraulic(ws, RowHydraulicsAnnVel, col, r.AnnularVelocityFtMin, 1);
            SetHydraulic(ws, RowHydraulicsCritVel, col, r.CriticalVelocityFtMin, 1);
            SetHydraulic(ws, RowHydraulicsCritRate, col, r.CriticalRateGpm, 0);
            SetHydraulic(ws, RowHydraulicsEffVisc, col, r.EffectiveViscosityCp, 1);
            SetHydraulicText(ws, RowHydraulicsFlow, col, r.FlowType);
            SetHydraulic(ws, RowHydraulicsEcd, col, r.EcdPpg, 2);
            SetHydraulic(ws, RowHydraulicsPressureDrop, col, r.PressureDropPsi, 0);
            SetHydraulic(ws, RowHydraulicsSlipVel, col, r.SlipVelocityFtMin, 1);
            SetHydraulic(ws, RowHydraulicsCtr, col, r.PercentTotalPressureLoss, 1);
            SetHydraulic(ws, RowHydraulicsCci, col, r.Cci, 2);
        }
    }

    private static void WriteBitHydraulics(
        IXLWorksheet ws,
        IReadOnlyList<OutputMetricRow> metrics)
    {
        foreach (OutputMetricRow m in metrics.Where(m => !string.IsNullOrWhiteSpace(m.Label)))
        {
            // Labels must match exactly, including case and symbols; "BH ECD (ppg)" goes to row
            // 105, so row 104 is never written, and any other label is skipped.
            int? row = m.Label switch
            {
                "No. of nozzles" => RowBitHydraulicsStart,
                "TFA (in²)" => RowBitHydraulicsStart + 1,
                "Nozzle vel. (ft/s)" => RowBitHydraulicsStart + 2,
                "Impact force (lbf)" => RowBitHydraulicsStart + 3,
                "P. drop (psi)" => RowBitHydraulicsStart + 4,
                "HHP bit (HP)" => RowBitHydraulicsStart + 5,
                "HSI" => RowBitHydraulicsStart + 6,
                "Sys HHP (HP)" => RowBitHydraulicsStart + 7,
                "BH ECD (ppg)" => RowBitHydraulicsStart + 9,
                _ => null
            };
            if (row is null) continue;
            // A non-blank Text is written in place of the numeric Value.
            if (!string.IsNullOrWhiteSpace(m.Text))
            {
                CalvorixTemplateExporter.SetTextPublic(
                    ws, row.Value, ColBitHydraulics, m.Text);
            }
            else
            {
                CalvorixTemplateExporter.SetNumberPublic(
                    ws, row.Value, ColBitHydraulics, m.Value);
            }
        }
    }

    private static void WriteSolidsAnalysis(
        IXLWorksheet ws,
        IReadOnlyList<OutputSolidsRow> rows)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            int row = RowSolidsStart + i;
            // Rows 96 to 105 allow at most ten samples; any later rows are dropped.
            if (row > RowHydraulicsCci) break;
            CalvorixTemplateExporter.SetNumberPublic(
                ws, row, ColSolidsSample1, rows[i].Sample1);
        }
    }

    private static void WriteTimeDistribution(
        IXLWorksheet ws,
        IReadOnlyList<TimeDistributionRow>? rows)
    {
        // A null or empty list leaves every time distribution cell unchanged.
        if (rows == null || rows.Count == 0) return;

        var defaults = TimeDistributionRow.DefaultRows();
        // Row order comes from DefaultRows, not from the input; each default operation takes the
        // first input row that matches it, ignoring case, and a default with no match is written
        // with a null Hours.
        for (int i = 0; i < defaults.Count; i++)
        {
            int row = RowTimeDistributionStart + i;
            if (row > RowHydraulicsCci) break;
            string operation = defaults[i].Operation;
            var match = rows.FirstOrDefault(r =>
                string.Equals(r.Operation, operation, StringComparison.OrdinalIgnoreCase));
            CalvorixTemplateExporter.SetNumberPublic(
                ws, row, ColTimeDistributionHours, match?.Hours);
        }
    }

    private static void SetSpecText(IXLWorksheet ws, int row, int col, string? value)
        => CalvorixTemplateExporter.SetTextPublic(ws, row, col, value);

    private static void SetSpecNumber(IXLWorksheet ws, int row, int col, decimal? value)
        => CalvorixTemplateExporter.SetNumberPublic(ws, row, col, value);

    private static void SetHydraulic(
        IXLWorksheet ws,
        int row,
        int col,
        decimal? value,
        int decimals)
    {
        // A null value returns without a write, so the template cell keeps its content.
        if (!value.HasValue) return;
        // Midpoints round away from zero: 0.125 at two decimals gives 0.13, where banker's
        // rounding would give 0.12.
        decimal rounded = Math.Round(value.Value, decimals, MidpointRounding.AwayFromZero);
        CalvorixTemplateExporter.SetNumberPublic(ws, row, col, rounded);
    }

    private static void SetHydraulicText(IXLWorksheet ws, int row, int col, string? value)
        => CalvorixTemplateExporter.SetTextPublic(ws, row, col, value);
}
