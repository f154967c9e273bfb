using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Mud sheet calculations: rheology from Fann readings per sample, and the report-level
/// (legacy) fields kept in step with the calculation sample.</summary>
public static class MudSheetEngines
{
    /// <summary>PV = θ600 − θ300, YP = θ300 − PV, AV = θ600/2, power-law n and K (lb·sⁿ/100ft²)
    /// for each sample with both readings.</summary>
    public static void Recalculate(VeldaNexperties mud)
    {
        mud.EnsureStructure();
        foreach (var s in mud.Samples)
        {
            if (s.Fann600 is not > 0m || s.Fann300 is not > 0m) continue;
            var pv = s.Fann600.Value - s.Fann300.Value;
            s.PlasticViscosityCp = pv;
            s.YieldPointLbPer100ft2 = s.Fann300.Value - pv;
            s.ApparentViscosityCp = s.Fann600.Value / 2m;
            var n = 3.322 * Math.Log10((double)(s.Fann600.Value / s.Fann300.Value));
            s.NPowerLaw = Math.Round((decimal)n, 3);
            s.KPowerLaw = Math.Round((decimal)((double)s.Fann300.Value / Math.Pow(511d, n)), 4);
        }
    }

    /// <summary>Copies the calculation sample's values to the report-level fields read by exports.</summary>
    public static void SyncLegacyFields(VeldaNexperties mud)
    {
        mud.EnsureStructure();
        var s = mud.CalculationSample;
        mud.SampleFrom = s.SampleFrom;
        mud.TimeSampleTaken = s.TimeSampleTaken;
        mud.FlowlineTempF = s.FlowlineTempF;
        mud.DepthFt = s.DepthFt ?? mud.DepthFt;
        mud.MudWeightPpg = s.MudWeightPpg ?? mud.MudWeightPpg;
        mud.FunnelViscositySecQt = s.FunnelViscositySecQt;
        mud.TempForPvF = s.TempForPvF;
        mud.PlasticViscosityCp = s.PlasticViscosityCp ?? mud.PlasticViscosityCp;
        mud.YieldPointLbPer100ft2 = s.YieldPointLbPer100ft2 ?? mud.YieldPointLbPer100ft2;
        string Join(params decimal?[] v) => string.Join("/", v.Select(x => x?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? ""));
        mud.Rheology600_300_200 = s.Fann600 is null && s.Fann300 is null && s.Fann200 is null ? mud.Rheology600_300_200 : Join(s.Fann600, s.Fann300, s.Fann200);
        mud.Rheology100_6_3 = s.Fann100 is null && s.Fann6 is null && s.Fann3 is null ? mud.Rheology100_6_3 : Join(s.Fann100, s.Fann6, s.Fann3);
    }
}
