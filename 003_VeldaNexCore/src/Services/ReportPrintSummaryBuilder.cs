/*
 * Builds a plain list of text lines that summarizes one daily report for printing. It runs
 * ReportOutputEngine.Calculate for depth and volumes, then reads the report's well sheet, mud
 * properties and inventory directly, using new default objects for any that are null. Empty
 * strings separate the sections, and the remarks section appears only when remarks are non-blank.
 */
using System.Linq;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

// ==========================================================
// ARQUIVO        : ReportPrintSummaryBuilder.cs
// PROJETO        : src/VeldaNex.Core
// FUNÇÃO         : Gera linhas-resumo do relatório para impressão.
// DEPENDÊNCIAS   : DailyReport; ReportOutputEngine.
// ==========================================================
public static class ReportPrintSummaryBuilder
{
    public static IReadOnlyList<string> BuildLines(Well well, DailyReport report)
    {
        var snapshot = ReportOutputEngine.Calculate(well, report, null);
        // Missing sections fall back to fresh defaults, so the summary can still be built.
        var sheet = report.WellSheet ?? new WellReportData();
        var mud = report.Mud ?? new MudProperties();
        // Called before CalculationSample is read below.
        mud.EnsureStructure();

        MudSampleData sample = mud.CalculationSample;
        var inventory = report.Inventory ?? new InventoryReportData();

        var lines = new List<string>
        {
            WellReportKind.HeaderTitle(well.ReportKind) + " — " + well.Name
        };

        lines.Add(
            $"Report No: {report.ReportNumber}  |  " +
            $"Date: {report.ReportDate:yyyy-MM-dd}  |  " +
            $"Current Depth (ft): {NumberDisplay.Format(snapshot.MeasuredDepthFt, 10)}");
        lines.Add(
            $"Activity: {sheet.General.Activity ?? WellTexts.NotFilled}");
        lines.Add(string.Empty);
        lines.Add("Physical Mud Summary:");
        // The sample's mud weight takes precedence; mud.MudWeightPpg is used only when the sample
        // has none.
        lines.Add($"MW {NumberDisplay.Format(sample.MudWeightPpg ?? mud.MudWeightPpg, 10)} ppg  |  " +
                  $"PV {NumberDisplay.Format(sample.PlasticViscosityCp, 10)} cP  |  " +
                  $"YP {NumberDisplay.Format(sample.YieldPointLbPer100ft2, 10)}");

        lines.Add(string.Empty);
        lines.Add("Volumes:");
        // Capped at 12 rows; a row with non-blank Text prints that text, otherwise its Value
        // formatted with the row's Decimals.
        lines.AddRange(snapshot.Volumes.Take(12).Select(r =>
            string.IsNullOrWhiteSpace(r.Text)
                ? $"{r.Label}: {NumberDisplay.Format(r.Value, r.Decimals)}"
                : $"{r.Label}: {r.Text}"));

        lines.Add(string.Empty);
        lines.Add("Cost Summary:");
        // Money totals use 2 decimals, unlike the 10 used for depth and mud values.
        lines.Add(
            $"Daily Total: {NumberDisplay.Format(inventory.Totals.DailyTotal, 2)}  |  "
            + $"Cumulative: {NumberDisplay.Format(inventory.Totals.CumulativeTotal, 2)}");

        if (!string.IsNullOrWhiteSpace(report.Remarks))
        {
            lines.Add(string.Empty);
            lines.Add(Lbl.Remarks);
            lines.Add(report.Remarks);
        }

        return lines;
    }
}
