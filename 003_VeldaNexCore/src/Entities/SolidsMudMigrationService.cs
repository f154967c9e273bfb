/*
 * Holds a mud-system record made of general settings, a list of per-sample readings, a
 * specification object and solids constants. After loading, call EnsureStructure: it fills null
 * sub-objects, pads the sample list to at least four entries, and then copies the older
 * single-sample fields into the first sample when that sample is still empty. During that copy,
 * the two rheology text fields are split into numbers and stored as Fann dial readings.
 * CalculationSample then picks the sample that calculations use.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// Old data kept its single sample's values directly on this class, and EnsureStructure moves them
/// into Samples[0].
/// </summary>
public class MudProperties
{
    public string MudSystemType { get; set; } = AppDefaults.DefaultMudSystemType;
    public decimal? BaseOilSg { get; set; }
    public bool WeightedMud { get; set; } = true;
    public int CalculationSampleIndex { get; set; }
    public bool UseAllRheologyReadings { get; set; }
    public string RheologyModel { get; set; } = AppDefaults.DefaultRheologyModel;

    /// <summary>
    /// Starts with four separate, empty samples; EnsureStructure brings a null or shorter list back
    /// to at least four but never trims a longer one.
    /// </summary>
    public List<MudSampleData> Samples { get; set; } = MudSampleData.CreateSet(4);
    public MudSpecificationData Specifications { get; set; } = new();

    public MudSolidsConstants SolidsConstants { get; set; } = new();

    // Legacy properties for backward compatibility
    public string? SampleFrom { get; set; }

    public string? TimeSampleTaken { get; set; }

    public decimal? FlowlineTempF { get; set; }

    public decimal? DepthFt { get; set; }

    public decimal? MudWeightPpg { get; set; }

    public decimal? FunnelViscositySecQt { get; set; }

    public decimal? TempForPvF { get; set; }

    public decimal? PlasticViscosityCp { get; set; }

    public decimal? YieldPointLbPer100ft2 { get; set; }

    public string? Rheology600_300_200 { get; set; }

    public string? Rheology100_6_3 { get; set; }

    /// <summary>
    /// Padding happens before migration on purpose, since MigrateFromLegacyFormat reads Samples[0]
    /// and would throw on an empty list.
    /// </summary>
    public void EnsureStructure()
    {
        if (Samples is null)
        {
            Samples = MudSampleData.CreateSet(4);
        }

        while (Samples.Count < 4)
        {
            Samples.Add(new MudSampleData());
        }

        Specifications ??= new MudSpecificationData();
        SolidsConstants ??= new MudSolidsConstants();
        MigrateFromLegacyFormat();
    }

    /// <summary>
    /// Only these four legacy fields trigger migration; a record with, for example, only DepthFt
    /// set is not migrated.
    /// </summary>
    private bool HasLegacyData()
    {
        return SampleFrom is not null 
               || MudWeightPpg.HasValue 
               || PlasticViscosityCp.HasValue
               || !string.IsNullOrWhiteSpace(Rheology600_300_200);
    }

    private void MigrateFromLegacyFormat()
    {
        // Only migrate if legacy data exists and the first sample is empty
        if (!HasLegacyData() || !Samples[0].IsEmpty())
        {
            return;
        }

        var sample = Samples[0];
        
        // Migrate scalar properties to Sample 1
        sample.SampleFrom ??= SampleFrom;
        sample.TimeSampleTaken ??= TimeSampleTaken;
        sample.FlowlineTempF ??= FlowlineTempF;
        sample.DepthFt ??= DepthFt;
        sample.MudWeightPpg ??= MudWeightPpg;
        sample.FunnelViscositySecQt ??= FunnelViscositySecQt;
        sample.TempForPvF ??= TempForPvF;
        sample.PlasticViscosityCp ??= PlasticViscosityCp;
        sample.YieldPointLbPer100ft2 ??= YieldPointLbPer100ft2;
        
        // Parse rheology reading strings
        ParseAndSetRheology(sample, Rheology600_300_200, isCumulative: true);
        ParseAndSetRheology(sample, Rheology100_6_3, isCumulative: false);
    }

    private static void ParseAndSetRheology(MudSampleData sample, string? text, bool isCumulative)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        // Tokens that fail to parse are dropped, so later numbers move forward into earlier slots:
        // "45/28/20" gives 45, 28 and 20, but "x/28/20" gives Fann600 = 28 and Fann300 = 20. A
        // comma always splits, so "1,5" becomes two values.
        var values = text.Split(new[] { '/', ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => s.Length > 0)
            .Select(s => decimal.TryParse(s, out var val) ? val : (decimal?)null)
            .Where(v => v.HasValue)
            .Select(v => v!.Value)
            .ToList();

        if (values.Count == 0)
        {
            return;
        }

        // Only the first three values are used, and a slot with no value keeps what it had.
        if (isCumulative)
        {
            // Readings: 600/300/200 RPM
            if (values.Count > 0) sample.Fann600 = values[0];
            if (values.Count > 1) sample.Fann300 = values[1];
            if (values.Count > 2) sample.Fann200 = values[2];
        }
        else
        {
            // Readings: 100/6/3 RPM
            if (values.Count > 0) sample.Fann100 = values[0];
            if (values.Count > 1) sample.Fann6 = values[1];
            if (values.Count > 2) sample.Fann3 = values[2];
        }
    }

    /// <summary>
    /// The index is clamped into range, so with four samples an index of 7 selects Samples[3] and
    /// -1 selects Samples[0]. On an empty list the upper bound becomes -1, which is below the lower
    /// bound, and Math.Clamp throws.
    /// </summary>
    public MudSampleData CalculationSample => Samples[Math.Clamp(CalculationSampleIndex, 0, Samples.Count - 1)];
}

/// <summary>
/// Each sample holds one column of mud-check readings; every measurement is nullable so that an
/// unfilled field stays distinct from zero.
/// </summary>
public sealed class MudSampleData
{
    public string? SampleFrom { get; set; }

    public string? TimeSampleTaken { get; set; }

    public decimal? FlowlineTempF { get; set; }

    public decimal? DepthFt { get; set; }

    public decimal? MudWeightPpg { get; set; }

    public decimal? FunnelViscositySecQt { get; set; }

    public decimal? TempForPvF { get; set; }

    public decimal? PlasticViscosityCp { get; set; }

    public decimal? YieldPointLbPer100ft2 { get; set; }

    public decimal? Gel10Sec { get; set; }

    public decimal? Gel10Min { get; set; }

    public decimal? Gel30Min { get; set; }

    public decimal? ApiFiltrateMl { get; set; }

    public decimal? ApiCake32nd { get; set; }

    public decimal? TempHthpF { get; set; }

    public decimal? HthpFiltrateMl { get; set; }

    public decimal? HthpCake32nd { get; set; }

    public decimal? SolidsPercent { get; set; }

    public decimal? OilPercent { get; set; }

    public decimal? WaterPercent { get; set; }

    public decimal? SandPercent { get; set; }

    public decimal? MbtLbPerBbl { get; set; }

    public decimal? Ph { get; set; }

    public decimal? MudAlkalinityPm { get; set; }

    public decimal? FiltrateAlkalinityPf { get; set; }

    public decimal? CalciumMgPerL { get; set; }

    public decimal? ChloridesMgPerL { get; set; }

    public decimal? SalinityPercent { get; set; }

    public decimal? ElectricalStabilityV { get; set; }

    public decimal? BrineDensityPpg { get; set; }

    public decimal? HgsPercent { get; set; }

    public decimal? LgsPercent { get; set; }

    public bool SolidsFromRetort { get; set; }

    public decimal? OwrOilPercent { get; set; }

    public decimal? OwrWaterPercent { get; set; }

    public decimal? ApparentViscosityCp { get; set; }

    public decimal? EcdPpg { get; set; }

    public decimal? EmulsionStabilityPercent { get; set; }

    public decimal? HardnessMgPerL { get; set; }

    public decimal? PotassiumMgPerL { get; set; }

    public decimal? ThixIndex { get; set; }

    public decimal? NPowerLaw { get; set; }

    public decimal? KPowerLaw { get; set; }

    public string? ContaminationNotes { get; set; }

    public decimal? Fann600 { get; set; }

    public decimal? Fann300 { get; set; }

    public decimal? Fann200 { get; set; }

    public decimal? Fann100 { get; set; }

    public decimal? Fann6 { get; set; }

    public decimal? Fann3 { get; set; }

    /// <summary>Mud-sheet values that have no property of their own, by definition key (MudSheetEngines).</summary>
    public Dictionary<string, string> ExtraValues { get; set; } = new();

    /// <summary>
    /// Emptiness is judged from just four fields, so a sample holding only gels or filtrate values
    /// still counts as empty and can receive migrated data.
    /// </summary>
    public bool IsEmpty()
    {
        return SampleFrom is null
               && MudWeightPpg is null
               && Fann600 is null
               && PlasticViscosityCp is null;
    }

    /// <summary>
    /// Each slot gets its own new instance. A count of 0 gives an empty list, and a negative count
    /// makes Enumerable.Range throw.
    /// </summary>
    public static List<MudSampleData> CreateSet(int count)
    {
        return Enumerable.Range(0, count)
            .Select(_ => new MudSampleData())
            .ToList();
    }
}
