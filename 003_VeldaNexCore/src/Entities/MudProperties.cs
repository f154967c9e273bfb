/*
 * Keeps a drilling-mud record of several samples plus spec and solids-constant data, and picks the
 * sample that calculations use. EnsureStructure repairs an instance with null or short parts and,
 * when older single-sample fields hold data, copies them into the first sample. CalculationSample
 * relies on Samples holding at least one entry, which EnsureStructure guarantees by padding to
 * four.
 */
namespace VeldaNex.Core.Entities;

public class MudProperties
{
    public string MudSystemType { get; set; } = Resources.JsonPropertyNames.hM();
    public decimal? BaseOilSg { get; set; }
    public bool WeightedMud { get; set; } = true;
    public int CalculationSampleIndex { get; set; }
    public bool UseAllRheologyReadings { get; set; }
    public string RheologyModel { get; set; } = Resources.JsonPropertyNames.aEW();
    public List<MudSampleData> Samples { get; set; } = MudSampleData.CreateSet(4);
    public MudSpecificationData Specifications { get; set; } = new MudSpecificationData();
    public MudSolidsConstants SolidsConstants { get; set; } = new MudSolidsConstants();

    // Legacy single-sample fields (kept for migration)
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
    /// Pads Samples up to four but never trims a longer list.
    /// </summary>
    public void EnsureStructure()
    {
        if (Samples == null)
        {
            Samples = MudSampleData.CreateSet(4);
        }

        while (Samples.Count < 4)
        {
            Samples.Add(new MudSampleData());
        }

        Specifications ??= new MudSpecificationData();
        SolidsConstants ??= new MudSolidsConstants();

        // Migration runs only when legacy data exists and sample 1 is empty, so values already
        // entered in sample 1 are never mixed with legacy ones.
        if (ShouldMigrateLegacySample() && Samples[0].IsEmpty())
        {
            MigrateLegacyToSample1();
        }
    }

    public MudSampleData CalculationSample
    {
        get
        {
            // Out-of-range indexes are pulled into range: with four samples, 7 becomes 3 and -2
            // becomes 0.
            int safeIndex = Math.Clamp(CalculationSampleIndex, 0, Samples.Count - 1);
            MudSampleData preferred = Samples[safeIndex];
            if (!preferred.IsEmpty())
            {
                return preferred;
            }

            // Fallback order: the nearest non-empty sample at or before the index, then the first
            // non-empty sample anywhere, then the empty preferred one. For example, with index 1,
            // samples 0 and 1 empty and sample 3 filled, sample 3 is returned.
            return Samples.Take(safeIndex + 1).Reverse().FirstOrDefault(sample => !sample.IsEmpty())
                ?? Samples.FirstOrDefault(sample => !sample.IsEmpty())
                ?? preferred;
        }
    }

    /// <summary>
    /// Any one of these four legacy fields being set is enough to trigger migration.
    /// </summary>
    private bool ShouldMigrateLegacySample() =>
        SampleFrom != null ||
        MudWeightPpg != null ||
        PlasticViscosityCp != null ||
        !string.IsNullOrWhiteSpace(Rheology600_300_200);

    private void MigrateLegacyToSample1()
    {
        MudSampleData sample1 = Samples[0];
        // The ??= operator keeps any value sample 1 already has and fills only its null fields.
        sample1.SampleFrom ??= SampleFrom;
        sample1.TimeSampleTaken ??= TimeSampleTaken;
        sample1.FlowlineTempF ??= FlowlineTempF;
        sample1.DepthFt ??= DepthFt;
        sample1.MudWeightPpg ??= MudWeightPpg;
        sample1.FunnelViscositySecQt ??= FunnelViscositySecQt;
        sample1.TempForPvF ??= TempForPvF;
        sample1.PlasticViscosityCp ??= PlasticViscosityCp;
        sample1.YieldPointLbPer100ft2 ??= YieldPointLbPer100ft2;

        // The first legacy string fills the 600/300/200 dial readings and the second fills
        // 100/6/3.
        ParseRheologyString(sample1, Rheology600_300_200, isRheology1: true);
        ParseRheologyString(sample1, Rheology100_6_3, isRheology1: false);
    }

    private static void ParseRheologyString(MudSampleData sample, string? text, bool isRheology1)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        // For example, "45/30 24" gives [45, 30, 24]. Tokens that fail decimal.TryParse under the
        // current culture are dropped, not kept as gaps.
        List<decimal> values = text.Split('/', ' ', ',', ';')
            .Select(value => value.Trim())
            .Where(value => value.Length > 0)
            .Select(value => decimal.TryParse(value, out decimal num) ? new decimal?(num) : null)
            .Where(value => value.HasValue)
            .Select(value => value!.Value)
            .ToList();

        if (values.Count == 0)
        {
            return;
        }

        // Only the first three values are used. Any readings that are missing leave their fields
        // unchanged.
        if (isRheology1)
        {
            if (values.Count > 0)
            {
                sample.Fann600 = values[0];
            }

            if (values.Count > 1)
            {
                sample.Fann300 = values[1];
            }

            if (values.Count > 2)
            {
                sample.Fann200 = values[2];
                return;
            }

            return;
        }

        if (values.Count > 0)
        {
            sample.Fann100 = values[0];
        }

        if (values.Count > 1)
        {
            sample.Fann6 = values[1];
        }

        if (values.Count > 2)
        {
            sample.Fann3 = values[2];
        }
    }
}
