/*
 * Fills one mud sample record from a parsed table row, one property at a time. Each property keeps
 * any value it already holds. Otherwise it tries a fixed list of candidate columns in order and
 * takes the first non-null result. Because existing values are never overwritten, Apply can be
 * called on the same MudSampleData with several rows, and the earliest row that supplies a value
 * wins. Text columns go through S, which trims and treats blank cells as missing; numeric columns
 * go through the row's GetDecimal.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Core.MudProperties;

/// <summary>
/// Holds no state. Everything that accumulates lives in the MudSampleData passed to each Apply
/// call.
/// </summary>
internal static class MudParser
{
    /// <summary>
    /// Mutates m in place and returns nothing; m must not be null because its properties are read
    /// first. The first non-null value always wins over later candidates and later calls. For
    /// example, if one row supplies MudWtPpg 9.6 and a later row supplies Mw 10.1, MudWeightPpg
    /// stays 9.6. A parsed zero is non-null, so it also blocks every later candidate.
    /// </summary>
    public static void Apply(VeldaNexTableRow r, MudSampleData m)
    {
        // -------------------- header / context --------------------
        m.SampleFrom = m.SampleFrom ?? S(r, SD_MudProperties_Columns.SampleFrom);
        // If the TimeSampled cell is blank or only spaces, S returns null and TimeSampled2 is
        // tried. A cell holding text, even text that is not a time, is kept as it stands because
        // no parsing happens here.
        m.TimeSampleTaken = m.TimeSampleTaken ?? S(r, SD_MudProperties_Columns.TimeSampled) ?? S(r, SD_MudProperties_Columns.TimeSampled2);

        // Depth has a single source column, so a row without it leaves DepthFt unchanged.
        m.DepthFt = m.DepthFt ?? r.GetDecimal(SD_MudProperties_Columns.DepthFt);

        // -------------------- density / rheology --------------------
        m.MudWeightPpg = m.MudWeightPpg
                        ?? r.GetDecimal(SD_MudProperties_Columns.MudWtPpg)
                        ?? r.GetDecimal(SD_MudProperties_Columns.MudWtPpg2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Mw)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Mw2);

        // Candidates are checked left to right. If a row fills both FvSecQt and Fv, the FvSecQt
        // value is taken and Fv is not read at all.
        m.FunnelViscositySecQt = m.FunnelViscositySecQt
                        ?? r.GetDecimal(SD_MudProperties_Columns.FvSecQt)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FvSecQt2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fv)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fv2);

        // The reference temperature for the rheology readings is taken from up to four columns,
        // independently of the flowline temperature filled at the end.
        m.TempForPvF = m.TempForPvF
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempForPvF)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempForPvF2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempForPvF3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempForPvF4);

        // Plastic viscosity is read only from its own five columns. It is not computed from
        // Fann600 and Fann300, so a row that has only dial readings leaves it null.
        m.PlasticViscosityCp = m.PlasticViscosityCp
                        ?? r.GetDecimal(SD_MudProperties_Columns.PvCp)
                        ?? r.GetDecimal(SD_MudProperties_Columns.PvCp2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Pv)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Pv2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Pv3);

        // Like plastic viscosity, yield point is read directly and not derived from the dial
        // readings. No check ties the two values together.
        m.YieldPointLbPer100ft2 = m.YieldPointLbPer100ft2
                        ?? r.GetDecimal(SD_MudProperties_Columns.YpLbPer100ft2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.YpLbPer100ft22)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Yp)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Yp2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Yp3);

        // -------------------- gels --------------------
        m.Gel10Sec = m.Gel10Sec
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10Sec)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10Sec2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10s)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10s2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10s3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10s4);

        // Each gel strength has six alternative columns. The three gel properties are filled
        // independently, so a row can supply the 10-minute gel while the 10-second gel comes from
        // a different row.
        m.Gel10Min = m.Gel10Min
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10Min)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10Min2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10m)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10m2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10m3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel10m4);

        // The 30-minute gel follows the same six-column fallback as the shorter gel times.
        m.Gel30Min = m.Gel30Min
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30Min)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30Min2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30m)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30m2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30m3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Gel30m4);

        // -------------------- filtration --------------------
        m.ApiFiltrateMl = m.ApiFiltrateMl
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiFiltrateMl)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiFiltrateMl2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiFl)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiFl2);

        // The cake thickness is stored as the parsed cell value. No unit conversion happens here,
        // so a value of 2 stays 2.
        m.ApiCake32nd = m.ApiCake32nd
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiCake32nd)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiCake32nd2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiCake32)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ApiCake322);

        // The HTHP test temperature is kept separate from the HTHP filtrate and cake below. A row
        // may set any subset of the three.
        m.TempHthpF = m.TempHthpF
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempHthpF)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempHthpF2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempHthpF3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.TempHthpF4);

        // HTHP filtrate and API filtrate are separate properties with their own column lists, so
        // one never fills in for the other.
        m.HthpFiltrateMl = m.HthpFiltrateMl
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpFiltrateMl)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpFiltrateMl2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpFl)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpFl2);

        // The HTHP cake follows the same four-column fallback as the API cake.
        m.HthpCake32nd = m.HthpCake32nd
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpCake32nd)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpCake32nd2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpCake32)
                        ?? r.GetDecimal(SD_MudProperties_Columns.HthpCake322);

        // -------------------- retort / solids --------------------
        m.SolidsPercent = m.SolidsPercent
                        ?? r.GetDecimal(SD_MudProperties_Columns.SolidsPct)
                        ?? r.GetDecimal(SD_MudProperties_Columns.SolidsPct2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.SolidsPct3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.SolidsPct4);

        // The retort percentages are filled independently. Nothing checks that solids, oil and
        // water add up to 100.
        m.OilPercent = m.OilPercent
                        ?? r.GetDecimal(SD_MudProperties_Columns.OilPct)
                        ?? r.GetDecimal(SD_MudProperties_Columns.OilPct2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.OilPct3);

        // Water percent has four candidates, while oil percent has three. Each property's list
        // length is fixed by the column constants named here.
        m.WaterPercent = m.WaterPercent
                        ?? r.GetDecimal(SD_MudProperties_Columns.WaterPct)
                        ?? r.GetDecimal(SD_MudProperties_Columns.WaterPct2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.WaterPct3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.WaterPct4);

        // Sand and MBT each have two candidate columns.
        m.SandPercent = m.SandPercent
                        ?? r.GetDecimal(SD_MudProperties_Columns.SandPercent)
                        ?? r.GetDecimal(SD_MudProperties_Columns.SandPercent2);

        // When neither MBT column yields a value, MbtLbPerBbl keeps whatever it held before,
        // including null.
        m.MbtLbPerBbl = m.MbtLbPerBbl
                        ?? r.GetDecimal(SD_MudProperties_Columns.MbtLbPerBbl)
                        ?? r.GetDecimal(SD_MudProperties_Columns.MbtLbPerBbl2);

        // -------------------- chemistry --------------------
        m.Ph = m.Ph
                        ?? r.GetDecimal(SD_MudProperties_Columns.Ph)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Ph2);

        // The mud alkalinity and filtrate alkalinity values come from distinct column sets and are
        // not compared.
        m.MudAlkalinityPm = m.MudAlkalinityPm
                        ?? r.GetDecimal(SD_MudProperties_Columns.MudAlkalinityPm)
                        ?? r.GetDecimal(SD_MudProperties_Columns.MudAlkalinityPm2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.MudAlkalinityPm3);

        // The filtrate alkalinity is filled the same way as the mud alkalinity above, from three
        // columns.
        m.FiltrateAlkalinityPf = m.FiltrateAlkalinityPf
                        ?? r.GetDecimal(SD_MudProperties_Columns.FiltrateAlkalinityPf)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FiltrateAlkalinityPf2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FiltrateAlkalinityPf3);

        // Calcium and chlorides are stored as read, with no unit scaling between columns. A cell
        // in a different unit under an alternate column would be taken at face value.
        m.CalciumMgPerL = m.CalciumMgPerL
                        ?? r.GetDecimal(SD_MudProperties_Columns.CalciumMgPerL)
                        ?? r.GetDecimal(SD_MudProperties_Columns.CalciumMgPerL2);

        // Chlorides try three columns in order.
        m.ChloridesMgPerL = m.ChloridesMgPerL
                        ?? r.GetDecimal(SD_MudProperties_Columns.ChloridesMgPerL)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ChloridesMgPerL2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ChloridesMgPerL3);

        // Potassium tries four columns in order.
        m.PotassiumMgPerL = m.PotassiumMgPerL
                        ?? r.GetDecimal(SD_MudProperties_Columns.PotassiumMgPerL)
                        ?? r.GetDecimal(SD_MudProperties_Columns.PotassiumMgPerL2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.PotassiumMgPerL3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.PotassiumMgPerL4);

        // Salinity is read directly and not computed from chlorides.
        m.SalinityPercent = m.SalinityPercent
                        ?? r.GetDecimal(SD_MudProperties_Columns.SalinityPct)
                        ?? r.GetDecimal(SD_MudProperties_Columns.SalinityPct2);

        // The electrical stability reading is filled from up to three columns, like every other
        // property, whether or not the oil fields are set.
        m.ElectricalStabilityV = m.ElectricalStabilityV
                        ?? r.GetDecimal(SD_MudProperties_Columns.ElectricalStabilityV)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ElectricalStabilityV2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.ElectricalStabilityV3);

        // Brine density is separate from MudWeightPpg and has only two candidate columns.
        m.BrineDensityPpg = m.BrineDensityPpg
                        ?? r.GetDecimal(SD_MudProperties_Columns.BrineDensityPpg)
                        ?? r.GetDecimal(SD_MudProperties_Columns.BrineDensityPpg2);

        // -------------------- viscometer --------------------
        m.Fann600 = m.Fann600
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann600)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann6002)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm600)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm6002);

        // Each dial reading accepts either a Fann-named or an Rpm-named column, with the Fann
        // names tried first.
        m.Fann300 = m.Fann300
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann300)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann3002)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm300)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm3002);

        // The 200 reading is independent of the others, so a partial set of dial readings is
        // stored as found.
        m.Fann200 = m.Fann200
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann200)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann2002)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm200)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm2002);

        // The 100 reading follows the same four-column order.
        m.Fann100 = m.Fann100
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann100)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann1002)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm100)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm1002);

        // The low-speed 6 reading follows the same four-column order.
        m.Fann6 = m.Fann6
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann6)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann62)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm6)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm62);

        // The 3 reading is the last dial reading and is filled independently of the 6 reading.
        m.Fann3 = m.Fann3
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Fann32)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.Rpm32);

        // -------------------- field observed --------------------
        m.FlowlineTempF = m.FlowlineTempF
                        ?? r.GetDecimal(SD_MudProperties_Columns.FlowlineTemp)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FlowlineTemp2)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FlowlineTemp3)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FlowlineTemp4)
                        ?? r.GetDecimal(SD_MudProperties_Columns.FlowlineTemp5);
    }

    /// <summary>
    /// Normalises a text cell: surrounding whitespace is removed, and an empty or blank cell
    /// becomes null so that the ?? chains in Apply move on to the next column.
    /// </summary>
    private static string? S(VeldaNexTableRow row, string col)
    {
        var v = row.Get(col);
        // IsNullOrWhiteSpace covers null, empty and all-whitespace cells, so Trim only runs on
        // text with content. For example, " Pit 2 " becomes "Pit 2" and a cell holding three
        // spaces becomes null.
        return string.IsNullOrWhiteSpace(v) ? null : v.Trim();
    }
}
