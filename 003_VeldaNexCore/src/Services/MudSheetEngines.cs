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

    private static readonly Dictionary<string, (Func<MudSampleData, decimal?> Get, Action<MudSampleData, decimal?> Set)> SampleProps = new()
    {
        ["mudWeight"] = (s => s.MudWeightPpg, (s, v) => s.MudWeightPpg = v),
        ["chloride"] = (s => s.ChloridesMgPerL, (s, v) => s.ChloridesMgPerL = v),
        ["funnelViscosity"] = (s => s.FunnelViscositySecQt, (s, v) => s.FunnelViscositySecQt = v),
        ["calcium"] = (s => s.CalciumMgPerL, (s, v) => s.CalciumMgPerL = v),
        ["calculatedBrineDensity"] = (s => s.BrineDensityPpg, (s, v) => s.BrineDensityPpg = v),
        ["calculatedWaterPhase"] = (s => s.WaterPercent, (s, v) => s.WaterPercent = v),
        ["mbtLbBbl"] = (s => s.MbtLbPerBbl, (s, v) => s.MbtLbPerBbl = v),
        ["pm"] = (s => s.MudAlkalinityPm, (s, v) => s.MudAlkalinityPm = v),
        ["ecd"] = (s => s.EcdPpg, (s, v) => s.EcdPpg = v),
        ["phEmul"] = (s => s.Ph, (s, v) => s.Ph = v),
        ["pv"] = (s => s.PlasticViscosityCp, (s, v) => s.PlasticViscosityCp = v),
        ["yp"] = (s => s.YieldPointLbPer100ft2, (s, v) => s.YieldPointLbPer100ft2 = v),
        ["oilWaterRetort"] = (s => s.OwrOilPercent, (s, v) => s.OwrOilPercent = v),
        ["apiFiltrate"] = (s => s.ApiFiltrateMl, (s, v) => s.ApiFiltrateMl = v),
        ["hthpFiltrate"] = (s => s.HthpFiltrateMl, (s, v) => s.HthpFiltrateMl = v),
        ["hthpTemperature"] = (s => s.TempHthpF, (s, v) => s.TempHthpF = v),
        ["sandPct"] = (s => s.SandPercent, (s, v) => s.SandPercent = v),
        ["calculatedSolidsDryPct"] = (s => s.SolidsPercent, (s, v) => s.SolidsPercent = v),
        ["calculatedHgsPct"] = (s => s.HgsPercent, (s, v) => s.HgsPercent = v),
        ["calculatedLgsPct"] = (s => s.LgsPercent, (s, v) => s.LgsPercent = v),
    };

    /// <summary>A mud-property value of a sample by definition key: a number for numeric keys, else text.</summary>
    public static object? GetSampleValue(MudSampleData sample, string key)
    {
        if (SampleProps.TryGetValue(key, out var p)) return p.Get(sample);
        if (key == "notes") return sample.ContaminationNotes;
        if (!(sample.ExtraValues ??= new()).TryGetValue(key, out var text)) return null;
        return IsNumeric(key) ? NumberDisplay.Parse(text) : text;
    }

    /// <summary>Writes a mud-property value typed as text; blank clears it, unreadable numbers clear numeric keys.</summary>
    public static void SetSampleValue(MudSampleData sample, string key, string? text)
    {
        text = string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        if (SampleProps.TryGetValue(key, out var p)) { p.Set(sample, NumberDisplay.Parse(text)); return; }
        if (key == "notes") { sample.ContaminationNotes = text; return; }
        var extra = sample.ExtraValues ??= new();
        var value = IsNumeric(key) ? NumberDisplay.Parse(text)?.ToString(System.Globalization.CultureInfo.InvariantCulture) : text;
        if (value is null) extra.Remove(key); else extra[key] = value;
    }

    /// <summary>A rheology-row value ("600rpm" … "3rpm", PV, YP) of a sample.</summary>
    public static decimal? GetFann(MudSampleData s, string label) => label switch
    {
        "600rpm" => s.Fann600, "300rpm" => s.Fann300, "200rpm" => s.Fann200,
        "100rpm" => s.Fann100, "6rpm" => s.Fann6, "3rpm" => s.Fann3,
        "PV (cP)" => s.PlasticViscosityCp, "YP (lbf/100ft²)" => s.YieldPointLbPer100ft2, _ => null,
    };

    public static void SetFann(MudSampleData s, string label, decimal? value)
    {
        switch (label)
        {
            case "600rpm": s.Fann600 = value; break;
            case "300rpm": s.Fann300 = value; break;
            case "200rpm": s.Fann200 = value; break;
            case "100rpm": s.Fann100 = value; break;
            case "6rpm": s.Fann6 = value; break;
            case "3rpm": s.Fann3 = value; break;
            case "PV (cP)": s.PlasticViscosityCp = value; break;
            case "YP (lbf/100ft²)": s.YieldPointLbPer100ft2 = value; break;
        }
    }

    private static bool IsNumeric(string key) =>
        VeldaNexpertyDefinitions.Properties.FirstOrDefault(d => d.Key == key)?.Kind == VeldaNexpertyKind.Decimal;
}
