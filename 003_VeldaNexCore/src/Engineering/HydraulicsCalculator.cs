using System.Text;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Engineering;

/// <summary>
/// Annular hydraulics calculator: pressure loss, ECD and APL.
/// Backed by <see cref="AnnularHydraulicsEngine"/> for the annular solution,
/// with the drill-string friction loss added for the total circulating pressure.
/// </summary>
public static class HydraulicsCalculator
{
    public sealed record Input(
        double FlowRateGpm,
        double MudWeightPpg,
        double HoleIdIn,
        double PipeOdIn,
        double PipeIdIn,
        double DepthFt,
        double PlasticViscosityCp = 18,
        double YieldPointLb100ft2 = 12);

    public sealed record Result(double AnnularVelocityFtMin, double PressureLossPsi, double EcdPpg, double HydraulicHp, string Notes);

    public static Result Calculate(Input i)
    {
        var ann = AnnularHydraulicsEngine.Calculate(
            new AnnularHydraulicsEngine.Input(
                i.DepthFt, i.HoleIdIn, i.PipeOdIn,
                i.FlowRateGpm, i.MudWeightPpg,
                i.PlasticViscosityCp, i.YieldPointLb100ft2));

        // Drill-string friction loss, added to the annular loss for the total circulating pressure.
        double pipeLossPsi = PipePressureLossPsi(
            i.DepthFt, i.PipeIdIn, i.FlowRateGpm, i.MudWeightPpg,
            i.PlasticViscosityCp, i.YieldPointLb100ft2);

        double totalPsi = ann.PressureLossPsi + pipeLossPsi;

        // ECD = ambient MW + annular loss expressed in lb/gal (ppg).
        double ecd = i.DepthFt > 0
            ? i.MudWeightPpg + ann.PressureLossPsi / (0.052 * i.DepthFt)
            : i.MudWeightPpg;

        // Hydraulic horsepower is gpm × psi / 1714. For example, 400 gpm at 2000 psi gives ≈ 466.7
        // hp.
        double hhp = i.FlowRateGpm * totalPsi / 1714.0;
        double avf = ann.AnnularVelocityFtMin;

        double dP = System.Math.Round(totalPsi, 0);
        double pipeDP = System.Math.Round(pipeLossPsi, 0);
        double ecdR = System.Math.Round(ecd, 2);
        double hhpR = System.Math.Round(hhp, 1);
        var notes = new StringBuilder()
            .Append("Pipe Δp = ").Append(pipeDP)
            .Append(" psi (annular ").Append(ann.PressureLossPsi)
            .Append("); ").Append(ann.FlowType.ToLowerInvariant())
            .Append(" API RP 13D model")
            .ToString();

        return new Result(avf, dP, ecdR, hhpR, notes);
    }

    /// <summary>
    /// Friction (Δp) inside the drill string, in psi. The laminar/turbulent switch
    /// uses the critical velocity of the annular solver.
    /// </summary>
    public static double PipePressureLossPsi(
        double lengthFt, double pipeIdIn, double flowGpm,
        double mwPpg, double pvCp, double ypLb100)
    {
        // A zero or negative length, ID or flow rate gives zero loss, which also keeps the
        // divisions below away from zero.
        if (lengthFt <= 0 || pipeIdIn <= 0 || flowGpm <= 0)
            return 0;

        // Mean pipe velocity in ft/min. For example, 400 gpm in a 4.276 in ID gives 24.51 × 400 /
        // 18.28 ≈ 536 ft/min.
        double vPipe = 24.51 * flowGpm / (pipeIdIn * pipeIdIn);
        double vCrit = AnnularHydraulicsEngine.CriticalVelocityFtMin(pipeIdIn, mwPpg, pvCp, ypLb100, 6.2);

        // Flow is treated as turbulent at or above the critical velocity. Equality counts as
        // turbulent.
        if (vPipe >= vCrit)
        {
            const double PowerLawConst = 8.91e-05;
            return PowerLawConst
                 * System.Math.Pow(mwPpg, 0.8)
                 * System.Math.Pow(flowGpm, 1.8)
                 * System.Math.Pow(System.Math.Max(pvCp, 1), 0.2)
                 * lengthFt
                 / System.Math.Pow(pipeIdIn, 4.8);
        }

        // Laminar Bingham-plastic pipe loss: a PV term proportional to velocity plus a YP term
        // that is independent of velocity. With zero PV and zero YP this gives 0.
        return lengthFt * (pvCp * vPipe / (90_000.0 * pipeIdIn * pipeIdIn)
                         + ypLb100 / (225.0 * pipeIdIn));
    }
}
