using System.Globalization;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Mud sheet calculations: rheology from Fann readings and the calculated solids rows per
/// sample, and the report-level (legacy) fields kept in step with the calculation sample.</summary>
public static class MudSheetEngines
{
    /// <summary>PV = θ600 − θ300, YP = θ300 − PV, AV = θ600/2, power-law n and K (lb·sⁿ/100ft²)
    /// for each sample with both readings; the calculated rows of every sample (<see cref="CalculateSolids"/>).</summary>
    public static void Recalculate(MudProperties mud)
    {
        mud.EnsureStructure();
        foreach (var s in mud.Samples)
        {
            CalculateSolids(mud, s);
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

    /// <summary>
    /// The calculated rows of one sample from its own entries. Brine density: the chloride entry read
    /// in the salt table (NaCl for water-based mud, CaCl₂ otherwise; fresh water without chlorides).
    /// With a mud weight, the volume balance 100·MW = Vo·ρoil + Vw·ρbrine + Vs·ρsolids (ppg, volume %)
    /// gives solids Vs and water phase Vw = 100 − Vo − Vs, with Vo the retort oil % and ρsolids the
    /// Solids SG entry (for unweighted mud the LGS SG when blank). HGS is the share of the solids that
    /// lifts their SG above the LGS SG, LGS the rest (all LGS for unweighted mud); lb/bbl = % × SG × 3.5.
    /// Bentonite and drill solids split the LGS by MBT and the two CECs as the output sheet does
    /// (ReportOutputEngine.BuildSolids). A sample without a mud weight keeps its stored values.
    /// </summary>
    private static void CalculateSolids(MudProperties mud, MudSampleData s)
    {
        var waterBased = string.Equals(mud.MudSystemType, AppDefaults.DefaultMudSystemType, StringComparison.OrdinalIgnoreCase);
        var salt = SaltTables.Find(waterBased ? "NaCl" : "CaCl2")!;
        var brineSg = 0.9982;
        if (s.ChloridesMgPerL is > 0m)
        {
            var row = SaltTables.Lookup(salt, SaltTables.LookupBy.ChloridesMgPerL, (double)s.ChloridesMgPerL.Value)
                ?? SaltTables.Table(salt)[^1];
            brineSg = row.Sg;
        }
        else if (s.MudWeightPpg is null)
        {
            return;
        }

        var ppg = (decimal)SaltTables.WaterPpgPerSg;
        var brinePpg = (decimal)brineSg * ppg;
        s.BrineDensityPpg = Math.Round(brinePpg, 2);
        if (s.MudWeightPpg is not > 0m)
        {
            return;
        }

        var c = mud.SolidsConstants;
        decimal hgsSg = c.HgsSpecificGravity ?? 4.2m, lgsSg = c.LgsSpecificGravity ?? 2.6m;
        var oil = Math.Clamp(s.OwrOilPercent ?? 0m, 0m, 100m);
        var oilPpg = (NumberDisplay.Parse(GetSampleValue(s, "oilSg")) ?? mud.BaseOilSg ?? 0.8m) * ppg;
        var solidsSg = NumberDisplay.Parse(GetSampleValue(s, "solidsSg")) ?? (mud.WeightedMud ? null : lgsSg);
        Put(s, "calculatedOilPhaseDensity", oil > 0m ? oilPpg : null);
        decimal? solids = null, hgs = null, lgs = null, bentonite = null, drill = null;
        if (solidsSg is > 0m && solidsSg.Value * ppg > brinePpg)
        {
            var raw = (100m * s.MudWeightPpg.Value - oil * oilPpg - (100m - oil) * brinePpg) / (solidsSg.Value * ppg - brinePpg);
            solids = Math.Clamp(raw, 0m, 100m - oil);
            var hgsShare = mud.WeightedMud && hgsSg > lgsSg ? Math.Clamp((solidsSg.Value - lgsSg) / (hgsSg - lgsSg), 0m, 1m) : 0m;
            hgs = solids * hgsShare;
            lgs = solids - hgs;
            var lgsPpb = lgs.Value * lgsSg * 3.5m;
            decimal cb = c.BentoniteCecLbPerBbl ?? 65m, cs = c.ShaleCecLbPerBbl ?? 15m;
            if (s.MbtLbPerBbl is > 0m && lgsPpb > 0m && cb > cs)
            {
                bentonite = Math.Clamp((s.MbtLbPerBbl.Value * cb - lgsPpb * cs) / (cb - cs), 0m, lgsPpb);
                drill = lgsPpb - bentonite;
            }
        }

        s.SolidsPercent = Round(solids);
        s.WaterPercent = Round(solids is null ? null : 100m - oil - solids);
        s.HgsPercent = Round(hgs);
        s.LgsPercent = Round(lgs);
        Put(s, "calculatedHgsLbBbl", hgs * hgsSg * 3.5m);
        Put(s, "calculatedBentoniteLbBbl", bentonite);
        Put(s, "calculatedDrillSolidsLbBbl", drill);
        Put(s, "calculatedDrillSolidsBentoniteRatio", bentonite is > 0m ? drill / bentonite : null);
    }

    private static decimal? Round(decimal? v) => v is null ? null : Math.Round(v.Value, 2);

    private static void Put(MudSampleData s, string key, decimal? v) =>
        SetSampleValue(s, key, Round(v)?.ToString(CultureInfo.InvariantCulture));

    /// <summary>Copies the calculation sample's values to the report-level fields read by exports.</summary>
    public static void SyncLegacyFields(MudProperties mud)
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
        MudPropertyDefinitions.Properties.FirstOrDefault(d => d.Key == key)?.Kind == MudPropertyKind.Decimal;
}
