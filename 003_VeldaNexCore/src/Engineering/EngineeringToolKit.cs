using VeldaNex.Core.Services;

namespace VeldaNex.Core.Engineering;

/// <summary>
/// Oilfield formulas behind the ToolCatalog calculators and the output sheet (field units: gpm,
/// in, ft, ppg, cP, lb/100ft², psi). Zero or missing geometry gives 0 rather than an error.
/// </summary>
public static class EngineeringToolKit
{
    private static double Div(double a, double b) => b != 0d && double.IsFinite(b) ? a / b : 0d;

    public static double AnnularVelocityFtMin(double flowGpm, double holeIn, double odIn) =>
        AnnularHydraulicsEngine.AnnularVelocityFtMin(flowGpm, holeIn, odIn);

    /// <summary>
    /// Bit hydraulics from TFA (in²), flow (gpm), mud weight (ppg), pump pressure (psi) and bit size
    /// (in). Order of the result: nozzle velocity (ft/s), impact force (lbf), bit pressure drop (psi),
    /// bit HHP, HSI (HHP per in² of bit face) and system HHP (pump pressure × flow / 1714).
    /// </summary>
    public static (double NozzleVelocityFtS, double ImpactForceLbf, double PressureDropPsi, double BitHhp, double Hsi, double SystemHhp)
        BitHydraulics(double tfaIn2, double flowGpm, double mwPpg, double pumpPsi, double bitDiameterIn)
    {
        var vn = Div(0.3208d * flowGpm, tfaIn2);
        var drop = Div(mwPpg * flowGpm * flowGpm, 12032d * tfaIn2 * tfaIn2);
        var bitHhp = drop * flowGpm / 1714d;
        return (vn, mwPpg * vn * flowGpm / 1932d, drop, bitHhp,
            Div(bitHhp, Math.PI / 4d * bitDiameterIn * bitDiameterIn), pumpPsi * flowGpm / 1714d);
    }

    /// <summary>Bingham critical velocity (ft/min) for hydraulic diameter d; the lowest Fann
    /// reading is the 3 rpm dial estimated as YP + PV·3/300.</summary>
    private static double CriticalVelocity(double d, double mw, double pv, double yp) =>
        Div(60d * (1.08d * pv + 1.08d * Math.Sqrt(pv * pv + 9.3d * mw * d * d * yp)), mw * d);

    /// <summary>(3-rpm Fann estimate, critical annular velocity ft/min, flow rate gpm needed to reach it).</summary>
    public static (double FannLowest, double CriticalVelocityFtMin, double CriticalFlowGpm) CriticalAnnulus(double holeIn, double odIn, double mw, double pv, double yp)
    {
        var vc = CriticalVelocity(holeIn - odIn, mw, pv, yp);
        return (yp + pv * 0.01d, vc, vc * (holeIn * holeIn - odIn * odIn) / 24.51d);
    }

    /// <summary>(3-rpm Fann estimate, critical pipe velocity ft/min).</summary>
    public static (double FannLowest, double CriticalVelocityFtMin) CriticalPipe(double idIn, double mw, double pv, double yp) =>
        (yp + pv * 0.01d, CriticalVelocity(idIn, mw, pv, yp));

    /// <summary>(ECD ppg, annular pressure drop psi, flow regime) over a length of annulus.</summary>
    public static (double EcdPpg, double PressureDropPsi, string Regime) EcdAnnulus(double lengthFt, double holeIn, double odIn, double flowGpm, double mw, double pv, double yp)
    {
        var r = AnnularHydraulicsEngine.Calculate(new AnnularHydraulicsEngine.Input(lengthFt, holeIn, odIn, flowGpm, mw, pv, yp));
        return (mw + Div(r.PressureLossPsi, 0.052d * lengthFt), r.PressureLossPsi, r.FlowType);
    }

    public static double AnnularPressureDropPsi(double lengthFt, double holeIn, double odIn, double flowGpm, double mw, double pv, double yp) =>
        AnnularHydraulicsEngine.Calculate(new AnnularHydraulicsEngine.Input(lengthFt, holeIn, odIn, flowGpm, mw, pv, yp)).PressureLossPsi;

    public static double HydrostaticPsi(double mwPpg, double tvdFt) => 0.052d * mwPpg * tvdFt;

    public static double PipeVolumeBbl(double idIn, double lengthFt) => idIn * idIn / 1029.4d * lengthFt;

    public static double AnnulusVolumeBbl(double holeIn, double odIn, double lengthFt) => Math.Max(0d, holeIn * holeIn - odIn * odIn) / 1029.4d * lengthFt;

    public static double HoleVolumeBbl(double diameterIn, double lengthFt) => PipeVolumeBbl(diameterIn, lengthFt);

    /// <summary>
    /// Pump-out check for a BHA (air weight klb, length ft), out-of-casing torque (ft·lbf), measured
    /// stretch (in), flow (gpm) and pipe capacity (bbl/ft): buoyant weight and weight in mud
    /// (fresh-water buoyancy 1 − 8.33/65.5), slack-off weight, over-pull force, maximum over-pull,
    /// drill-pipe tensile load (klb) and the safe maximum pump rate (gpm).
    /// </summary>
    public static (double BuoyantWeight, double WeightInMud, double SlackOff, double OverPull, double MaxOverPull, double DpTensile, double SafeMaxPump)
        PumpOut(double bhaWeightAir, double bhaLengthFt, double oocTorque, double stretchIn, double flowGpm, double pipeCapacityBblFt)
    {
        var bw = bhaWeightAir * (1d - BariteCalculator.WaterPpg / 65.5d);
        var wim = Div(bw * 1000d, bhaLengthFt);
        var sow = bw - Div(oocTorque, bhaLengthFt);
        var overPull = Div(stretchIn * bhaWeightAir, 735.294d);
        var maxOverPull = Math.Max(0d, bw + overPull);
        var dpTensile = (bw + maxOverPull) * 1000d / 0.9d;
        // Pumping out must not move more than the pipe capacity per foot pulled at 90 ft/min.
        var safe = Math.Min(flowGpm, pipeCapacityBblFt * 42d * 90d);
        return (bw, wim, sow, overPull, maxOverPull, dpTensile, safe);
    }

    /// <summary>(mud weight ppg, water-phase mass fraction, brine weight ppg) of an invert emulsion
    /// from oil/water ratio (% oil), CaCl₂ (wt %), oil and water SG, solids volume % (SG 2.6) and
    /// emulsifier vol % (counted as oil).</summary>
    public static (double MwPpg, double WaterMassFraction, double BrinePpg) OilMudProperties(
        double oilWaterRatio, double caClPct, double oilSg, double waterSg, double solidsPct, double emulsifierPct)
    {
        var fo = Math.Clamp((oilWaterRatio + emulsifierPct) / (100d + emulsifierPct), 0d, 1d);
        var brineSg = waterSg * (1d + Math.Clamp(caClPct, 0d, 40d) * 0.0085d);
        var liquid = 1d - Math.Clamp(solidsPct, 0d, 100d) / 100d;
        var liquidSg = fo * oilSg + (1d - fo) * brineSg;
        var mw = (liquid * liquidSg + (1d - liquid) * 2.6d) * BariteCalculator.WaterPpg;
        return (mw, Div((1d - fo) * brineSg, liquidSg), brineSg * BariteCalculator.WaterPpg);
    }

    /// <summary>
    /// Hole-cleaning limited ROP: annular velocity, the overbalance (ppg) a 5 % cuttings load adds
    /// (cuttings 21.7 ppg), the maximum ROP for that load (ft/h), MSE estimate (kpsi), footage drilled
    /// in the hours at that rate, d-exponent at that ROP, and the flow regime as a note.
    /// </summary>
    public static (double AnnularVelocity, double Overbalance, double MaxRop, double MseKpsi, double Footage, double DExponent, string Note)
        MaxRop(double flowGpm, double holeIn, double odIn, double mw, double pv, double yp, double rpm, double hours)
    {
        var av = AnnularVelocityFtMin(flowGpm, holeIn, odIn);
        var rop = Div(0.05d * 1471d * flowGpm, holeIn * holeIn);
        var mse = Div(120d * Math.PI * rpm * (pv + yp), holeIn * holeIn * Math.PI / 4d * Math.Max(rop, 1d)) / 1000d;
        var d = rop > 0d && rpm > 0d && holeIn > 0d ? Math.Log10(rop / (60d * rpm)) / Math.Log10(12d / (1000d * holeIn)) * Div(9d, mw) : 0d;
        var regime = AnnularHydraulicsEngine.Calculate(new AnnularHydraulicsEngine.Input(1d, holeIn, odIn, flowGpm, mw, pv, yp)).FlowType;
        return (av, Math.Max(0d, 0.05d * (21.7d - mw)), rop, mse, rop * hours, d, regime);
    }

    /// <summary>(solids removed lb/h, base mud lost bbl/h, water lost bbl/h) of a separator with feed
    /// flow (gpm), underflow and mud density (ppg), solids and base-mud density (ppg) and water lock %.</summary>
    public static (double SolidsLbHr, double BaseMudBblHr, double WaterBblHr) SolidsRemoval(
        double flowGpm, double underflowPpg, double mudPpg, double solidsPpg, double baseMudPpg, double waterLockPct)
    {
        var f = Math.Clamp(Div(underflowPpg - mudPpg, solidsPpg - baseMudPpg), 0d, 1d);
        var bblHr = flowGpm * 60d / 42d;
        var liquid = bblHr * (1d - f);
        var water = liquid * Math.Clamp(waterLockPct, 0d, 100d) / 100d;
        return (bblHr * f * 42d * solidsPpg, liquid - water, water);
    }

    /// <summary>(total rig + mud cost per foot, mud cost per foot).</summary>
    public static (double TotalCostPerFoot, double MudCostPerFoot) CostEffectiveness(double mudCost, double rigCost, double footageFt) =>
        (Div(mudCost + rigCost, footageFt), Div(mudCost, footageFt));
}

/// <summary>Foam quality and composite density from liquid (gpm) and gas (scf/min at surface) rates.</summary>
public static class FoamCalculator
{
    public sealed record Result(decimal FoamQualityPercent, decimal CompositeMwPpg, string Note);

    public static Result Calculate(decimal liquidRate, decimal gasRate, decimal mwPpg)
    {
        var total = liquidRate + gasRate;
        var quality = total > 0m ? gasRate / total * 100m : 0m;
        var note = quality switch
        {
            < 55m => "Below 55 %: aerated liquid, not stable foam.",
            > 97m => "Above 97 %: mist.",
            _ => "Stable foam range (55–97 %).",
        };
        return new Result(Math.Round(quality, 2), Math.Round(mwPpg * (1m - quality / 100m), 3), note);
    }
}
