/*
 * Holds one well's report for a single day: the date, a sequence number and measured depth, plus
 * optional sections for mud, drilling, volume, inventory, pump, concentration and other data. Each
 * section is a nullable reference, so a report can carry any subset of them.
 */
using System;

namespace VeldaNex.Core.Entities;

public class DailyReport
{
    /// <summary>
    /// Each new instance gets a fresh random Guid unless a caller overwrites it.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid WellId { get; set; }
    /// <summary>
    /// WellId holds the key on its own, so this can be null while WellId is set.
    /// </summary>
    public Well? Well { get; set; }
    public DateOnly ReportDate { get; set; }
    public int ReportNumber { get; set; }
    public decimal? MeasuredDepthFt { get; set; }

    public MudProperties? Mud { get; set; }
    public DrillingInfo? Drilling { get; set; }
    public VolumeReportData? Volume { get; set; }
    public InventoryReportData? Inventory { get; set; }
    public PumpReportData? Pump { get; set; }
    public ConcentrationReportData? Concentration { get; set; }
    public CalvorixReportMeta? CalvorixMeta { get; set; }

    public WellReportData? WellSheet { get; set; }

    public FenmeRixReportData? FenmeRix { get; set; }

    public string? RecommendedTourTreatments { get; set; }
    public string? Remarks { get; set; }
    public string? RecapRemarks { get; set; }
    public string? InternalNotes { get; set; }
    public string? Notes { get; set; }
    public string? HandoverNotes { get; set; }
    /// <summary>
    /// IsLocked and LockedAt are separate properties, and the class does not keep them in step.
    /// </summary>
    public bool IsLocked { get; set; }
    public DateTime? LockedAt { get; set; }
    /// <summary>
    /// Starts at the UTC time of construction; the class does not update it when other properties
    /// change.
    /// </summary>
    public DateTime UpdatedAt { get; set; } = DateTime.UtcNow;
}
