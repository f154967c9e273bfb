/*
 * Holds the inputs of a volume report: calculation settings, the active pit list, and separate
 * addition, loss and transfer lists of labelled barrel amounts. Every list and the settings object
 * start non-null.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace VeldaNex.Core.Entities;

public class VolumeReportData
{
    public VolumeCalcSettings Settings { get; set; } = new();

    public List<PitEntry> ActivePits { get; set; } = new();

    public List<VolumeLine> Additions { get; set; } = new();
    public List<VolumeLine> Losses { get; set; } = new();
    public List<VolumeLine> Transfers { get; set; } = new();
}

public class VolumeLine
{
    public string Label { get; set; } = "";
    public decimal? Bbl { get; set; }
}

/// <summary>
/// Not referenced by VolumeReportData and kept as a separate totals object.
/// </summary>
public class VolumeFooterTotals
{
    public decimal? TotalStorageVolBbl { get; set; }
    public decimal? TotalOnLocationBbl { get; set; }
    public decimal? CumulativeLeasedBbl { get; set; }
    public decimal? VolumeDifferenceBbl { get; set; }
    public decimal? PriorCumulativeLeasedBbl { get; set; }
}

public class VolumeCalcSettings
{
    /// <summary>
    /// These initial values of 2, 50 and 20 stay in place whenever a caller or deserializer never
    /// sets the property.
    /// </summary>
    public decimal BypassPercent { get; set; } = 2m;
    public decimal CuttingsEfficiencyPercent { get; set; } = 50m;
    public decimal MudLossPercent { get; set; } = 20m;
    public decimal? FootageDrilledFt { get; set; }
}
