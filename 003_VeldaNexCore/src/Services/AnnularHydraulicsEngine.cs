using VeldaNex.Core.Localization;
namespace VeldaNex.Core.Services;

/// <summary>
/// Annular-hydraulics math core. All equations are field-unit API RP 13D.
///
/// <para><b>Pressure-loss method is Bingham PLASTIC.</b> All inputs are the two Fann-35 viscometer
/// dials (PV, YP). The power-law inputs N and K are still EXPOSED (<see cref="FlowIndexN"/>,
/// <see cref="ConsistencyKEqCp"/>): the cuttings-transport terms use them, and the reporting layer
/// can show them as a mud-quality indicator.</para>
/// </summary>
public static class AnnularHydraulicsEngine
{
    public sealed record Input(
        double LengthFt,
        double HoleIdIn,
        double PipeOdIn,
        double FlowGpm,
        double MudWeightPpg,
        double PlasticViscosityCp,
        double YieldPointLb100ft2);

    public sealed record Result(
        double AnnularVelocityFtMin,
        double CriticalVelocityFtMin,
        double CriticalRateGpm,
        double AnnularRe,
        double CriticalRe,
        double EffectiveViscosityCp,
        string FlowType,
        double PressureLossPsi,
        double PressureGradientPsiPer100Ft,
        double EcdPpg,
        double Cci,
        double SlipVelocityFtMin);

    // ---- pure-fluid model exposed for the reporting layer ---------------------------------
    /// <summary>Flow-behaviour index N = 3.322·log10[(2·PV + YP)/(PV + YP)], limited to
    /// 0.1–1.0. Returns 1 when PV + YP ≤ 0 or PV ≤ 0.</summary>
    public static double FlowIndexN(double pvCp, double ypLb100)
    {
        var twoPvPlusYp = 2d * pvCp + ypLb100;
        var pvPlusYp = pvCp + ypLb100;
        // Returns 1 (Newtonian) when PV + YP is not positive, or when PV ≤ 0 so the log ratio
        // would be ≤ 0; the negated comparisons also send NaN inputs here.
        if (!(pvPlusYp > 0d) || !(twoPvPlusYp > pvPlusYp)) return 1d;
        return Math.Clamp(3.322d * Math.Log10(twoPvPlusYp / pvPlusYp), 0.1d, 1d);
    }

    /// <summary>Consistency factor K_eq = (PV + YP)·511^(1 − N).</summary>
    public static double ConsistencyKEqCp(double pvCp, double ypLb100) =>
        (pvCp + ypLb100) * Math.Pow(511d, 1d - FlowIndexN(pvCp, ypLb100));

    // ---- high-level calculation ------------------------------------------------------------
    public static Result Calculate(Input i)
    {
        // Annular gap floored at 0.01 in so the divisions below never hit zero when pipe OD meets
        // or exceeds hole ID.
        var awh = Math.Max(i.HoleIdIn - i.PipeOdIn, 0.01d);
        // D² − d² floored so the critical rate stays finite; the annular velocity itself still
        // reports 0 for a closed annulus.
        var areaSq = Math.Max(i.HoleIdIn * i.HoleIdIn - i.PipeOdIn * i.PipeOdIn, 0.0001d);
        // Mud weight floored at 0.1 ppg; PV and YP clamp to zero so negative dial readings cannot
        // flip signs.
        var mw = Math.Max(i.MudWeightPpg, 0.1d);
        var pv = Math.Max(i.PlasticViscosityCp, 0d);
        var yp = Math.Max(i.YieldPointLb100ft2, 0d);

        // Bingham effective viscosity (cP) at the given annular velocity.
        double EffectiveViscosity(double velFtMin) =>
            velFtMin > 0d ? pv + 300d * yp * awh / velFtMin : pv;

        // Annular Reynolds number at the given annular velocity.
        double Reynolds(double velFtMin)
        {
            var mu = EffectiveViscosity(velFtMin);
            return mu > 0d ? 15.47d * mw * velFtMin * awh / mu : 0d;
        }

        var annVel = AnnularVelocityFtMin(i.FlowGpm, i.HoleIdIn, i.PipeOdIn);
        var vcr = CriticalVelocityFtMin(awh, mw, pv, yp, 8.2d);

        // Inverse of the velocity formula: e.g. 120 ft/min across 8.5² − 5² = 47.25 in² gives
        // 120·47.25/24.51 ≈ 231 gpm.
        var qCrit = vcr * areaSq / 24.51d;
        var muEff = EffectiveViscosity(annVel);
        var reVal = Reynolds(annVel);
        var reCrit = Reynolds(vcr);
        // Turbulent only when both velocities are positive; a zero critical velocity (PV = YP = 0)
        // is reported as laminar.
        var isTurb = annVel > 0d && vcr > 0d && annVel >= vcr;
        var flowType = isTurb ? AppText.TurbulentFlow() : AppText.LaminarFlow();

        var lenFt = Math.Max(i.LengthFt, 0d);
        // No loss without flow or length. The turbulent branch floors PV at 1 cP before the 0.2
        // power; the laminar branch is the Bingham PV plus YP term per foot.
        var press = annVel <= 0d || lenFt <= 0d
            ? 0d
            : isTurb
                ? 8.91E-5d * Math.Pow(mw, 0.8d) *
                  Math.Pow(i.FlowGpm, 1.8d) * Math.Pow(Math.Max(pv, 1d), 0.2d) * lenFt /
                  (Math.Pow(awh, 3d) * Math.Pow(i.HoleIdIn + i.PipeOdIn, 1.8d))
                : lenFt * (pv * annVel / (60000d * awh * awh) + yp / (200d * awh));

        var gradPer100 = lenFt > 0d ? press / lenFt * 100d : 0d;
        // ECD adds the annular loss as a density over the column length: 100 psi over 10,000 ft
        // adds 100/(0.052·10000) ≈ 0.19 ppg.
        var ecd = lenFt > 0d ? mw + press / (0.052d * lenFt) : mw;
        // Carrying index from mud weight, power-law K and annular velocity; values near 1 are
        // conventionally read as adequate hole cleaning.
        var cci = mw * ConsistencyKEqCp(pv, yp) * annVel / 400000d;
        var vslip = MooreSlipVelocityFtMin(awh, annVel, mw, pv, yp, 0.25d, 21.7d);

        return new Result(
            Math.Round(annVel, 1),
            Math.Round(vcr, 1),
            Math.Round(qCrit, 0),
            Math.Round(reVal, 0),
            Math.Round(reCrit, 0),
            Math.Round(muEff, 1),
            flowType,
            Math.Round(press, 0),
            Math.Round(gradPer100, 2),
            Math.Round(ecd, 2),
            Math.Round(cci, 2),
            Math.Round(vslip, 1));
    }

    public static double AnnularVelocityFtMin(double flowGpm, double holeIdIn, double pipeOdIn)
    {
        var area = holeIdIn * holeIdIn - pipeOdIn * pipeOdIn;
        // 24.51 converts gpm over in² to ft/min; a closed annulus or zero flow gives 0 rather than
        // dividing by a non-positive area.
        return area > 0d && flowGpm > 0d ? 24.51d * flowGpm / area : 0d;
    }

    /// <summary>Critical velocity (ft/min):
    /// (97·PV + 97·√(PV² + c·ρ·D²·YP)) / (ρ·D).</summary>
    public static double CriticalVelocityFtMin(double d, double mwPpg, double pvCp, double ypLb100, double geometryFactor)
    {
        // Guards the division by ρ·D; callers pass 8.2 as the geometry factor.
        if (d <= 0d || mwPpg <= 0d) return 0d;
        return (97d * pvCp + 97d * Math.Sqrt(pvCp * pvCp + geometryFactor * mwPpg * d * d * ypLb100))
               / (mwPpg * d);
    }

    // ---- Moore cuttings transport ----------------------------------------------------------
    public static double MooreSlipVelocityFtMin(double d, double annVelFtMin, double mwPpg, double pvCp,
        double ypLb100, double cuttingDiaIn = 0.25d, double cuttingPpg = 21.7d)
    {
        // Cuttings no denser than the mud do not settle, so slip is reported as 0.
        if (d <= 0d || annVelFtMin <= 0d || mwPpg <= 0d || cuttingPpg <= mwPpg) return 0d;
        var n = FlowIndexN(pvCp, ypLb100);
        var kEqCp = ConsistencyKEqCp(pvCp, ypLb100);
        var slotFlowVelFtSec = annVelFtMin / 60d;

        // Apparent viscosity at the annular shear rate, with the velocity converted from ft/min to
        // ft/s first.
        var visc = kEqCp / 144d * Math.Pow(d / slotFlowVelFtSec, 1d - n) * Math.Pow((2d + 1d / n) / 0.0208d, n);
        if (visc <= 0d) return 0d;

        var densityDiff = cuttingPpg - mwPpg;
        // Moore Re-dependent settling velocity (intermediate / Newton turbulent / Stokes laminar).
        var vs = 2.9d * cuttingDiaIn * Math.Pow(densityDiff, 0.667d) / (Math.Pow(mwPpg, 0.333d) * Math.Pow(visc, 0.333d));
        // Particle Reynolds number chooses the regime: above 300 the turbulent form replaces the
        // intermediate estimate, below 3 the Stokes form.
        var re = 928d * mwPpg * vs * cuttingDiaIn / visc;
        if (re > 300d) vs = 1.54d * Math.Sqrt(cuttingDiaIn * densityDiff / mwPpg);
        if (re < 3d) vs = 82.87d * cuttingDiaIn * cuttingDiaIn * densityDiff / visc;
        return vs * 60d; //  ft/s   -->  ft/min
    }
}
