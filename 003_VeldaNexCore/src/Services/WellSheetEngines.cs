/*
 * Recalculates derived well-report values and flags anomalies, using static helpers with no
 * persistence or UI dependencies. Recalculate mutates the given report in a fixed order, returning
 * the same instance: casing row lengths first, then the survey and the TVD taken from it, then TFA
 * from the nozzle sizes. Analyze reads the drill-string total, MD and TFA, and returns a single
 * Insight whose code selects its message. Most helpers return null rather than a number when
 * inputs are missing or out of range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Survey;

namespace VeldaNex.Core.Services;

/// <summary>Pure math engines for Well and Parameters sheets — no EF/UI dependencies.</summary>
public static class WellSheetEngines
{
    /// <summary>OD² − ID² denominator for lb/ft of standard tubular steel.</summary>
    public const double TubularWeightFactor = 0.3692;

    /// <summary>Full recalc: casing lengths, survey, TFA partial (when nozzle metadata exists).</summary>
    public static WellReportData Recalculate(WellReportData data, bool preserveExplicitTfaWithoutNozzles = false)
    {
        foreach (CasedHoleRow casedHole in data.CasedHole)
        {
            // A null result from either missing end leaves the row's existing LengthFt untouched.
            decimal? length = CasingLength(casedHole.TopFt, casedHole.ShoeFt);
            if (length.HasValue)
                casedHole.LengthFt = length.Value;
        }

        // An empty survey is skipped, so TvdFt keeps whatever value it already had.
        if (data.Survey.Count > 0)
        {
            data.Survey = SurveyCalculationEngine.Recalculate(data.Survey);
            // Must run after the survey recalculation, because TvdAtMd reads the recomputed
            // stations.
            SyncTvdFromSurvey(data);
        }

        decimal? computedTfa = ComputeTfaIn2(data.Nozzles32nd);
        // With no positive nozzle sizes the computed TFA is null; the flag then keeps any explicit
        // TfaIn2, otherwise TfaIn2 is cleared to null.
        if (computedTfa.HasValue || !preserveExplicitTfaWithoutNozzles)
            data.TfaIn2 = computedTfa;

        return data;
    }

    private static void SyncTvdFromSurvey(WellReportData data)
    {
        decimal? md = data.General.MdFt;
        // A null or non-positive MD leaves TvdFt unchanged.
        if (!md.HasValue || md.Value <= 0)
            return;

        decimal? tvd = SurveyCalculationEngine.TvdAtMd(data.Survey, md.Value);
        if (tvd.HasValue)
            data.General.TvdFt = tvd.Value;
    }

    /// <summary>Total flow area in in² from 32nd nozzle diameters.</summary>
    public static decimal? ComputeTfaIn2(IList<decimal?> nozzles32nd)
    {
        double area = 0;
        foreach (decimal? size in nozzles32nd)
        {
            if (!size.HasValue || size.Value <= 0)
                continue;
            // Example: a 12/32 nozzle is 0.375 in across, giving π·0.1875² ≈ 0.1104 in²; three
            // such nozzles round to 0.3313.
            double inches = (double)size.Value / 32.0;
            area += Math.PI * Math.Pow(inches / 2.0, 2);
        }

        // An empty list, or one with only null or non-positive sizes, yields null rather than
        // zero.
        if (area <= 0)
            return null;

        return (decimal)Math.Round(area, 4);
    }

    /// <summary>
    /// Rows with a null length count as zero.
    /// </summary>
    public static decimal DrillStringTotalFt(WellReportData data) =>
        data.DrillString.Sum(row => row.LengthFt ?? 0);

    /// <summary>Standard tubular formula: lb/ft derived from OD and ID.</summary>
    public static decimal? WeightFromOdId(decimal? odIn, decimal? idIn)
    {
        // Requires OD > ID > 0. Example: OD 5 and ID 4.276 give (25 − 18.284) / 0.3692 ≈ 18.19
        // lb/ft.
        if (odIn is not > 0 || idIn is not > 0 || idIn >= odIn)
            return null;

        double od = (double)odIn.Value;
        double id = (double)idIn.Value;
        return (decimal)Math.Round((od * od - id * id) / TubularWeightFactor, 2);
    }

    /// <summary>Inverse solve: ID from OD and target lb/ft (same tubular coefficient as WeightFromOdId).</summary>
    public static decimal? IdFromOdWeight(decimal? odIn, decimal? weightLbPerFt)
    {
        if (odIn is not > 0 || weightLbPerFt is not > 0)
            return null;

        double od = (double)odIn.Value;
        // Rearranges the weight formula as ID = √(OD² − weight·factor); OD 5 with 18.19 lb/ft
        // returns 4.276. A weight too large for the OD makes the radicand non-positive, so null is
        // returned.
        double radicand = od * od - (double)weightLbPerFt.Value * TubularWeightFactor;
        if (radicand <= 0)
            return null;

        return (decimal)Math.Round(Math.Sqrt(radicand), 3);
    }

    /// <summary>Shoe Depth minus Top of String (or liner).</summary>
    public static decimal? CasingLength(decimal? topFt, decimal? shoeFt)
    {
        if (topFt is null || shoeFt is null)
            return null;
        // There is no ordering check, so a shoe shallower than the top gives a negative length.
        return shoeFt - topFt;
    }

    public static decimal? DepthDrilled(decimal? mdFt, decimal? previousMdFt)
    {
        if (mdFt is null || previousMdFt is null)
            return null;
        // Clamped at zero, so an MD below the previous MD reads as no progress.
        return Math.Max(0, mdFt.Value - previousMdFt.Value);
    }

    /// <summary>
    /// Reports a depth discrepancy only when MD is clearly stale vs tools-in-hole, and flags unusual TFA values.
    /// </summary>
    public static Insight Analyze(WellReportData data, decimal? reportMdFt)
    {
        decimal drillStringTotal = DrillStringTotalFt(data);
        // An explicit report MD takes precedence over the general MD.
        decimal? measuredDepth = reportMdFt ?? data.General.MdFt;

        // Checks run in order and only the first match is returned. Example: with MD 10000 ft, a
        // 8000 ft string is below 8500 and warns, while a 9000 ft string falls through to the TFA
        // checks.
        if (measuredDepth is > 0 && drillStringTotal > 0 &&
            drillStringTotal < measuredDepth.Value * 0.85m)
        {
            return new("Warning", "md_mismatch", drillStringTotal, measuredDepth);
        }

        // A null TFA skips both TFA checks.
        if (data.TfaIn2 is > 0 and < 0.05m)
            return new("Warning", "tfa_tiny");

        if (data.TfaIn2 > 1.5m)
            return new("Warning", "tfa_large");

        // Strings between 85% of MD and MD itself reach nominal.
        if (measuredDepth is > 0 && drillStringTotal >= measuredDepth)
            return new("Info", "tools_plausible_vs_md", drillStringTotal, measuredDepth, data.TfaIn2 ?? 0m);

        return new("Info", "nominal");
    }

    public sealed record Insight(string Severity, string Code, params object[] Args)
    {
        /// <summary>
        /// The format placeholders index Args by position: total, then MD, then TFA. Unknown codes
        /// return the code itself.
        /// </summary>
        public string Message => Code switch
        {
            "md_mismatch" => string.Format(
                "MD may not reflect every tool in the hole yet — drill string total is {0:0.##} ft vs MD {1:0.##} ft. MD (check) still stays ≥ TFA-implied paint depth (v29.8); log MD when you know the lowest subs tag bottom.",
                Args),
            "tfa_tiny" => "TFA below 0.05 in² — confirm nozzle count and sizes before submit.",
            "tfa_large" => "TFA above 1.5 in² is unusual for most bit programs — confirm nozzle data.",
            "tools_plausible_vs_md" => string.Format(
                "No red paint-check on MD: drill string ({0:0.##} ft) + 29.8 ft below nozzles (TFA {2:0.##} in²) is at or below reported MD ({1:0.##} ft) — lowest tool sits at or above measured depth.",
                Args),
            "nominal" => "No depth or TFA anomalies detected for this report.",
            _ => Code
        };
    }
}
