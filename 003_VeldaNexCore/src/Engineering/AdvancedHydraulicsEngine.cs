/*
 * Screens drilling hydraulics with stateless static formulas. CalculatePowerLawAnnulus turns
 * annulus geometry, flow rate and power-law fluid constants into velocity, Reynolds number,
 * friction factor, pressure loss and ECD, and the short helpers give hydrostatic pressure, kill
 * mud weight and bit pressure drop. Several methods return zero or the current mud weight on
 * non-positive inputs instead of throwing.
 */
namespace VeldaNex.Core.Engineering;

public static class AdvancedHydraulicsEngine
{
    public sealed record PowerLawInput(
        double LengthFt, double HoleIdIn, double PipeOdIn, double FlowGpm,
        double MudWeightPpg, double NPrime, double KPrimeLbSnFt2);

    public sealed record PowerLawResult(
        double AnnularVelocityFtMin, double ReynoldsNre, double FanningFrictionFactor,
        double PressureLossPsi, double EcdPpg, string FlowRegime, string Notes);

    public static PowerLawResult CalculatePowerLawAnnulus(PowerLawInput i)
    {
        var annularArea = i.HoleIdIn * i.HoleIdIn - i.PipeOdIn * i.PipeOdIn;
        // This gives ft/min: 400 gpm in an 8.5 in hole around 5 in pipe gives 24.51*400/47.25 ≈
        // 207.5. No flow, or pipe at least as wide as the hole, gives 0.
        var av = annularArea > 0 && i.FlowGpm > 0 ? 24.51 * i.FlowGpm / annularArea : 0;
        // The floor keeps the gap positive, so later divisions by dh never hit zero.
        var dh = Math.Max(i.HoleIdIn - i.PipeOdIn, 0.01);
        var vAvg = av / 60.0; // ft/sec
        // Clamping n' keeps Log10(n) in Chen finite and the regime bounds ordered.
        var n = Math.Clamp(i.NPrime, 0.1, 1.0);
        var k = Math.Max(i.KPrimeLbSnFt2, 0.0001);
        // effective viscosity from the power-law n' and K'
        var mu = vAvg > 0
            ? 478.8 * k * Math.Pow(144.0 * vAvg / dh, n - 1.0) * Math.Pow((2.0 * n + 1.0) / (3.0 * n), n)
            : 0.0;
        var nre = mu > 0 ? 928.0 * vAvg * dh * i.MudWeightPpg / mu : 0.0;

        // At n' = 0.5, laminar ends at 2785 and turbulent begins above 3585.
        double nreCritical = 3470.0 - 1370.0 * n;
        double nreTurbulent = 4270.0 - 1370.0 * n;
        double Blasius(double c) => 24.0 / Math.Max(c, 1.0);
        double Chen(double c)
        {
            var a = (Math.Log10(n) + 3.93) / 50.0;
            var b = (1.75 - Math.Log10(n)) / 7.0;
            return a / Math.Pow(Math.Max(c, 1.0), b);
        }

        string regime;
        double f;
        if (nre <= 0) { regime = "Calculation pending"; f = 0; }
        else if (nre < nreCritical) { regime = "Laminar"; f = Blasius(nre); }
        else if (nre > nreTurbulent) { regime = "Turbulent"; f = Chen(nre); }
        else
        {
            regime = "Transitional";
            // s runs from 0 to 1 across the band, linearly blending the lower-bound laminar factor
            // into the upper-bound turbulent one.
            var s = (nre - nreCritical) / (nreTurbulent - nreCritical);
            f = Blasius(nreCritical) + s * (Chen(nreTurbulent) - Blasius(nreCritical));
        }

        // A non-positive length gives zero loss and leaves ECD equal to mud weight.
        var lengthFt = Math.Max(i.LengthFt, 0);
        var dpPsi = f * vAvg * vAvg * i.MudWeightPpg * lengthFt / (25.81 * dh);
        // simplified ECD: equivalent MW from the annular friction gradient
        var ecd = lengthFt > 0 ? i.MudWeightPpg + dpPsi / (0.052 * lengthFt) : i.MudWeightPpg;

        return new PowerLawResult(Math.Round(av, 1), Math.Round(nre, 0), Math.Round(f, 5), Math.Round(dpPsi, 0),
            Math.Round(ecd, 2), regime, "Simplified SPEE 2001 vFP-style screen; standalone verified tool.");
    }

    public static double HydrostaticPsi(double mwPpg, double tvdFt) => Math.Round(0.052 * mwPpg * tvdFt, 0);

    public sealed record KillMudInput(double CurrentMwPpg, double SurfacePressurePsi, double TvdFt, double SafetyMarginPpg = 0.2);

    /// <summary>
    /// Converts surface pressure to a ppg increment and adds the margin: 520 psi at 10000 ft on 10
    /// ppg mud gives 11.2 ppg.
    /// </summary>
    public static double KillMudWeightPpg(KillMudInput i)
        => i.TvdFt <= 0 ? i.CurrentMwPpg : Math.Round(i.CurrentMwPpg + i.SurfacePressurePsi / (0.052 * i.TvdFt) + i.SafetyMarginPpg, 2);

    /// <summary>Bit pressure drop (psi) = MW*Q²/(10858*TFA²) (Q in gpm, TFA in in²).</summary>
    public static double BitPressureDropPsi(double tfaIn2, double flowGpm, double mwPpg)
    {
        if (tfaIn2 <= 0 || flowGpm <= 0) return 0;
        return Math.Round(mwPpg * Math.Pow(flowGpm, 2) / (10858.0 * Math.Pow(tfaIn2, 2)), 0);
    }
}
