/*
 * Copies mud-property values from one table row into a mud sample, trying several alternative
 * column names for each property. Every assignment uses ??=, so a property that already holds a
 * value is left alone. When Apply runs over several rows for the same sample, the first row that
 * supplies a value for a property wins, and later rows only fill gaps. Text properties go through
 * NullIfEmpty, so a blank cell counts as no value, and the next candidate or a later row can still
 * supply it.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.WellFiles;

internal static class MudProPropertyRowMapper
{
    /// <summary>
    /// Within each chain, the candidate columns are tried left to right, and the first non-null
    /// result is kept. Reordering a chain changes which column wins when a row carries more than
    /// one alias.
    /// </summary>
    public static void Apply(VeldaNexTableRow row, MudSampleData sample)
    {
        sample.SampleFrom ??= NullIfEmpty(row.Get("SampleFrom"));
        // The Time column is read only when TimeSampleTaken is missing or whitespace. For example,
        // a cell holding only spaces becomes null through NullIfEmpty, so Time is used instead.
        sample.TimeSampleTaken ??= NullIfEmpty(row.Get("TimeSampleTaken")) ?? NullIfEmpty(row.Get("Time"));
        // Depth has a single candidate column, so a row without it leaves DepthFt unchanged.
        sample.DepthFt ??= row.GetDecimal("Depth");
        // If a row has both MW and Density columns, the MW value is taken and Density is ignored.
        sample.MudWeightPpg ??= row.GetDecimal("MW") ?? row.GetDecimal("MudWeight") ?? row.GetDecimal("MudWeightPpg") ?? row.GetDecimal("Density");
        sample.FunnelViscositySecQt ??= row.GetDecimal("FunnelViscosity") ?? row.GetDecimal("Funnel") ?? row.GetDecimal("FV") ?? row.GetDecimal("Viscosity");
        sample.TempForPvF ??= row.GetDecimal("TempForPV") ?? row.GetDecimal("TempForPv") ?? row.GetDecimal("PV_Temp") ?? row.GetDecimal("TempPV");
        sample.PlasticViscosityCp ??= row.GetDecimal("PV") ?? row.GetDecimal("PlasticVisc") ?? row.GetDecimal("ViscPlastic") ?? row.GetDecimal("Mud_PV") ?? row.GetDecimal("PlasticViscosity");
        sample.YieldPointLbPer100ft2 ??= row.GetDecimal("YP") ?? row.GetDecimal("YieldPt") ?? row.GetDecimal("Yield") ?? row.GetDecimal("Mud_YP") ?? row.GetDecimal("YieldPoint");
        sample.Gel10Sec ??= row.GetDecimal("Gel10") ?? row.GetDecimal("Gel_10") ?? row.GetDecimal("Gel10s") ?? row.GetDecimal("GelStrength_10sec") ?? row.GetDecimal("GelStrength10Sec") ?? row.GetDecimal("Gel10Sec");
        sample.Gel10Min ??= row.GetDecimal("Gel10m") ?? row.GetDecimal("Gel_10m") ?? row.GetDecimal("Gel10Minute") ?? row.GetDecimal("GelStrength_10min") ?? row.GetDecimal("GelStrength10Min") ?? row.GetDecimal("Gel10Min");
        sample.Gel30Min ??= row.GetDecimal("Gel30m") ?? row.GetDecimal("Gel_30m") ?? row.GetDecimal("Gel30Minute") ?? row.GetDecimal("GelStrength_30min") ?? row.GetDecimal("GelStrength30Min") ?? row.GetDecimal("Gel30Min");
        sample.ApiFiltrateMl ??= row.GetDecimal("API") ?? row.GetDecimal("API_Filtrate") ?? row.GetDecimal("ApiFiltrate") ?? row.GetDecimal("APIFiltrate");
        sample.ApiCake32nd ??= row.GetDecimal("Cake") ?? row.GetDecimal("API_Cake") ?? row.GetDecimal("ApiCake") ?? row.GetDecimal("APICake");
        sample.TempHthpF ??= row.GetDecimal("HTHP_Temp") ?? row.GetDecimal("TempHTHP") ?? row.GetDecimal("TempForHTHP") ?? row.GetDecimal("TempForHthp");
        sample.HthpFiltrateMl ??= row.GetDecimal("HTHP") ?? row.GetDecimal("HTHP_Filtrate") ?? row.GetDecimal("HTHPFiltrate") ?? row.GetDecimal("HthpFiltrate");
        sample.HthpCake32nd ??= row.GetDecimal("HTHP_Cake") ?? row.GetDecimal("Hthp_Cake") ?? row.GetDecimal("HTHPCake") ?? row.GetDecimal("HthpCake");
        sample.SolidsPercent ??= row.GetDecimal("Solids_Percent") ?? row.GetDecimal("SolidContent") ?? row.GetDecimal("Solids") ?? row.GetDecimal("TotalSolids");
        sample.OilPercent ??= row.GetDecimal("Oil_Percent") ?? row.GetDecimal("OilContent") ?? row.GetDecimal("Oil");
        sample.WaterPercent ??= row.GetDecimal("Water_Percent") ?? row.GetDecimal("WaterContent") ?? row.GetDecimal("Water") ?? row.GetDecimal("Aqueous");
        sample.SandPercent ??= row.GetDecimal("Sand") ?? row.GetDecimal("SandContent");
        sample.MbtLbPerBbl ??= row.GetDecimal("MBT_Capacity") ?? row.GetDecimal("MBT");
        sample.Ph ??= row.GetDecimal("pH") ?? row.GetDecimal("PH");
        sample.MudAlkalinityPm ??= row.GetDecimal("Pm") ?? row.GetDecimal("PM") ?? row.GetDecimal("MudAlk");
        sample.FiltrateAlkalinityPf ??= row.GetDecimal("Pf") ?? row.GetDecimal("PF") ?? row.GetDecimal("FiltrateAlk");
        sample.CalciumMgPerL ??= row.GetDecimal("Calcium") ?? row.GetDecimal("Ca");
        sample.ChloridesMgPerL ??= row.GetDecimal("Chlorides") ?? row.GetDecimal("Cl") ?? row.GetDecimal("Chloride");
        // The K, KAdd and KCl columns are reached only when no Potassium value is found. They are
        // assigned directly, with no conversion.
        sample.PotassiumMgPerL ??= row.GetDecimal("Potassium") ?? row.GetDecimal("K") ?? row.GetDecimal("KAdd") ?? row.GetDecimal("KCl");
        sample.SalinityPercent ??= row.GetDecimal("Salinity") ?? row.GetDecimal("Salt");
        sample.ElectricalStabilityV ??= row.GetDecimal("ES") ?? row.GetDecimal("ElectricalStability") ?? row.GetDecimal("Estability");
        sample.BrineDensityPpg ??= row.GetDecimal("BrineDensity") ?? row.GetDecimal("BrineMW");
        // Dial readings can also come from columns named only by the number, such as "600". Those
        // bare names are tried before the prefixed forms.
        sample.Fann600 ??= row.GetDecimal("600") ?? row.GetDecimal("R600") ?? row.GetDecimal("Dial600") ?? row.GetDecimal("Fann600");
        sample.Fann300 ??= row.GetDecimal("300") ?? row.GetDecimal("R300") ?? row.GetDecimal("Dial300") ?? row.GetDecimal("Fann300");
        sample.Fann200 ??= row.GetDecimal("200") ?? row.GetDecimal("R200") ?? row.GetDecimal("Dial200") ?? row.GetDecimal("Fann200");
        sample.Fann100 ??= row.GetDecimal("100") ?? row.GetDecimal("R100") ?? row.GetDecimal("Dial100") ?? row.GetDecimal("Fann100");
        sample.Fann6 ??= row.GetDecimal("6") ?? row.GetDecimal("R6") ?? row.GetDecimal("Dial6") ?? row.GetDecimal("Fann6");
        sample.Fann3 ??= row.GetDecimal("3") ?? row.GetDecimal("R3") ?? row.GetDecimal("Dial3") ?? row.GetDecimal("Fann3");
        // The generic Temperature column comes after the flowline-specific names, so it is used
        // only when FlowlineTemp, FlowlineTemperature and FlowT all give null.
        sample.FlowlineTempF ??= row.GetDecimal("FlowlineTemp") ?? row.GetDecimal("FlowlineTemperature") ?? row.GetDecimal("FlowT") ?? row.GetDecimal("Temperature") ?? row.GetDecimal("TempFlowline");
    }

    /// <summary>
    /// Returns null for null, empty or whitespace-only input. Any other value is trimmed, so "
    /// 08:30 " becomes "08:30".
    /// </summary>
    private static string? NullIfEmpty(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();
}
