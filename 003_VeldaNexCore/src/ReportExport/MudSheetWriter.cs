/*
 * Fills the mud part of a report worksheet: formation and mud system text, mud property values,
 * annular and bit hydraulics, solids analysis and hours per pump operation. WriteMudReport first
 * normalizes the report's mud data, then computes hydraulics and solids through
 * ReportOutputEngine.Calculate. It hands each result list to a writer that places values at fixed
 * row and column positions of the template. The helpers at the end route every write through
 * CalvorixTemplateExporter; the rounding overload writes nothing at all for a null value.
 */
#nullable enable
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;

namespace ReportExport;

/// <summary>Report template cells for mud properties, hydraulics, solids analysis and time distribution.</summary>
internal static class MudSheetWriter
{
    public static void WriteMudReport(
        ClosedXML.Excel.IXLWorksheet worksheet,
        Well well,
        DailyReport report)
    {
        // A missing Mud becomes an empty local instance so the writers below never dereference
        // null; it is not assigned back to the report.
        var mud = report.Mud ?? new MudProperties();
        // Both normalizing calls run before any reads, because ApplyMudProperties dereferences
        // Specifications and CalculationSample without null checks.
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);

        ApplySheetProperties(worksheet, report.WellSheet, mud);
        ApplyMudProperties(worksheet, mud);

        // The calculation receives the report itself, not the local mud object built above, so
        // when report.Mud is null it does not see that instance.
        var output = ReportOutputEngine.Calculate(well, report, null);
        ApplyAnnularHydraulics(worksheet, output.AnnularHydraulics);
        ApplyBitHydraulics(worksheet, output.BitHydraulics);
        ApplySolidsAnalysis(worksheet, output.SolidsAnalysis);
        // A report without Pump data passes null, and the time distribution writer then returns
        // without writing.
        ApplyTimeDistribution(worksheet, report.Pump?.TimeDistribution);
    }

    /// <summary>Formation / mud system type.</summary>
    private static void ApplySheetProperties(ClosedXML.Excel.IXLWorksheet worksheet, WellReportData? sheet, MudProperties mud)
    {
        var general = sheet?.General;
        // A null sheet or General section passes null for the formation text.
        SetText(worksheet, 71, 6, general?.Formation);
        SetText(worksheet, 72, 6, mud.MudSystemType);
    }

    /// <summary>Specification values, falling back to the calculation sample.</summary>
    private static void ApplyMudProperties(ClosedXML.Excel.IXLWorksheet worksheet, MudProperties mud)
    {
        var spec = mud.Specifications;
        var calc = mud.CalculationSample;
        // A specification value wins whenever it is non-null, even zero: a specification of 0 with
        // a sample of 10.2 writes 0.
        var mw = spec.MudMwPpg ?? calc.MudWeightPpg;
        var funnel = spec.MudFunnelViscSec ?? calc.FunnelViscositySecQt;
        var yp = spec.MudYieldPoint ?? calc.YieldPointLbPer100ft2;
        var filtrate = spec.MudApiFiltrateMl ?? calc.ApiFiltrateMl;
        var ph = spec.MudPh ?? calc.Ph;

        // Mud weight goes in as text carrying the unit suffix, while the other four properties go
        // in as numbers.
        SetText(worksheet, 72, 16, FormatMudMwPpg(mw));
        SetNumber(worksheet, 72, 26, funnel);
        SetNumber(worksheet, 73, 6, yp);
        SetNumber(worksheet, 73, 16, filtrate);
        SetNumber(worksheet, 73, 26, ph);
    }

    private static string? FormatMudMwPpg(decimal? mwPpg)
    {
        if (mwPpg is not { } ppg)
            return null;
        // decimal.ToString with a format string uses the current culture, so the decimal separator
        // in this text follows the machine's settings.
        return ppg.ToString(Resources.JsonPropertyNames.MudWeightNumberFormat()) + Resources.JsonPropertyNames.PpgUnitSuffix();
    }

    /// <summary>Annular hydraulics grid: up to 6 sections, one 4-column block per section, rows 94-105.</summary>
    private static void ApplyAnnularHydraulics(ClosedXML.Excel.IXLWorksheet worksheet, IReadOnlyList<OutputHydraulicsRow> rows)
    {
        // A section counts when it has a positive OD, a positive length or a non-blank name. Rows
        // with only computed values are dropped, and only the first six qualifying rows are kept.
        var used = rows.Where(r => r.PipeOdIn is > 0m || r.LengthFt is > 0m || !string.IsNullOrWhiteSpace(r.Section))
            .Take(6)
            .ToList();

        for (var i = 0; i < used.Count; i++)
        {
            // Each section takes a four-column block: sections 0 to 5 start at columns 7, 11, 15,
            // 19, 23 and 27.
            var column = 7 + i * 4;
            var r = used[i];
            // Values are rounded away from zero before writing, e.g. an OD of 4.5005 at three
            // places becomes 4.501.
            SetNumber(worksheet, 94, column, r.PipeOdIn, 3);
            SetNumber(worksheet, 95, column, r.LengthFt, 0);
            SetNumber(worksheet, 96, column, r.AnnularVelocityFtMin, 1);
            SetNumber(worksheet, 97, column, r.CriticalVelocityFtMin, 1);
            SetNumber(worksheet, 98, column, r.CriticalRateGpm, 0);
            SetNumber(worksheet, 99, column, r.EffectiveViscosityCp, 1);
            SetLabel(worksheet, 100, column, r.FlowType);
            SetNumber(worksheet, 101, column, r.EcdPpg, 2);
            SetNumber(worksheet, 102, column, r.PressureDropPsi, 0);
            SetNumber(worksheet, 103, column, r.SlipVelocityFtMin, 1);
            SetNumber(worksheet, 104, column, r.PercentTotalPressureLoss, 1);
            SetNumber(worksheet, 105, column, r.Cci, 2);
        }
    }

    /// <summary>Bit hydraulics grid: text if present, else value, in column 38.</summary>
    private static void ApplyBitHydraulics(ClosedXML.Excel.IXLWorksheet worksheet, IReadOnlyList<OutputMetricRow> metrics)
    {
        // Labels are compared with ==, which is ordinal and case-sensitive. Unknown labels are
        // dropped, and a repeated label overwrites the earlier value in the same cell.
        foreach (var metric in metrics.Where(m => !string.IsNullOrWhiteSpace(m.Label)))
        {
            // The nine labels fill rows 96 to 103 and then 105; no label maps to row 104.
            int? row = metric.Label switch
            {
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel1() => 96,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel2() => 97,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel3() => 98,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel4() => 99,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel5() => 100,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel6() => 101,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel7() => 102,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel8() => 103,
                var label when label == Resources.JsonPropertyNames.BitHydraulicsLabel9() => 105,
                _ => null,
            };

            if (row == null)
                continue;

            // Non-blank text takes precedence; blank or whitespace text falls back to the numeric
            // value.
            if (!string.IsNullOrWhiteSpace(metric.Text))
                SetText(worksheet, row.Value, 38, metric.Text);
            else
                SetNumber(worksheet, row.Value, 38, metric.Value);
        }
    }

    /// <summary>Solids analysis block: Sample 1 down rows 96-105.</summary>
    private static void ApplySolidsAnalysis(ClosedXML.Excel.IXLWorksheet worksheet, IReadOnlyList<OutputSolidsRow> rows)
    {
        // Only Sample 1 of the first ten rows is written: the eleventh row would land on 106, so
        // the loop stops there.
        for (var i = 0; i < rows.Count; i++)
        {
            var row = 96 + i;
            if (row > 105)
                break;

            SetNumber(worksheet, row, 48, rows[i].Sample1);
        }
    }

    /// <summary>Hours per pump operation category — rows 95-105, column 58.</summary>
    private static void ApplyTimeDistribution(ClosedXML.Excel.IXLWorksheet worksheet, IReadOnlyList<TimeDistributionRow>? rows)
    {
        if (rows == null || rows.Count == 0)
            return;

        // Positions come from the default category list, not from the report's rows. Report rows
        // whose operation is not a default category are ignored, and a category absent from the
        // report passes null hours.
        var categories = TimeDistributionRow.DefaultRows();
        for (var i = 0; i < categories.Count; i++)
        {
            var row = 95 + i;
            // Rows 95 to 105 leave room for at most eleven categories; any further defaults are
            // not written.
            if (row > 105)
                break;

            var category = categories[i].Operation;
            // Operations match ignoring case, and the first matching report row wins when an
            // operation appears twice.
            var hours = rows.FirstOrDefault(r => string.Equals(r.Operation, category, StringComparison.OrdinalIgnoreCase))?.Hours;
            SetNumber(worksheet, row, 58, hours);
        }
    }

    private static void SetText(ClosedXML.Excel.IXLWorksheet worksheet, int row, int column, string? value)
        => CalvorixTemplateExporter.WriteText(worksheet, row, column, value);

    private static void SetNumber(ClosedXML.Excel.IXLWorksheet worksheet, int row, int column, decimal? value)
        => CalvorixTemplateExporter.WriteNumber(worksheet, row, column, value);

    /// <summary>
    /// Rounds with MidpointRounding.AwayFromZero, so 2.345 at two places writes 2.35 rather than
    /// the banker's 2.34.
    /// </summary>
    private static void SetNumber(ClosedXML.Excel.IXLWorksheet worksheet, int row, int column, decimal? value, int decimalPlaces)
    {
        if (value is not { } number)
            return;

        var rounded = Math.Round(number, decimalPlaces, MidpointRounding.AwayFromZero);
        CalvorixTemplateExporter.WriteNumber(worksheet, row, column, rounded);
    }

    private static void SetLabel(ClosedXML.Excel.IXLWorksheet worksheet, int row, int column, string? value)
        => CalvorixTemplateExporter.WriteText(worksheet, row, column, value);
}
