/*
 * Holds the editable state of a volume report: active and storage pit volumes, addition, loss and
 * transfer lines, summary, lease and footer totals, and calculation settings. A new report starts
 * with named default rows whose numeric values are null, so only the labels are filled. The static
 * factories build a fresh list on each call, so separate reports never share row objects.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// Latest volume report state.
/// </summary>
public class VolumeReportData
{
    /// <summary>
    /// Each initializer calls a factory, so every VolumeReportData gets its own lists and editing
    /// one report's rows leaves the others untouched.
    /// </summary>
    public List<PitEntry> ActivePits { get; set; } = PitEntry.DefaultActive();
    public List<VolumeLine> Additions { get; set; } = VolumeLine.DefaultAdditions();
    public List<VolumeLine> Losses { get; set; } = VolumeLine.DefaultLosses();
    public List<VolumeLine> Transfers { get; set; } = VolumeLine.DefaultTransfers();
    public VolumeSummaryRow Summary { get; set; } = new();
    public List<PitEntry> StoragePits { get; set; } = PitEntry.DefaultStorage();
    public LeaseVolume Lease { get; set; } = new();
    public VolumeFooterTotals Footer { get; set; } = new();
    public VolumeCalcSettings CalcSettings { get; set; } = new();
}

/// <summary>
/// The three percentages start at 10, 95 and 5. FootageDrilledFt has no default and stays null
/// until it is set.
/// </summary>
public sealed class VolumeCalcSettings
{
    public decimal BypassPercent { get; set; } = 10m;
    public decimal CuttingsEfficiencyPercent { get; set; } = 95m;
    public decimal MudLossPercent { get; set; } = 5m;
    public decimal? FootageDrilledFt { get; set; }
}

public sealed class PitEntry
{
    public string Name { get; set; } = string.Empty;
    public decimal? VolumeBbl { get; set; }

    public decimal? MudWeightPpg { get; set; }

    public string? MudType { get; set; }

    /// <summary>
    /// Only Name is set. VolumeBbl, MudWeightPpg and MudType stay null until entered.
    /// </summary>
    public static List<PitEntry> DefaultActive() =>
    [
        new() { Name = "Total Mud" },
        new() { Name = "Trip" },
        new() { Name = "B Pit" },
        new() { Name = "C Pit" },
    ];

    public static List<PitEntry> DefaultStorage() =>
    [
        new() { Name = "100%" },
        new() { Name = "BULK" },
        new() { Name = "PWT" },
    ];
}

public sealed class VolumeLine
{
    public string Label { get; set; } = string.Empty;
    public decimal? Bbl { get; set; }

    /// <summary>
    /// Each label becomes one VolumeLine with a null Bbl. Labels can repeat across lists:
    /// "Interface" and "Pre-Track" appear in both additions and losses.
    /// </summary>
    public static List<VolumeLine> DefaultAdditions() =>
        new[] { "M.F.", "H₂O", "Carry Over", "KLYSIKLEEN / DIL", "Base Oil / Sev", "Pre-Track", "Interface" }
            .Select(l => new VolumeLine { Label = l })
            .ToList();

    public static List<VolumeLine> DefaultLosses() =>
        new[] { "Dumped / Left on Rig", "Formation / Solids Control", "Cuttings", "Dumped", "HOLE", "Left on Rig", "Interface", "Pre-Track", "Surface", "Other" }
            .Select(l => new VolumeLine { Label = l })
            .ToList();

    public static List<VolumeLine> DefaultTransfers() =>
        new[] { "Active Mud (WBM / OBM):", "Density Bags" }
            .Select(l => new VolumeLine { Label = l })
            .ToList();
}
