/*
 * Works out pump displacement per stroke from liner, rod and stroke dimensions, then turns
 * displacement, strokes per minute and efficiency into per-pump and total flow in GPM. Recalculate
 * writes its results back onto the report's pump columns and total, and then clamps the solids
 * equipment rows. ResolveEffectiveFlowGpm and EffectiveOutputBblPerStroke read the same pump
 * columns, but each decides in its own way which pumps count.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class PumpTotalsEngine
{
    /// <summary>
    /// 42 gallons times 231 cubic inches per gallon.
    /// </summary>
    public const decimal CubicInchesPerBarrel = 9702m;

    public static decimal CalculateDisplacementBblPerStroke(PumpColumn pump)
    {
        var linerId = pump.LinerIdIn ?? 0m;
        var strokeIn = pump.StrokeLengthIn ?? 0m;
        // A missing or non-positive liner or stroke gives 0, and callers treat 0 as having no
        // displacement.
        if (linerId <= 0 || strokeIn <= 0)
            return 0m;

        var rodOd = pump.RodOdIn ?? 0m;
        var areaInSq = rodOd > 0
            ? 1.570796326794896m * ((2m * linerId * linerId) - (rodOd * rodOd))
            : 2.356194490192344m * linerId * linerId;
        var cubicInches = areaInSq * strokeIn;
        return Math.Round(cubicInches / CubicInchesPerBarrel, 6);
    }

    public static decimal? EffectiveOutputBblPerStroke(PumpReportData data)
    {
        // Pumps in use whose stored or calculated displacement is positive.
        var active = data.Pumps.Where(p => p.InUse && DisplacementFor(p) > 0).ToList();
        var pool = active.Where(p => p.StrokePerMin > 0).ToList();
        // The result is an SPM-weighted mean of displacement times efficiency: pump A at 0.1 bbl,
        // 100% and 100 SPM and pump B at 0.2 bbl, 90% and 50 SPM give (10 + 9) / 150 ≈ 0.1267.
        if (pool.Count > 0)
        {
            var totalSpm = pool.Sum(p => p.StrokePerMin!.Value);
            return pool.Sum(p => DisplacementFor(p) * EfficiencyFor(p) * p.StrokePerMin!.Value) / totalSpm;
        }

        if (active.Count == 0)
            return null;

        // When no active pump has a positive SPM, the first active pump's output per stroke is
        // used on its own.
        var pump = active[0];
        return DisplacementFor(pump) * EfficiencyFor(pump);
    }

    /// <summary>Flow (GPM) from the selected pump and stroke-rate details.</summary>
    public static void Recalculate(PumpReportData data, bool preserveReportedTotalWhenNoPumps = false)
    {
        var anyPumpInput = data.Pumps.Any(p => p.LinerIdIn.HasValue || p.RodOdIn.HasValue || p.StrokeLengthIn.HasValue
                                               || p.StrokePerMin.HasValue || p.DisplacementBblPerStroke.HasValue);
        var total = 0m;
        foreach (var pump in data.Pumps)
        {
            if (!pump.InUse)
            {
                pump.RateGpm = 0m;
                continue;
            }

            // When the liner and stroke are both positive, the calculated displacement replaces
            // any entered value; otherwise the entered displacement stays.
            if (pump is { LinerIdIn: > 0, StrokeLengthIn: > 0 })
                pump.DisplacementBblPerStroke = CalculateDisplacementBblPerStroke(pump);

            var disp = pump.DisplacementBblPerStroke ?? 0m;
            var spm = pump.StrokePerMin ?? 0m;
            if (disp > 0 && spm > 0)
            {
                var eff = (pump.EfficiencyPercent ?? 100m) / 100m;
                // The 42 converts barrels to gallons, so 0.1 bbl at 100 SPM and 95% gives 399.0
                // GPM.
                pump.RateGpm = Math.Round(disp * spm * eff * 42m, 1);
            }
            else if (!preserveReportedTotalWhenNoPumps)
            {
                pump.RateGpm = 0m;
            }
            else
            {
                // In preserve mode, a pump without enough input keeps its existing rate.
                pump.RateGpm ??= 0m;
            }

            total += pump.RateGpm ?? 0m;
        }

        // The reported total survives only in preserve mode, when no pump has any input and a
        // total already exists.
        if (!preserveReportedTotalWhenNoPumps || anyPumpInput || data.TotalRateGpm is null)
            data.TotalRateGpm = Math.Round(total, 1);

        // Every recalculation also clamps negative solids-equipment values.
        SolidsControlEngine.Apply(data);
    }

    /// <summary>
    /// Effective circulating flow (GPM).
    /// Uses the total rate when positive; otherwise each pump's displacement, strokes and efficiency.
    /// </summary>
    public static decimal? ResolveEffectiveFlowGpm(PumpReportData data)
    {
        Recalculate(data, preserveReportedTotalWhenNoPumps: true);

        var queue = data.TotalRateGpm;
        if (queue is > 0)
            return queue;

        decimal calc = 0m;
        foreach (var pump in data.Pumps)
        {
            // Like Recalculate, this loop skips pumps not in use; it also needs a positive liner and SPM.
            if (!pump.InUse || pump.LinerIdIn is not > 0 || pump.StrokePerMin is not > 0) continue;
            // A null or zero stored displacement falls back to the geometry calculation.
            var disp = pump.DisplacementBblPerStroke is null or 0m
                ? CalculateDisplacementBblPerStroke(pump)
                : pump.DisplacementBblPerStroke.Value;
            var spm = pump.StrokePerMin!.Value;
            var eff = (pump.EfficiencyPercent ?? 100m) / 100m;
            calc += disp * spm * eff * 42m;
        }

        return calc > 0 ? Math.Round(calc, 1) : null;
    }

    internal static decimal DisplacementFor(PumpColumn pump) =>
        pump.DisplacementBblPerStroke is > 0
            ? pump.DisplacementBblPerStroke.Value
            : CalculateDisplacementBblPerStroke(pump);

    internal static decimal EfficiencyFor(PumpColumn pump) =>
        (pump.EfficiencyPercent is > 0 ? pump.EfficiencyPercent.Value : 100m) / 100m;
}
